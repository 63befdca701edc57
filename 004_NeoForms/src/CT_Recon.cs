/*
 * Reconstructs a CT image through an external calculation program, using a filter the user picks.
 * The entry point loads the source image row and the environment settings, then checks several
 * things in order: the raw exposure file must exist, the device must be CT, the device INI must
 * give a filter number, and the calculation executable must exist. Only after all checks pass and
 * the user confirms the dialog does RegistRecords copy the image, analysis and content rows under
 * a new image id in one transaction. The executable is then started with that id, and the caller
 * waits until it exits.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace LanvoTor
{
    /// <summary>
    /// Every failure path shows a message box or returns quietly, so callers get no result value
    /// and must not expect an exception for a normal failure.
    /// </summary>
    public static class ReconstructCTImageAgain
    {
        private const string __MEASURE_SECTION_NAME = "MEASURE";
        private const string __FILTER_KEY1          = "FILTER_1"; // for Rel.2.0
        private const string __FILTER_KEY2          = "FILTER_2"; // for Rel.2.0
        private const string __DEFAULT_FILTERNUMBER = "";

        /// <summary>
        /// The same size is both the StringBuilder capacity and the nSize argument to
        /// GetPrivateProfileString, so the native call cannot write past the buffer.
        /// </summary>
        private const int __FILTER_NUM_BUFFER_CAPACITY = 1024;

        /// <summary>
        /// Resolves an image id to its single database row, then hands it to the TImage overload.
        /// </summary>
        public static void Reconstruct(int nImgId)
        {
            List<TImage> lstImage = new List<TImage>();
            if (!AdrDb.CheckResult(AdrDb.SelectImageByImgId(nImgId, lstImage, AdrDb.SelectOption.None))) return;

            // Zero rows or several rows both count as a data error, because the reconstruction
            // needs one definite source image.
            if (lstImage.Count != 1)
            {
                AdrCommon.ShowMsgBox("LangMsg0900");
                return;
            }

            Reconstruct(lstImage[0]);
        }

        /// <summary>
        /// The checks run from cheapest to most disruptive, and the filter dialog opens only after
        /// the INI and executable are known to exist. No database row is written until the user has
        /// confirmed the dialog.
        /// </summary>
        internal static void Reconstruct(TImage timage)
        {
            TEnv tenv = new TEnv();
            if (!AdrDb.CheckResult(AdrDb.SelectEnv(ref tenv, AdrDb.SelectOption.None))) return;

            if (!IsRawDataExist(timage.dtTakingDate, tenv))
            {
                AdrCommon.ShowMsgBox("{0133}");
                return;
            }

            AdrDefine.EnCtDeviceType devtype = CtDeviceTypeUtil.GetDeviceType(timage.nDeviceId);
            if (!CtDeviceTypeUtil.IsCt(devtype))
            {
                AdrCommon.ShowMsgBox("{0007}\nDevice ID " + timage.nDeviceId + " rated as non-CT.");
                return;
            }

            Dictionary<EnFilter, int> dictFilterNumbers = ReadFilterNumber(devtype);
            // ReadFilterNumber has already shown its own message, so an empty or null result just
            // ends the run here.
            if (dictFilterNumbers == null || dictFilterNumbers.Count <= 0) return;

            string strCalcExePath = GetExePath(devtype);
            if (strCalcExePath == null) return;

            SelectFilter dialog = new SelectFilter();
            if (!(dialog.ShowDialog() ?? false)) return;
            // Only two outcomes exist: a Sharp selection maps to EnFilter.Sharp and every other
            // confirmed choice maps to Soft.
            EnFilter enFilter = (dialog.SharpSelected ? EnFilter.Sharp : EnFilter.Soft);

            // A device INI may define only one of the two keys, so the chosen filter can still be
            // missing even though the dictionary is not empty.
            if (!dictFilterNumbers.ContainsKey(enFilter))
            {
                AdrCommon.ShowMsgBox("{0135}");
                return;
            }

            // The rows must be committed before the process starts, because the executable
            // receives only the new image id and works from the stored records.
            int? nNewImgId = RegistRecords(timage, dictFilterNumbers[enFilter], tenv.strSavePath3d);
            if (!nNewImgId.HasValue) return;

            // The new image id is the only command-line argument. The loop polls every 100 ms with
            // no timeout, so the calling thread is blocked until the calculation exits.
            Process proc = Process.Start(strCalcExePath, nNewImgId.ToString());
            try
            {
                while (!proc.HasExited) System.Threading.Thread.Sleep(100);
            }
            finally
            {
                if (proc != null) proc.Dispose();
            }
        }

        /// <summary>
        /// Public variant for callers that have no TEnv; a failed environment read is reported as
        /// no raw data.
        /// </summary>
        public static bool IsRawDataExist(DateTime dtExp)
        {
            TEnv tenv = new TEnv();
            if (!AdrDb.CheckResult(AdrDb.SelectEnv(ref tenv, AdrDb.SelectOption.None))) return false;

            return IsRawDataExist(dtExp, tenv);
        }

        private static bool IsRawDataExist(DateTime dtExp, TEnv tenv)
        {
            // The ten-character yyMMddHHmm string loses its first character, the tens digit of the
            // year, which leaves a nine-character exposure key.
            string strExpYYMM = dtExp.ToString("yyMMddHHmm").Substring(1);
            // The separator-plus-EXP prefix is inserted twice, so the result is
            // <backup3d>/ORG_PIC/EXP<key>/EXP<key>_0001.raw.
            string strFullpath = Path.Combine(tenv.strSavePathBackup3d, string.Format("ORG_PIC{0}{0}_0001.raw", Path.DirectorySeparatorChar + "EXP" + strExpYYMM));

            return File.Exists(strFullpath);
        }

        /// <summary>
        /// Returns the new image id on success, or null after any failure; the finally block undoes
        /// every partial insert.
        /// </summary>
        private static int? RegistRecords(TImage timage, int nImgFilter, string strSavePath3d)
        {
            try
            {
                if (!AdrDb.CheckResult(AdrDb.BeginTrans())) return null;

                string strOContentId;
                string strTContentId;
                int    nNewImgId;
                // The conditions short-circuit, so a failed call skips the id requests that follow
                // it, and the transaction still open is rolled back in finally.
                if (!AdrDb.CheckResult(AdrDb.GetNewContentId(out strOContentId))
                        || !AdrDb.CheckResult(AdrDb.GetNewContentId(out strTContentId))
                        || !AdrDb.CheckResult(AdrDb.GetNewIdByInt(AdrDb.EnSequence.Img, out nNewImgId))) return null;

                if (string.IsNullOrEmpty(strOContentId) || string.IsNullOrEmpty(strTContentId))
                {
                    AdrCommon.ShowMsgBox("LangMsg0900");
                    return null;
                }

                // These limits keep the content ids within 15 characters and the image id within
                // the nine digits that the IMG000000000 folder format below can hold.
                if (strOContentId.Length > 15
                        || strTContentId.Length > 15
                        || nNewImgId < 0
                        || 999999999 < nNewImgId)
                {
                    AdrCommon.ShowMsgBox("LangMsg0906");
                    return null;
                }

                // T_IMAGE
                TImage timageStored = timage;
                // The new image row copies the source fields and replaces only the ids and the
                // chosen filter number.
                timageStored.nImgId         = nNewImgId;
                timageStored.strOContentId  = strOContentId;
                timageStored.strTContentId  = strTContentId;
                timageStored.nImgFilter     = nImgFilter;
                timageStored.nImgCalcFlag   = 0; // 演算前

                int nCnt = 0;
                if (!AdrDb.CheckResult(AdrDb.InsertImageNoAdjust(new List<TImage>() { timageStored }, out nCnt))) return null;
                if (nCnt != 1)
                {
                    AdrCommon.ShowMsgBox("LangMsg0900");
                    return null;
                }

                // T_IMG_ANALYSIS
                List<TImgAnalysis> lstTImgAnalysis = new List<TImgAnalysis>();
                // The analysis is looked up by the source image id, and only its first row is
                // copied to the new image.
                if (!AdrDbCommon.SelectImgAnalysis(timage.nImgId, lstTImgAnalysis)) return null;
                if (lstTImgAnalysis.Count <= 0)
                {
                    AdrCommon.ShowMsgBox("LangMsg0908");
                    return null;
                }

                TImgAnalysis timganalStored = lstTImgAnalysis[0];
                timganalStored.nImgId = nNewImgId;

                if (!AdrDb.CheckResult(AdrDb.InsertImgAnalysisNoAdjust(new List<TImgAnalysis>() { timganalStored }, out nCnt))) return null;
                if (nCnt != 1)
                {
                    AdrCommon.ShowMsgBox("LangMsg0900");
                    return null;
                }

                // T_CONTENT
                string strImgId = nNewImgId.ToString("'IMG'000000000");
                // The folder is <savePath3d>/<patient id>/IMG000000042; the patient number is not
                // padded here, but it is padded in the file name below.
                string strDistDir = Path.Combine(strSavePath3d, timage.nPttId.ToString() + Path.DirectorySeparatorChar + strImgId);

                string strImgContentFilePath = Path.Combine(strDistDir, timage.nPttId.ToString("'PTT'000000000") + "_" + strImgId + ".jpg");

                List<TContent> lstTContnet = new List<TContent>();
                TContent tcntntStored;

                tcntntStored            = new TContent();
                tcntntStored.strContentId   = strOContentId;
                // The O content record points at the image folder and the T content record points
                // at the jpg inside it, e.g. PTT000000007_IMG000000042.jpg.
                tcntntStored.strFileName    = strDistDir;
                lstTContnet.Add(tcntntStored);

                tcntntStored            = new TContent();
                tcntntStored.strContentId   = strTContentId;
                tcntntStored.strFileName    = strImgContentFilePath;
                lstTContnet.Add(tcntntStored);

                if (!AdrDb.CheckResult(AdrDb.InsertContent(lstTContnet, out nCnt))) return null;
                // Both content rows must be inserted, so the count has to be exactly 2.
                if (nCnt != lstTContnet.Count)
                {
                    AdrCommon.ShowMsgBox("LangMsg0900");
                    return null;
                }

                if (!AdrDb.CheckResult(AdrDb.Commit())) return null;

                return nNewImgId;
            }
            finally
            {
                // Runs on every exit path, including exceptions, so any transaction still open
                // after an early return is rolled back.
                if (AdrDb.IsBeginTrans)
                {
                    AdrDb.Rollback();
                }
            }
        }

        /// <summary>
        /// Builds a Sharp/Soft to filter-number map from the [MEASURE] section of the device's INI
        /// file in the application folder.
        /// </summary>
        private static Dictionary<EnFilter, int> ReadFilterNumber(AdrDefine.EnCtDeviceType devtype) // Rel.2.0
        {
            string strPath = AdrCommon.GetAppPath();
            if (string.IsNullOrEmpty(strPath))
            {
                AdrCommon.ShowMsgBox("{0040}");
                return null;
            }

            string strIni = CtDeviceTypeUtil.GetIniFileName(devtype);
            if (string.IsNullOrEmpty(strIni))
            {
                AdrCommon.ShowMsgBox("{0007}\nINI file for " + devtype + " can't figured out.");
                return null;
            }

            string strFullpath = Path.Combine(strPath, strIni);
            if (!File.Exists(strFullpath))
            {
                AdrCommon.ShowNoIniMsgBox(strIni);
                return null;
            }

            Dictionary<EnFilter, int> dictRet = new Dictionary<EnFilter,int>();

            Dictionary<EnFilter, string> dictFilterKeys; // 鮮鋭化filterのキーが機種でことなるための処置 START

            // M1 and T4F store the sharp filter under FILTER_2 and the soft filter under FILTER_1;
            // every other device type uses the reverse.
            switch (devtype)
            {
                case AdrDefine.EnCtDeviceType.M1:
                case AdrDefine.EnCtDeviceType.T4F:             // for Rel.3.0
                    dictFilterKeys = new Dictionary<EnFilter, string>() {
                        {EnFilter.Sharp , __FILTER_KEY2},
                        {EnFilter.Soft  , __FILTER_KEY1}
                    };
                    break;
                case AdrDefine.EnCtDeviceType.X1:
                case AdrDefine.EnCtDeviceType.X2:              // for Rel.3.0
                    dictFilterKeys = new Dictionary<EnFilter, string>() {
                        {EnFilter.Sharp , __FILTER_KEY1},
                        {EnFilter.Soft  , __FILTER_KEY2}
                    };
                    break;
                case AdrDefine.EnCtDeviceType.RMODEL:          // for Rel.2.0
                    dictFilterKeys = new Dictionary<EnFilter, string>() {
                        {EnFilter.Sharp , __FILTER_KEY1},
                        {EnFilter.Soft  , __FILTER_KEY2}
                    };
                    break;
                default:
                    dictFilterKeys = new Dictionary<EnFilter, string>() {
                        {EnFilter.Sharp , __FILTER_KEY1},
                        {EnFilter.Soft  , __FILTER_KEY2}
                    };
                    break;
            }                                              // 鮮鋭化filterのキーが機種でことなるための処置 END

            // Each key is read separately, and a value that does not parse as an integer is
            // skipped, so the map holds only filters with a numeric entry.
            foreach (KeyValuePair<EnFilter, string> kvp in dictFilterKeys)
            {
                int nValue = 0;
                StringBuilder sb = new StringBuilder(__FILTER_NUM_BUFFER_CAPACITY);
                NativeMethods.GetPrivateProfileString(__MEASURE_SECTION_NAME, kvp.Value, __DEFAULT_FILTERNUMBER, sb, __FILTER_NUM_BUFFER_CAPACITY, strFullpath);
                if (Int32.TryParse(sb.ToString(), out nValue))
                {
                    dictRet[kvp.Key] = nValue;
                }
            }

            // The empty map is still returned after the message, and Reconstruct stops because its
            // count is zero.
            if (dictRet.Count <= 0)
            {
                AdrCommon.ShowMsgBox(strFullpath + "{0134}");
            }

            return dictRet;
        }

        /// <summary>
        /// Sharp and Soft are the two values the filter dialog maps to and the keys of the INI
        /// lookup.
        /// </summary>
        private enum EnFilter
        {
            None,
            Sharp,
            Soft
        }

        /// <summary>
        /// Returns the full path of the device's calculation executable, or null after showing a
        /// message.
        /// </summary>
        private static string GetExePath(AdrDefine.EnCtDeviceType devtype) // Rel.2.0
        {
            // Only the directory of the configured AdrIni.System.XRayExeCT path is used; the
            // calculation executable is expected in that same folder.
            string strPath = Path.GetDirectoryName(AdrIni.System.XRayExeCT ?? string.Empty);
            if (string.IsNullOrEmpty(strPath))
            {
                AdrCommon.ShowMsgBox("{0016}");
                return null;
            }

            string strExeCalc = CtDeviceTypeUtil.GetCalcFileName(devtype);
            if (string.IsNullOrEmpty(strExeCalc))
            {
                AdrCommon.ShowMsgBox("{0007}\nCalc.EXE file for " + devtype + " can't figured out.");
                return null;
            }

            string strFullpath = Path.Combine(strPath, strExeCalc);
            if (File.Exists(strFullpath))
            {
                return strFullpath;
            }
            else
            {
                string strMsg = string.Format("Not found {0}.", strFullpath);
                AdrCommon.ShowMsgBox(strMsg);
                return null;
            }
        }
    }
}
