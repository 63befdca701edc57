/*
 * Writes an exception to the error log and then shows it to the user. Process builds the log text
 * and writes it, then passes the same exception to Show. Show displays a fixed notice plus the
 * exception message in a dialog with only an OK button.
 */
using System;

namespace LanvoTor
{
    /// <summary>
    /// 例外処理クラス：ログ出力とメッセージ表示
    /// </summary>
    public class AdrException
    {
        /// <summary>
        /// 例外をログに記録し、画面に表示する
        /// </summary>
        /// <param name="e">発生した例外</param>
        public static void Process(Exception e)
        {
            string strLog = "";
            // The inner message comes first, and only when it is not blank, so a wrapped cause
            // appears above the outer message. Only one level of inner exception is read.
            if (e.InnerException != null && e.InnerException.Message.Trim() != "")
            {
                strLog = strLog + e.InnerException.Message + Environment.NewLine;
            }
            strLog = strLog + e.Message + Environment.NewLine;
            strLog += e.StackTrace;
            AdrCommon.LogOutput(strLog, "LanvoTor_Err.log");
            Show(e);
        }

        /// <summary>
        /// 例外メッセージを画面に表示する
        /// </summary>
        private static void Show(Exception e)
        {
            string strMessage = "An unexpected error occured.\nPlease send the following information to your dealer.";
            strMessage = strMessage + Environment.NewLine + e.Message;
            AdrMessageBox.ShowMiddle(strMessage, "", AdrMessageBox.EnBtnFlag.EnBtnOK);
        }
    }
}
