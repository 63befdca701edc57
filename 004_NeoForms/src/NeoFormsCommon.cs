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
        /// Dモードの歯の位置（データベースの値：旧パノラマ-デンタルポジション定義）から、歯牙位置と部位の表示を得る
        /// </summary>
        /// <param name="nDentalPos">歯の位置（-1：初期値）</param>
        /// <param name="ePosition">歯牙位置（該当なしは None）</param>
        /// <returns>部位の表示（該当なしは「－」）</returns>
        public static string DmodeSelect(int nDentalPos, out DModeControl.EPosition ePosition)
        {
            // Codes outside the listed positions, including the initial -1, give None and the "－"
            // label.
            switch (nDentalPos)
            {
                case (int)AdrDb.EnDentalPos.EnRight1: ePosition = DModeControl.EPosition.R1; return "R1";
                case (int)AdrDb.EnDentalPos.EnRight2: ePosition = DModeControl.EPosition.R2; return "R2";
                case (int)AdrDb.EnDentalPos.EnRight3: ePosition = DModeControl.EPosition.R3; return "R3";
                case (int)AdrDb.EnDentalPos.EnRight4: ePosition = DModeControl.EPosition.R4; return "R4";
                case (int)AdrDb.EnDentalPos.EnRight5: ePosition = DModeControl.EPosition.R5; return "R5";
                case (int)AdrDb.EnDentalPos.EnRight6: ePosition = DModeControl.EPosition.R6; return "R6";
                case (int)AdrDb.EnDentalPos.EnRight7: ePosition = DModeControl.EPosition.R7; return "R7";
                case (int)AdrDb.EnDentalPos.EnRight8: ePosition = DModeControl.EPosition.R8; return "R8";
                case (int)AdrDb.EnDentalPos.EnLeft1: ePosition = DModeControl.EPosition.L1; return "L1";
                case (int)AdrDb.EnDentalPos.EnLeft2: ePosition = DModeControl.EPosition.L2; return "L2";
                case (int)AdrDb.EnDentalPos.EnLeft3: ePosition = DModeControl.EPosition.L3; return "L3";
                case (int)AdrDb.EnDentalPos.EnLeft4: ePosition = DModeControl.EPosition.L4; return "L4";
                case (int)AdrDb.EnDentalPos.EnLeft5: ePosition = DModeControl.EPosition.L5; return "L5";
                case (int)AdrDb.EnDentalPos.EnLeft6: ePosition = DModeControl.EPosition.L6; return "L6";
                case (int)AdrDb.EnDentalPos.EnLeft7: ePosition = DModeControl.EPosition.L7; return "L7";
                case (int)AdrDb.EnDentalPos.EnLeft8: ePosition = DModeControl.EPosition.L8; return "L8";
                case (int)AdrDb.EnDentalPos.EnTmjRight: ePosition = DModeControl.EPosition.R_TMJ; return "R-TMJ";
                case (int)AdrDb.EnDentalPos.EnSeichu: ePosition = DModeControl.EPosition.Seichu; return "正中";
                case (int)AdrDb.EnDentalPos.EnTmjLeft: ePosition = DModeControl.EPosition.L_TMJ; return "L-TMJ";
                default: ePosition = DModeControl.EPosition.None; return PART_NONE;
            }
        }

        /// <summary>
        /// Dモードの部位の表示から、歯の位置（データベースの値）を得る
        /// </summary>
        /// <param name="strPartLabel">部位の表示</param>
        /// <returns>歯の位置（該当なしは -1）</returns>
        public static int DmodeSelectUpdate(string strPartLabel)
        {
            // Reverse lookup by trying every code from EnRight1 to EnTmjLeft and returning the
            // first with a matching label. This assumes those two are the lowest and highest
            // position codes. Codes without a label map to None and are skipped, so "－" yields -1.
            DModeControl.EPosition ePosition;
            for (int nDentalPos = (int)AdrDb.EnDentalPos.EnRight1; nDentalPos <= (int)AdrDb.EnDentalPos.EnTmjLeft; nDentalPos++)
            {
                if (DmodeSelect(nDentalPos, out ePosition) == strPartLabel && ePosition != DModeControl.EPosition.None)
                {
                    return nDentalPos;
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
            // Compared as text against the six configured IDs, so an ini value with leading zeros
            // or spaces never matches.
            string strDeviceId = nDeviceId.ToString();
            string[] strIpScannerIds = new string[] {
                AdrIni.Cr7400.DeviceIdPH, AdrIni.Cr7400.DeviceIdDH, AdrIni.Cr7400.DeviceIdCH,
                AdrIni.Cr7400.DeviceIdPL, AdrIni.Cr7400.DeviceIdDL, AdrIni.Cr7400.DeviceIdCL };

            foreach (string strId in strIpScannerIds)
            {
                if (strId == strDeviceId) return true;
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
            // An unset or missing executable shows a message and nothing is started.
            if (string.IsNullOrEmpty(strExePath) || !File.Exists(strExePath))
            {
                // ファイルが存在しない為、エラーメッセージを表示して終了
                AdrCommon.ShowMsgBox("LangMsg0009");
                return;
            }

            // Arguments are "patient image [option]". strOption is appended unquoted, so a space
            // inside it splits it into more arguments.
            string strArgs = nPttId.ToString() + " " + nImgId.ToString();
            if (!string.IsNullOrEmpty(strOption)) strArgs += " " + strOption;
            System.Diagnostics.Process.Start(strExePath, strArgs);
        }
    }
}
