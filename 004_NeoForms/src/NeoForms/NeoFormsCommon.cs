using System;
using System.IO;

namespace LanvoTor
{
    /// <summary>
    /// NeoForms の画面で共通に使う処理（CT部位の表示、装置の判定、AICeph起動）
    /// </summary>
    public static class NeoFormsCommon
    {
        /// <summary>部位が未選択のときの表示</summary>
        private const string PART_NONE = "－";

        /// <summary>
        /// Dモードの部位：歯の位置（データベースの値：旧パノラマ-デンタルポジション定義）、歯牙位置、表示
        /// </summary>
        private static readonly object[,] _DmodeParts = new object[,]
        {
            { (int)AdrDb.EnDentalPos.EnRight1, DModeControl.EPosition.R1, "R1" },
            { (int)AdrDb.EnDentalPos.EnRight2, DModeControl.EPosition.R2, "R2" },
            { (int)AdrDb.EnDentalPos.EnRight3, DModeControl.EPosition.R3, "R3" },
            { (int)AdrDb.EnDentalPos.EnRight4, DModeControl.EPosition.R4, "R4" },
            { (int)AdrDb.EnDentalPos.EnRight5, DModeControl.EPosition.R5, "R5" },
            { (int)AdrDb.EnDentalPos.EnRight6, DModeControl.EPosition.R6, "R6" },
            { (int)AdrDb.EnDentalPos.EnRight7, DModeControl.EPosition.R7, "R7" },
            { (int)AdrDb.EnDentalPos.EnRight8, DModeControl.EPosition.R8, "R8" },
            { (int)AdrDb.EnDentalPos.EnLeft1, DModeControl.EPosition.L1, "L1" },
            { (int)AdrDb.EnDentalPos.EnLeft2, DModeControl.EPosition.L2, "L2" },
            { (int)AdrDb.EnDentalPos.EnLeft3, DModeControl.EPosition.L3, "L3" },
            { (int)AdrDb.EnDentalPos.EnLeft4, DModeControl.EPosition.L4, "L4" },
            { (int)AdrDb.EnDentalPos.EnLeft5, DModeControl.EPosition.L5, "L5" },
            { (int)AdrDb.EnDentalPos.EnLeft6, DModeControl.EPosition.L6, "L6" },
            { (int)AdrDb.EnDentalPos.EnLeft7, DModeControl.EPosition.L7, "L7" },
            { (int)AdrDb.EnDentalPos.EnLeft8, DModeControl.EPosition.L8, "L8" },
            { (int)AdrDb.EnDentalPos.EnTmjRight, DModeControl.EPosition.R_TMJ, "R-TMJ" },
            { (int)AdrDb.EnDentalPos.EnSeichu, DModeControl.EPosition.Seichu, "正中" },
            { (int)AdrDb.EnDentalPos.EnTmjLeft, DModeControl.EPosition.L_TMJ, "L-TMJ" },
        };

        /// <summary>
        /// Dモードの歯の位置から、歯牙位置と部位の表示を得る
        /// </summary>
        /// <param name="nDentalPos">歯の位置（-1：初期値）</param>
        /// <param name="ePosition">歯牙位置（該当なしは None）</param>
        /// <returns>部位の表示（該当なしは「－」）</returns>
        public static string DmodeSelect(int nDentalPos, out DModeControl.EPosition ePosition)
        {
            for (int i = 0; i < _DmodeParts.GetLength(0); i++)
            {
                if ((int)_DmodeParts[i, 0] == nDentalPos)
                {
                    ePosition = (DModeControl.EPosition)_DmodeParts[i, 1];
                    return (string)_DmodeParts[i, 2];
                }
            }
            ePosition = DModeControl.EPosition.None;
            return PART_NONE;
        }

        /// <summary>
        /// Dモードの部位の表示から、歯の位置（データベースの値）を得る
        /// </summary>
        /// <param name="strPartLabel">部位の表示</param>
        /// <returns>歯の位置（該当なしは -1）</returns>
        public static int DmodeSelectUpdate(string strPartLabel)
        {
            for (int i = 0; i < _DmodeParts.GetLength(0); i++)
            {
                if ((string)_DmodeParts[i, 2] == strPartLabel)
                {
                    return (int)_DmodeParts[i, 0];
                }
            }
            return -1;
        }

        /// <summary>
        /// 装置IDがIPスキャナ（CR-7400：Neo_Cr7400.ini の DeviceId**）か
        /// </summary>
        /// <param name="nDeviceId">装置ID</param>
        /// <returns>true：IPスキャナ</returns>
        public static bool IsDeviceID_IPScanner(int nDeviceId)
        {
            string strDeviceId = nDeviceId.ToString();
            string[] strIpScannerIds = new string[] {
                AdrIni.Cr7400.DeviceIdPH, AdrIni.Cr7400.DeviceIdDH, AdrIni.Cr7400.DeviceIdCH,
                AdrIni.Cr7400.DeviceIdPL, AdrIni.Cr7400.DeviceIdDL, AdrIni.Cr7400.DeviceIdCL };

            foreach (string strId in strIpScannerIds)
            {
                if (!string.IsNullOrEmpty(strId) && strId.Trim() == strDeviceId) return true;
            }
            return false;
        }

        /// <summary>
        /// AICeph（Neo_System.ini の AICeph 実行パス）を患者ID・画像IDを引数に起動する
        /// </summary>
        /// <param name="nPttId">患者ID</param>
        /// <param name="nImgId">画像ID</param>
        /// <param name="strOption">追加の引数（なければ null）</param>
        public static void StartAICeph(int nPttId, int nImgId, string strOption)
        {
            string strExePath = AdrIni.System.AICephExe;
            if (string.IsNullOrEmpty(strExePath) || !File.Exists(strExePath))
            {
                // ファイルが存在しない為、エラーメッセージを表示して終了
                AdrCommon.ShowMsgBox("LangMsg0009");
                return;
            }

            string strArgs = nPttId.ToString() + " " + nImgId.ToString();
            if (!string.IsNullOrEmpty(strOption)) strArgs += " " + strOption;
            System.Diagnostics.Process.Start(strExePath, strArgs);
        }
    }
}
