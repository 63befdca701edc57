using System;
using System.IO;
using System.Runtime.InteropServices;
using DrariVan.ImageGear;
using DrariVan.ImageGear.Library;

namespace LanvoTor
{
    /// <summary>
    /// ImageGear の医用拡張（IGMED.DLL）で DICOM ファイルのヘッダーを書き換えるクラス
    /// </summary>
    /// <remarks>
    /// 患者移動時に、CT のバックアップファイルへ移動先患者の情報を埋め込むために使う。
    /// </remarks>
    public class CGear
    {
        [DllImport("igcore15d.dll")]
        private static extern int IG_ext_load([MarshalAs(UnmanagedType.LPStr)] string lpszExtName);

        [DllImport("igcore15d.dll")]
        private static extern int IG_ext_unload([MarshalAs(UnmanagedType.LPStr)] string lpszExtName);

        /// <summary>
        /// 拡張を読み込む（ライセンスを設定してから）
        /// </summary>
        /// <param name="strExtName">拡張のDLL名</param>
        /// <param name="strLicenseId">ライセンスID（ソリューション名）</param>
        /// <param name="strLicenseKey">ライセンスキー</param>
        public static void LoadExt(string strExtName, string strLicenseId, string strLicenseKey)
        {
            // The solution name and OEM key are set before IG_ext_load, in that order, so the
            // extension loads licensed.
            IGLib.IG_lic_solution_name_set(strLicenseId);
            IGLib.IG_lic_OEM_license_key_set(strLicenseKey);
            IG_ext_load(strExtName);
        }

        /// <summary>
        /// 拡張を解放する
        /// </summary>
        /// <param name="strExtName">拡張のDLL名</param>
        public static void UnloadExt(string strExtName)
        {
            IG_ext_unload(strExtName);
        }

        /// <summary>
        /// DICOM ファイルの患者情報（氏名・ID・生年月日・性別）を書き換えて保存する
        /// </summary>
        /// <param name="strFile">DICOMファイル</param>
        /// <param name="strName">患者氏名</param>
        /// <param name="strId">患者ID</param>
        /// <param name="strBirthDay">生年月日（yyyyMMdd）</param>
        /// <param name="strSex">性別（M/F）</param>
        /// <returns>0：成功、それ以外：ファイルがない・ImageGear のエラー数</returns>
        public int SetDicomHead(string strFile, string strName, string strId, string strBirthDay, string strSex)
        {
            // -1 means the file is missing. Any other non-zero value is an ImageGear result code.
            if (!File.Exists(strFile)) return -1;

            uint nHiGear;
            // If loading fails, it returns before the try, so IG_image_delete is never called for
            // a handle that was not created.
            int nResVal = DrariVan.ImageGear.NativeMethods.MED_DCM_load_DICOM(strFile, out nHiGear, enumIGMedTS.MED_DCM_TS_AUTODETECT, 1);
            if (nResVal != 0) return nResVal;

            try
            {
                // Each insert runs only if the previous call returned 0. The first failure skips
                // the remaining inserts and the save, so the file on disk stays unchanged.
                nResVal = DrariVan.ImageGear.NativeMethods.MED_DCM_DS_DE_insert(nHiGear, enumDcmTag.DCM_TAG_PatientsName, enumIGMedVR.MED_DCM_VR_PN, strName);
                if (nResVal == 0)
                    nResVal = DrariVan.ImageGear.NativeMethods.MED_DCM_DS_DE_insert(nHiGear, enumDcmTag.DCM_TAG_PatientID, enumIGMedVR.MED_DCM_VR_LO, strId);
                if (nResVal == 0)
                    nResVal = DrariVan.ImageGear.NativeMethods.MED_DCM_DS_DE_insert(nHiGear, enumDcmTag.DCM_TAG_PatientsBirthDate, enumIGMedVR.MED_DCM_VR_DA, strBirthDay);
                if (nResVal == 0)
                    nResVal = DrariVan.ImageGear.NativeMethods.MED_DCM_DS_DE_insert(nHiGear, enumDcmTag.DCM_TAG_PatientsSex, enumIGMedVR.MED_DCM_VR_CS, strSex);
                if (nResVal == 0)
                    nResVal = DrariVan.ImageGear.NativeMethods.MED_DCM_save_DICOM(strFile, nHiGear, enumIGMedTS.MED_DCM_TS_IMPLICIT_VR_LE, true, true,
                        enumIGMedPlanarConfig.MED_DCM_PLANAR_PIXEL_BY_PIXEL, true, 100, 0);
                return nResVal;
            }
            finally
            {
                // Frees the loaded image on every path after a successful load, including
                // exceptions.
                IGLib.IG_image_delete(nHiGear);
            }
        }
    }
}
