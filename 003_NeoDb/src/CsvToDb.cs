/*
 * Loads rows of the PATIENT, IMAGE and IMG_ANALYSIS tables from tab-separated Shift-JIS text files
 * into the DB through AdrDb. Each table has two methods. CsvToList_ parses one fixed-name file
 * into records by column position, using the forgiving db* converters. InputCsv_ opens a
 * transaction, calls that parser, inserts the list with the matching NoAdjust insert and commits.
 * A missing file, a short line or an insert error makes the import return false. Its finally block
 * then rolls back any transaction still open.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace LanvoTor
{
    /// <summary>
    /// CSVからDBへデータを読む込むためのクラス
    /// </summary>
    public static class CsvToDb
    {
        //***********************************************
        //
        //  Convert相当個所
        //
        //***********************************************
        #region Convert相当
        private static string dbStr(string strValue)
        { 
            string sRet = strValue;
            // The escape tokens are turned back into control characters; for example "a<TAB>b"
            // becomes "a", a tab, then "b". Tabs have to be escaped in the file because a tab
            // separates fields.
            sRet = sRet.Replace("<CRLF>", "\r\n");
            sRet = sRet.Replace("<TAB>", "\t");
            sRet = sRet.Replace("<CR>", "\r");
            sRet = sRet.Replace("<LF>", "\n");

            return sRet; 
        }

        private static int dbInt(string strValue)
        {
            Int32 nRet;
            // Empty or unparseable text, such as "" or "abc", gives 0, so a bad field never stops
            // the import.
            if (!Int32.TryParse(strValue, out nRet))
            {
                nRet = 0;
            }

            return nRet;
        }

        private static int? dbIntN(string strValue)
        {
            // Whitespace-only text gives null. Non-blank text that does not parse gives 0, so null
            // only ever means an empty field.
            if (strValue.Trim().Length < 1)
            {
                return null;
            }

            Int32 nRet;
            if (!Int32.TryParse(strValue, out nRet))
            {
                nRet = 0;
            }

            return nRet;
        }

        private static decimal dbDec(string strValue)
        {
            decimal dRet;
            // Parsed with the current culture's number format; failure gives 0.
            if (!decimal.TryParse(strValue, out dRet))
            {
                dRet = 0m;
            }
            return dRet;
        }

        private static DateTime dbDate(string strValue) 
        {
            DateTime dtRet;
            // With a null provider, the "/" in the format stands for the current culture's date
            // separator. A value that does not match gives DateTime's default of 0001-01-01.
            if (!DateTime.TryParseExact(strValue, "yyyy/MM/dd", null, System.Globalization.DateTimeStyles.None, out dtRet))
            {
                dtRet = new DateTime();
            }

            return dtRet;
        }
        private static DateTime dbDateTime(string strValue)
        {
            DateTime dtRet;
            // Same rule as dbDate, but time is required as well, with hours on a 24-hour clock.
            // Any mismatch gives the default DateTime.
            if (!DateTime.TryParseExact(strValue, "yyyy/MM/dd HH:mm:ss", null, System.Globalization.DateTimeStyles.None, out dtRet))
            {
                dtRet = new DateTime();
            }

            return dtRet;
        }
        #endregion

        //***********************************************
        //
        //  PATIENT
        //
        //***********************************************
        #region PATIENT
        public static Boolean CsvToList_PATIENT(string strCsvRoot, out List<TPatient> outlstRec)
        {
            string strFile;
            StreamReader sr = null;
            // The list is created before any check, so the caller gets an empty list rather than
            // null even when false is returned.
            outlstRec = new List<TPatient>();

            strFile = Path.Combine(strCsvRoot, "PATIENT.csv");
            try
            {
                // A missing file is treated as a failure, which makes InputCsv_PATIENT return
                // false.
                if (!File.Exists(strFile))
                {
                    return false;
                }

                sr = new StreamReader(strFile, Encoding.GetEncoding("Shift-JIS"));
                // Peek returns -1 at the end of the stream, so this loop reads until the file is
                // exhausted.
                while (sr.Peek() >= 0)
                {
                    var strRec = sr.ReadLine();

                    //空行はスキップ
                    if (strRec.Length > 0)
                    {
                        var rec = new TPatient();
                        // Fewer than 24 fields throws IndexOutOfRangeException. The catch then
                        // makes the whole file fail and drops the records read so far. Extra
                        // fields are ignored.
                        var lstStr = strRec.Split(AdrCommon.TABs);

                        // PATIENT layout by position: ID, display ID, three names, two zip parts,
                        // three address lines, two phone numbers, e-mail, birth date, sex, note,
                        // entry flag, entry date, content ID, mark, two fillers, insert date and
                        // update date.
                        rec.nPttId = dbInt(lstStr[0]);
                        rec.strDispPttId = dbStr(lstStr[1]);
                        rec.strName = dbStr(lstStr[2]);
                        rec.strNameK = dbStr(lstStr[3]);
                        rec.strNameR = dbStr(lstStr[4]);
                        rec.strZipCode1 = dbStr(lstStr[5]);
                        rec.strZipCode2 = dbStr(lstStr[6]);
                        rec.strAddress1 = dbStr(lstStr[7]);
                        rec.strAddress2 = dbStr(lstStr[8]);
                        rec.strAddress3 = dbStr(lstStr[9]);
                        rec.strTelNo = dbStr(lstStr[10]);
                        rec.strTelNo2 = dbStr(lstStr[11]);
                        rec.strEMail = dbStr(lstStr[12]);
                        // The birth date uses the date-only converter, while the entry, insert and
                        // update dates (fields 17, 22 and 23) need a time part too.
                        rec.dtBirthDay = dbDate(lstStr[13]);
                        rec.strSex = dbStr(lstStr[14]);
                        rec.strNote = dbStr(lstStr[15]);
                        rec.strEntryFlg = dbStr(lstStr[16]);
                        rec.dtEntryDate = dbDateTime(lstStr[17]);
                        rec.strFContentId = dbStr(lstStr[18]);
                        rec.nMark = dbInt(lstStr[19]);
                        rec.nFiller1 = dbInt(lstStr[20]);
                        rec.nFiller2 = dbInt(lstStr[21]);
                        rec.dtInsDate = dbDateTime(lstStr[22]);
                        rec.dtUpdDate = dbDateTime(lstStr[23]);
                        
                        outlstRec.Add(rec);
                    }
                }
            }
            catch (Exception eExcep)
            {
                AdrException.Process(eExcep);
                return false;
            }
            finally
            {
                // The reader is closed on every path, including the early return for a missing
                // file, where sr is still null.
                if (sr != null)
                {
                    sr.Close();
                    sr = null;
                }
            }

            return true;
        }

        /// <summary>
        /// CSV(PATIENT用)をもとにDBを更新する(％全入替え前提％)
        /// </summary>
        /// <param name="strCsvRoot">CSVがあるディレクトリ</param>
        /// <returns>true正常終了/false異常</returns>
        public static Boolean InputCsv_PATIENT(string strCsvRoot)
        {
            try
            {
                // The transaction is opened before parsing, so a parse failure also leaves through
                // the finally rollback. The result of BeginTrans is not checked.
                AdrDb.BeginTrans();

                AdrDb.Result ret;

                List<TPatient> lstRec;
                if (!CsvToList_PATIENT(strCsvRoot, out lstRec))
                {
                    return false;
                }

                // レコードの更新
                Int32 nRowCnt;
                // The parsed rows go straight to the insert; this method deletes nothing first.
                ret = AdrDb.InsertPatientNoAdjust(lstRec, out nRowCnt);

                // エラー判定
                if (ret != AdrDb.Result.Success)
                {
                    return false;
                }

                // The result of Commit is not checked. Any transaction AdrDb still reports as open
                // is rolled back in the finally block.
                AdrDb.Commit();
            }
            catch (Exception eExcep)
            {
                AdrException.Process(eExcep);
                return false;
            }
            finally
            {
                if (AdrDb.IsBeginTrans)
                    AdrDb.Rollback();
            }

            return true;
        }
        #endregion
        
        //***********************************************
        //
        //  IMAGE
        //
        //***********************************************
        #region IMAGEテーブル

        public static Boolean CsvToList_IMAGE(string strCsvRoot, out List<TImage> outlstRec)
        {
            string strFile;
            StreamReader sr = null;
            outlstRec = new List<TImage>();

            // Parsed the same way as PATIENT.csv: Shift-JIS, tab-separated, empty lines skipped,
            // with a missing file or a short line making the whole read fail.
            strFile = Path.Combine(strCsvRoot, "IMAGE.csv");
            try
            {
                if (!File.Exists(strFile))
                {
                    return false;
                }

                sr = new StreamReader(strFile, Encoding.GetEncoding("Shift-JIS"));
                while (sr.Peek() >= 0)
                {
                    var strRec = sr.ReadLine();

                    //空行はスキップ
                    if (strRec.Length > 0)
                    {
                        var rec = new TImage();
                        // Each line must have at least 34 fields (indexes 0 to 33), or the
                        // indexing throws and the read returns false.
                        var lstStr = strRec.Split(AdrCommon.TABs);

                        rec.nPttId          = dbInt(lstStr[0]);
                        rec.nImgId          = dbInt(lstStr[1]);
                        rec.nImgType        = dbInt(lstStr[2]);
                        rec.nDentalPos      = dbInt(lstStr[3]);
                        rec.nDeviceId       = dbInt(lstStr[4]);
                        rec.nImgSizeY       = dbInt(lstStr[5]);
                        rec.nImgSizeX       = dbInt(lstStr[6]);
                        // Only the taking date and the insert and update dates (fields 7, 32 and
                        // 33) are date-times. Every other numeric field falls back to 0 when it
                        // cannot be parsed.
                        rec.dtTakingDate    = dbDateTime(lstStr[7]);
                        rec.strPMode        = dbStr(lstStr[8]);
                        rec.nCtPMode        = dbInt(lstStr[9]);
                        rec.strPOrbit       = dbStr(lstStr[10]);
                        rec.nVoltage        = dbInt(lstStr[11]);
                        rec.nECurrent       = dbInt(lstStr[12]);
                        rec.nApplyTime      = dbInt(lstStr[13]);
                        rec.strImputType    = dbStr(lstStr[14]);
                        rec.nResolution     = dbInt(lstStr[15]);
                        rec.strNote         = dbStr(lstStr[16]);
                        rec.strOContentId   = dbStr(lstStr[17]);
                        rec.strTContentId   = dbStr(lstStr[18]);
                        rec.strMContentId   = dbStr(lstStr[19]);
                        rec.strKeyword1     = dbStr(lstStr[20]);
                        rec.strKeyword2     = dbStr(lstStr[21]);
                        rec.strKeyword3     = dbStr(lstStr[22]);
                        rec.strDelFlg       = dbStr(lstStr[23]);
                        rec.nBkMediaNo      = dbInt(lstStr[24]);
                        rec.strVolLabel     = dbStr(lstStr[25]);
                        rec.strPhotoer      = dbStr(lstStr[26]);
                        rec.nImgFilter      = dbInt(lstStr[27]);
                        rec.nImgCalcFlag    = dbInt(lstStr[28]);
                        rec.nExpCorX        = dbInt(lstStr[29]);
                        rec.nExpCorY        = dbInt(lstStr[30]);
                        rec.nExpNum         = dbInt(lstStr[31]);
                        rec.dtInsDate       = dbDateTime(lstStr[32]);
                        rec.dtUpdDate       = dbDateTime(lstStr[33]);

                        outlstRec.Add(rec);
                    }
                }
            }
            catch (Exception eExcep)
            {
                AdrException.Process(eExcep);
                return false;
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                    sr = null;
                }
            }

            return true;
        }

        /// <summary>
        /// CSV(IMAGE用)をもとにDBを更新する(％全入替え前提％)
        /// </summary>
        /// <param name="strCsvRoot">CSVがあるディレクトリ</param>
        /// <returns>true正常終了/false異常</returns>
        public static Boolean InputCsv_IMAGE(string strCsvRoot)
        {
            try
            {
                // Same order as the PATIENT import: the transaction opens, the file is parsed, the
                // rows are inserted without adjustment, and then committed. Any early return is
                // undone by the rollback in finally.
                AdrDb.BeginTrans();

                AdrDb.Result ret;

                List<TImage> lstRec;
                if (!CsvToList_IMAGE(strCsvRoot, out lstRec))
                {
                    return false;
                }

                // レコードの更新
                Int32 nRowCnt;
                // The whole parsed list is inserted in one call. Its error result returns false
                // and leaves the transaction for the finally block.
                ret = AdrDb.InsertImageNoAdjust(lstRec, out nRowCnt);

                // エラー判定
                if (ret != AdrDb.Result.Success)
                {
                    return false;
                }

                AdrDb.Commit();
            }
            catch (Exception eExcep)
            {
                AdrException.Process(eExcep);
                return false;
            }
            finally
            {
                if (AdrDb.IsBeginTrans)
                    AdrDb.Rollback();
            }

            return true;
        }
        #endregion
        
        //***********************************************
        //
        //  IMG_ANALYSIS
        //
        //***********************************************
        #region IMG_ANALYSISテーブル
        public static Boolean CsvToList_IMG_ANALYSIS(string strCsvRoot, out List<TImgAnalysis> outlstRec)
        {
            string strFile;
            StreamReader sr = null;
            outlstRec = new List<TImgAnalysis>();

            // Same fixed-name lookup in the given folder as the other tables.
            strFile = Path.Combine(strCsvRoot, "IMG_ANALYSIS.csv");

            try
            {
                if (!File.Exists(strFile))
                {
                    return false;
                }

                sr = new StreamReader(strFile, Encoding.GetEncoding("Shift-JIS"));
                while (sr.Peek() >= 0)
                {
                    var strRec = sr.ReadLine();

                    //空行はスキップ
                    if (strRec.Length > 0)
                    {
                        var rec = new TImgAnalysis();
                        // At least 24 fields are needed (indexes 0 to 23). This table has no date
                        // columns.
                        var lstStr = strRec.Split(AdrCommon.TABs);

                        rec.nPttId      = dbInt(lstStr[0]);
                        rec.nImgId      = dbInt(lstStr[1]);
                        rec.nWindowId   = dbInt(lstStr[2]);
                        // Calibration, contrast and gamma (fields 3, 7 and 8) are parsed as
                        // decimals with the current culture. The remaining numeric fields are
                        // integers.
                        rec.nCalibration= dbDec(lstStr[3]);
                        rec.nRotation   = dbInt(lstStr[4]);
                        rec.strMirror   = dbStr(lstStr[5]);
                        rec.nBrightness = dbInt(lstStr[6]);
                        rec.nContrast   = dbDec(lstStr[7]);
                        rec.nGamma      = dbDec(lstStr[8]);
                        rec.nSharp      = dbInt(lstStr[9]);
                        rec.nSmooth     = dbInt(lstStr[10]);
                        rec.strReverseFlg = dbStr(lstStr[11]);
                        rec.strColorFlg = dbStr(lstStr[12]);
                        rec.strLayerFlg = dbStr(lstStr[13]);
                        rec.nWindowTop  = dbInt(lstStr[14]);
                        rec.nWindowLeft = dbInt(lstStr[15]);
                        rec.nWindowRight= dbInt(lstStr[16]);
                        rec.nWindowBottom=dbInt(lstStr[17]);
                        rec.strDispStatus=dbStr(lstStr[18]);
                        rec.strDispFlg=dbStr(lstStr[19]);
                        rec.nRadius     = dbInt(lstStr[20]);
                        rec.nAmount     = dbInt(lstStr[21]);
                        rec.nFiller1    = dbInt(lstStr[22]);
                        rec.nFiller2    = dbInt(lstStr[23]);

                        outlstRec.Add(rec);
                    }
                }
            }
            catch (Exception eExcep)
            {
                AdrException.Process(eExcep);
                return false;
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                    sr = null;
                }
            }

            return true;
        }

        /// <summary>
        /// Same transaction pattern as the other imports, except that true is returned inside the
        /// try right after Commit.
        /// </summary>
        public static Boolean InputCsv_IMG_ANALYSIS(string strCsvRoot)
        {
            AdrDb.Result ret;

            List<TImgAnalysis> lstRec;

            try
            {
                // Opened before parsing, so a missing or malformed file still leaves through the
                // rollback in finally.
                AdrDb.BeginTrans();

                if (!CsvToList_IMG_ANALYSIS(strCsvRoot, out lstRec))
                {
                    return false;
                }

                // レコードの更新
                Int32 nRowCnt;
                // Inserts all parsed analysis rows at once. A non-Success result returns false and
                // causes the rollback.
                ret = AdrDb.InsertImgAnalysisNoAdjust(lstRec, out nRowCnt);

                // エラー判定
                if (ret != AdrDb.Result.Success)
                {
                    return false;
                }

                AdrDb.Commit();
                return true;
            }
            catch (Exception eExcep)
            {
                AdrException.Process(eExcep);
                return false;
            }
            finally
            {
                if (AdrDb.IsBeginTrans)
                    AdrDb.Rollback();
            }
        }

        #endregion
    }
}
