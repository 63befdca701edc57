/*
 * Drives a serial link to the imaging unit and sets up capture for each imaging mode. Outgoing
 * commands are framed as STX, the command text, a space, a two-hex-digit checksum and ETX.
 * iSendCommandAck starts a send through iSendCommandEx, then alternates two calls: vTimRs reads
 * the port and parses ACK, NAK, ENQ and checksummed frames into mStrRsRecv, and iSendCommandEx
 * polls, resending on NAK or timeout. The port, pending command, retry count, partial frame and
 * read buffer are static, so every instance shares them, and InitComm must run before any send or
 * receive so that Port1 exists. iSetDeviceInit picks a frame count per mode and passes it with a
 * mode group to NeoPleoraSDK.iLoadXml.
 */
using System;
using System.Data;
using System.IO.Ports;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace LanvoTor
{
    internal class clsCCDdll : clsCCD
    {
        /// <summary>
        /// Set true only for the duration of the port read in vTimRs.
        /// </summary>
        public bool g_b232Recvng;
        /// <summary>
        /// Frame count chosen per imaging mode by iSetDeviceInit and passed to
        /// NeoPleoraSDK.iLoadXml.
        /// </summary>
        public int iMaxFrame;
        /// <summary>
        /// Set by vTimRs when the receive call reports a negative count; nothing in this class
        /// clears it.
        /// </summary>
        public bool pub_booLanErr;
        #region DLLインポート
        /// <summary>
        /// Milliseconds since Windows started, as an unsigned 32-bit count that wraps about every
        /// 49.7 days; iSendCommandEx measures the reply timeout with it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("winmm.dll", EntryPoint = "timeGetTime")]
        public static extern uint timeGetTime();

        /// <summary>
        /// Values run from 1 to 52 in declaration order and match the numbers cmd2num returns for
        /// the command strings, e.g. T1 = 44 and F1 = 52.
        /// </summary>
        public enum UnitCmd
        {
            c1 = 1,
            s1,
            t1,
            t0,
            m1,
            m0,
            m9,
            r1,
            r0,
            P1_C,
            P1_A,
            P1_V,
            P2_C,
            P2_A,
            P2_V,
            T2,
            T4,
            MS,
            CE_F,
            CE_F_1,
            CE_F_2,
            CE_S_1,
            CE_S_2,
            CS_L,
            CS_R,
            TL_1,
            TL_3,
            TR_1,
            TR_3,
            TS_1,
            d0,
            h1,
            h0,
            p1,
            p0,
            cp2,
            cp1,
            cp0,
            ap1,
            ap0,
            sp1,
            sp0,
            pp,
            T1,
            x0,
            TM1,
            TM0,
            TML,
            TMR,
            TX1,
            F0,
            F1
        }

        #endregion DLLインポート
        #region 定数
        /// <summary>
        /// ASCII control codes used on the link: ACK 6 and NAK 21 answer a frame, STX 2 and ETX 3
        /// delimit one, and ENQ 5 is answered with ACK.
        /// </summary>
        private const long RSCODE_ACK = 6;
        private const long RSCODE_NAK = 21;
        private const long RSCODE_STX = 2;
        private const long RSCODE_ETX = 3;
        private const long RSCODE_ENQ = 5;
        /// <summary>
        /// Size of one port read, and the longest frame vTimRs accepts.
        /// </summary>
        private const int BUF_SIZE = 1024;
        /// <summary>
        /// Milliseconds iSendCommandEx waits for an ACK before resending.
        /// </summary>
        private const long RS_TIMEOUT = 3000;
        /// <summary>
        /// A command is sent once plus at most this many resends, because the check lRetryCount
        /// &gt; 3 first passes after the fourth send.
        /// </summary>
        private const long RS_RETRYCOUNT = 3;

        #endregion 定数
        #region 変数
        /// <summary>
        /// Created by InitComm and shared by all instances; RsOpen opens it on demand.
        /// </summary>
        private static SerialPort Port1;

        /// <summary>
        /// Command awaiting ACK, empty when nothing is pending; lRetryCount counts its sends and
        /// lStartTime holds the time of the latest one.
        /// </summary>
        private static string strCommandEx;
        private static long lRetryCount;
        private static long lStartTime;
        /// <summary>
        /// True while a frame that began with STX is being collected into strCommand, possibly
        /// across several vTimRs calls.
        /// </summary>
        private static bool bStx;
        private static string strCommand;

        private long M_cmdCnt;
        private long M_TX1cnt;
        private long M_TX1endcnt;

        private string[] M_RecvCmds = new string[20];
        private long[] M_cmdWaitTime = new long[20];

        private long _lDefmode;

        private MainWindow pri_Main;

        /// <summary>
        /// Character count and text of the last port read; together with li and bZan they let
        /// vTimRs resume scanning the same read on its next call.
        /// </summary>
        private static long lbyteNum;
        private static string strData1024;

        /// <summary>
        /// li is the 1-based scan position; bZan is true when unscanned characters remain after the
        /// last break.
        /// </summary>
        private static int li;
        private static bool bZan;

        private int _ucXrayOn;

        /// <summary>
        /// Last reply seen: a single ACK, NAK or ENQ character, or a checksum-verified frame
        /// including STX and ETX. iSendCommandEx reads it; strGetRecvCmd clears it, and so does
        /// each send.
        /// </summary>
        private string mStrRsRecv;
        #endregion 変数

        #region プロパティ

        /// <summary>
		/// プロパティ：デフォルトモード
		/// </summary>
        public long lDefMode
        {
            get { return _lDefmode; }
            set { _lDefmode = value; }
        }

        /// <summary>
        /// プロパティ：Xray出力FLG
        /// </summary>
        public int ucXrayOn
        {
            // NeoCeph_CheckPictStatus_Cmos treats 1 as X-ray on and any other value as off.
            get { return _ucXrayOn; }
            set { _ucXrayOn = value; }
        }
        #endregion プロパティ

        #region メソッド

        /// <summary>
        /// メソッド：BCCコードを作成する
        /// </summary>
        /// <param name="strData">比較文字列</param>
        /// <param name="iStart">コマンドの開始文字位置</param>
        /// <param name="iByte">コマンドの長さ</param>
        /// <returns>BCCコード</returns>
        private string strMakeBcc(string strData, int iStart, int iByte)
        {
            // Sums the character codes of iByte characters from iStart, writes the sum in hex with
            // a leading zero and keeps the last two digits, so the result is the sum modulo 256.
            // Example: "m1 " gives 109+49+32 = 190 = "be"; a sum of 10 gives "0a"; a sum of 300
            // (12c) gives "2c".
            int itotal = 0;
            int i;
            char c;
            for (i = iStart; i < iStart + iByte; i++)
            {
                c = Convert.ToChar(strData.Substring(i, 1));
                itotal += Convert.ToInt32(c);
            }

            string strHex;
            strHex = "0" + Convert.ToString(itotal, 16);
            strHex = strHex.Substring(strHex.Length - 2);
            return strHex.ToLower();
        }

        public int iSendCommand(string strCommand)
        {
            string strSend, strBCC;
            int lResult = 0;

            // Appends a space, computes the checksum over command plus space, and wraps the result
            // as STX + text + checksum + ETX, so "m1" becomes STX "m1 be" ETX. Returns
            // RsCommSend's result: 0 sent, 1 write failed, -1 port could not be opened.
            strSend = strCommand + " ";
            strBCC = strMakeBcc(strSend, 0, strSend.Length);
            strSend = Convert.ToChar(RSCODE_STX) + strSend + strBCC + Convert.ToChar(RSCODE_ETX);
            lResult = RsCommSend(strSend, strSend.Length);
            return lResult;
        }

        /// <summary>
        /// メソッド：RSコマンドの送受信
        /// </summary>
        /// <param name="strCommand">送信コマンド</param>
        /// <returns></returns>
        public int iSendCommandEx(string strCommand)
        {
            bool bTimeOut;
            string strData;
            int lTime;
            int lResult = 0;

            // Sending and polling share one state held in static fields. A non-empty strCommand
            // starts a new exchange and forces an immediate send; an empty one polls the pending
            // exchange. Returns 0 when nothing is pending, 1 while waiting, 2 on ACK, 3 after the
            // retries run out and 4 when a send fails; results 2 to 4 clear the pending command.
            bTimeOut = false;

            if (strCommand.Length == 0)
            {
                if (strCommandEx.Length == 0)
                {
                    return 0;
                }
            }
            else
            {
                strCommandEx = strCommand;
                lRetryCount = 0;
                bTimeOut = true;
            }

            if (!bTimeOut)
            {
                strData = mStrRsRecv;
                if (strData.Length > 0)
                {
                    if (string.Compare(strData, Convert.ToString(Convert.ToChar(RSCODE_ACK)), true) == 0)
                    {
                        strCommandEx = "";		//受信コマンドが'06'
                        return 2;                   //ACK受信
                    }
                    else
                    {
                        // Any reply other than ACK, such as NAK, is handled like a timeout and
                        // triggers a resend.
                        bTimeOut = true;
                    }
                }
            }
            if (!bTimeOut)
            {
                lTime = (int)timeGetTime();
                // If the clock reads lower than the start time, timing restarts from now instead
                // of producing a negative elapsed time.
                if (lTime < lStartTime)
                {
                    lStartTime = lTime;
                }
                if (lTime - lStartTime > RS_TIMEOUT)
                {
                    bTimeOut = true;		//TIME OUT
                }
            }
            if (bTimeOut)
            {
                // With RS_RETRYCOUNT 3, sends happen at counts 0, 1, 2 and 3; once the count is 4,
                // the next timeout returns 3.
                if (lRetryCount > RS_RETRYCOUNT)
                {
                    strCommandEx = "";          //送信コマンド初期化
                    return 3;                       //Timeout
                }
                // The reply slot is cleared before sending so that an earlier ACK cannot be taken
                // as the answer to this send.
                mStrRsRecv = "";
                lResult = iSendCommand(strCommandEx);		//RS送信
                if (lResult != 0)
                {
                    strCommandEx = "";          //送信コマンド初期化
                    return 4;                   //送信エラー
                }

                lRetryCount++;
                // Each send restarts the timeout window.
                lStartTime = timeGetTime();
            }
            return 1;
        }
        #region 2011/10/18
        /// <summary>
        /// RS送信処理
        /// </summary>
        /// <param name="main">MainWindowクラス</param>
		/// <param name="strCommand">送信コマンド</param>
        /// <param name="iErr">エラーコード</param> 
        /// <returns></returns>
        public int iSendCommandAck(MainWindow main, string strCommand, ref int iErr)
        {
            //DigicephD（突き合わせコマンド未サポート機種について調整）
            if (main.pri_clsCCD.typDigicephInf.iPS_PEcmd == 0)
            {
                // When iPS_PEcmd is 0, PS and PE are not sent; the method returns at once with
                // iErr 0.
                if (strCommand == "PS" || strCommand == "PE")
                {
                    iErr = 0;
                    return 0;
                }
            }
            // When pub_ComTimer is 0, tmStart and the buttons stay disabled during the blocking
            // wait below, and the timer is restarted afterwards.
            if (main.pub_ComTimer == 0)
            {
                main.tmStart.Enabled = false;
                main.voi_btEnabledSet(false);
            }

            // A non-empty command yields 1 (sent) or 4 (send failed); 0 comes back only for an
            // empty command with nothing pending, and then the method returns at once.
            iErr = iSendCommandEx(strCommand);//RSコマンド送信開始
            //送信失敗(内部処理エラー)
            if (iErr == 0)
                return 0;

            iErr = 0;
            int iRet;
            //応答待ち
            while (true)
            {
                // Each pass parses the port into mStrRsRecv, then lets iSendCommandEx judge the
                // reply or resend; the loop blocks the calling thread, sleeping 50 ms per pass.
                vTimRs();				//受信コマンド分析
                iRet = iSendCommandEx("");  //受信コマンドチェック
                if (iRet != 1)
                    break;	//iRetが1以外の時：ACK受信　Timeoutエラー　送信エラー
                System.Threading.Thread.Sleep(50);
            }

            // The result goes out only through iErr, and the return value is always 0. ACK gives
            // 0, a timeout 10003 and a resend failure 10004. If the first send failed, the pending
            // command was already cleared, so the first poll returns 0 and iErr becomes 10000.
            iErr = iRet + 10000;
            if (iRet == 2)
                iErr = 0;

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            if (main.pub_ComTimer == 0)
            {
                //timerのスタート
                main.tmStart.Interval = 50;
                main.tmStart.Enabled = true;  // 内容にかかわらず開始させる
            }

            return 0;
        }

        #endregion 2011/10/18
        /// <summary>
        /// 受信データをコマンドと比較用に編集する
        /// </summary>
        /// <returns>受信データ</returns>
        public string strGetRecvCmd()
        {
            // Consumes the stored reply: each call that finds mStrRsRecv non-null leaves it empty.
            if (mStrRsRecv == null)
            {
                return "";
            }

            string strRet;
            strRet = mStrRsRecv;
            mStrRsRecv = "";

            int ilen;
            ilen = strRet.Length;
            long iend;
            iend = strRet.Length - 1;

            // Strips a frame's STX and its last four characters (space, two checksum digits, ETX).
            // For example, STX "m1 be" ETX has 7 characters and becomes Substring(1, 2) = "m1".
            // Strings of 4 or fewer characters are kept whole.
            if (ilen > 4)
            {
                strRet = strRet.Substring(1, ilen - 5);
                strRet = strRet.Trim();
            }

            // A bare ACK, NAK or ENQ is not a command, so it yields an empty string.
            if (strRet == Convert.ToString(Convert.ToChar(6)))
            {
                strRet = "";
            }
            if (strRet == Convert.ToString(Convert.ToChar(21)))
            {
                strRet = "";
            }
            if (strRet == Convert.ToString(Convert.ToChar(5)))
            {
                strRet = "";
            }
            return strRet;
        }

        /// <summary>
        /// 応答監視
        /// </summary>
        /// <returns></returns>
        public void vTimRs()
        {
            string strSend;
            long lRet;
            int lStart;
            int lLen;
            string strReceive;
            string strBCC;

            try
            {
                // A new port read happens only after the previous read was fully scanned;
                // otherwise scanning resumes just after where the last call stopped. Example: in a
                // 10-character read with ACK at position 3, the scan stops at li 3 and sets bZan,
                // and the next call starts at 4 without reading.
                if (!bZan)
                {
                    g_b232Recvng = true;
                    lbyteNum = RsCommReceive(ref strData1024); //電文受信 				
                    g_b232Recvng = false;
                    if (lbyteNum < 0)
                    {
                        pub_booLanErr = true;
                    }

                    // Positions are 1-based; Substring(li - 1, 1) takes character li.
                    lStart = 1;
                }
                else
                {
                    bZan = false;
                    lStart = li + 1;
                }

                if (lbyteNum > 0)
                {
                    for (li = lStart; li <= lbyteNum; li++)
                    {
                        if (strData1024.Length < li)
                            return;

                        strReceive = strData1024.ToString();
                        strReceive = strReceive.Substring(li - 1, 1);
                        // ACK or NAK ends any frame in progress and is stored as the reply; the
                        // scan stops here and leaves the remaining characters for the next call.
                        if (strReceive == Convert.ToString(Convert.ToChar(RSCODE_ACK)))
                        {
                            bStx = false;
                            mStrRsRecv = strReceive;
                            break;
                        }
                        else if (strReceive == Convert.ToString(Convert.ToChar(RSCODE_NAK)))
                        {
                            bStx = false;
                            mStrRsRecv = strReceive;
                            break;
                        }
                        else if (strReceive == Convert.ToString(Convert.ToChar(RSCODE_ENQ)))
                        {
                            // ENQ is answered with ACK; the scan stops only if that send returns
                            // 1, and otherwise continues in the same call.
                            bStx = false;
                            mStrRsRecv = strReceive;
                            strSend = Convert.ToString(Convert.ToChar(RSCODE_ACK));
                            lRet = RsCommSend(strSend, strSend.Length);
                            if (lRet == 1)
                            {
                                break;
                            }
                        }
                        else if (strReceive == Convert.ToString(Convert.ToChar(RSCODE_STX)))
                        {
                            // STX starts a new frame, dropping any partial frame and any stored
                            // reply.
                            bStx = true;
                            mStrRsRecv = "";
                            strCommand = strReceive;
                        }
                        else if (strReceive == Convert.ToString(Convert.ToChar(RSCODE_ETX)))
                        {
                            // ETX outside a frame is ignored.
                            if (bStx == false)
                            {
                                continue;
                            }

                            bStx = false;
                            // NAK is the default answer. It is replaced by ACK only when the frame
                            // length is 5 to BUF_SIZE and the two characters before ETX match,
                            // case-insensitively, the checksum of the characters between STX and
                            // them. Example: for STX "m1 be" ETX (length 7), the checksum covers
                            // positions 1 to 3, "m1 ", giving "be".
                            strSend = Convert.ToString(Convert.ToChar(RSCODE_NAK));
                            strCommand = strCommand + strReceive;
                            lLen = strCommand.Length;
                            if (lLen > 4 && lLen <= BUF_SIZE)
                            {
                                strBCC = strMakeBcc(strCommand, 1, lLen - 4);
                                if (string.Compare(strCommand.Substring(lLen - 3, 2), strBCC, true) == 0)
                                {
                                    mStrRsRecv = strCommand;
                                    strSend = Convert.ToString(Convert.ToChar(RSCODE_ACK));
                                }
                            }
                            // The answer is sent whether or not the frame was accepted; only an
                            // accepted frame reaches mStrRsRecv.
                            RsCommSend(strSend, strSend.Length);
                            break;
                        }
                        else
                        {
                            // Characters outside a frame are dropped.
                            if (bStx == true)
                            {
                                strCommand = strCommand + strReceive;
                            }
                        }
                    }
                    // After a break, li still points at the character that stopped the scan; after
                    // a full pass it is lbyteNum + 1, so bZan is set only when characters remain.
                    if (li < lbyteNum)
                    {
                        bZan = true;
                    }
                }
            }
            catch (Exception err)
            {
                AdrException.Process(err);
            }
        }

        public int RsOpen()
        {
            try
            {
                // Opens Port1 only if it is closed. Returns 0 when the port is open or was opened,
                // and -1 on failure. InitComm must have created Port1 first; otherwise the outer
                // catch reports the exception and returns -1.
                if (Port1.IsOpen == false)		//ポートが閉じている場合のみオープンする
                {
                    try
                    {
                        Port1.Open();
                    }
                    catch (InvalidOperationException InvalidOperationEx)
                    {
                        // An InvalidOperationException from Open is shown in a small message box
                        // and reported as -1.
                        AdrMessageBox.ShowSmall(InvalidOperationEx.Message, "", AdrMessageBox.EnBtnFlag.Small_OK);
                        return -1;
                    }
                }
                return 0;
            }
            catch (Exception err)
            {
                AdrException.Process(err);
                return -1;
            }
        }

        /// <summary>
        /// RS送信
        /// </summary>
        /// <param name="strSend"></param>
        /// <param name="nLen"></param>
        /// <returns></returns>
        private int RsCommSend(string strSend, int nLen)
        {
            try
            {
                // Opens the port on demand before each write. Returns 0 on success, 1 when the
                // write fails and -1 when the port cannot be opened.
                int lret = RsOpen();
                if (lret == 0)
                {
                    lret = Ether232Send(strSend);
                }
                return lret;
            }
            catch (Exception err)
            {
                AdrException.Process(err);
                return -1;
            }
        }
        #endregion メソッド

        /// <summary>
        /// CCD側COMポートの設定を行なう
        /// </summary>
        /// <param name="main">MainWindowクラス</param>
        public void InitComm(MainWindow main)
        {
            // Replaces the shared Port1 with a closed port named "COM" plus the configured number,
            // at 9600 baud with 8 data bits, no parity and one stop bit; RsOpen opens it on the
            // first send.
            Port1 = new SerialPort("COM" + main.pri_clsCCD.typDigicephInf.g_strCOMPortNum, 9600, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One);
            //timeoutの設定
            Port1.ReadTimeout = 100;//receive時のtimeout値
        }

        /// <summary>
        /// RS232送信
        /// </summary>
        /// <param name="strSend">送信データ</param>
        /// <returns>
        /// 送信成功:0/送信失敗:1
        /// </returns>
        private int Ether232Send(string strSend)
        {
            try
            {
                // SerialPort.Write(string) encodes with the port's Encoding, which InitComm leaves
                // at the default ASCII.
                Port1.Write(strSend);
                long lLen;
                lLen = strSend.Length;
            }
            catch (Exception)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Shared byte buffer for one port read of up to BUF_SIZE bytes.
        /// </summary>
        static private byte[] buf = new byte[BUF_SIZE];

        private int RsCommReceive(ref string strData1024)
        {
            try
            {
                int l = 0;
                // A closed port yields 0 characters, so vTimRs has nothing to scan.
                if (Port1.IsOpen == false)
                {
                    return l;
                }
                try
                {
                    // Read returns as soon as some bytes arrive, up to 1024, so a frame may span
                    // several reads; vTimRs reassembles it through bStx and strCommand.
                    l = Port1.Read(buf, 0, BUF_SIZE);
                    // Bytes are decoded with code page 0, the system default code page; the count
                    // returned is the number of decoded characters, which vTimRs uses as lbyteNum.
                    strData1024 = System.Text.Encoding.GetEncoding(0).GetString(buf, 0, l);
                    l = strData1024.Length;
                }
                catch (System.TimeoutException)    //Timeout失敗（受信データ無し）
                {
                    return l;
                }
                return l;
            }
            catch (Exception err)
            {
                AdrException.Process(err);
                // Any other failure sets the text to "END" but returns 0, so vTimRs scans nothing.
                strData1024 = "END";
                return 0;
            }
        }

        private long cmd2num(string strCmd)
        {
            //分野は単独コマンドを残す
            if (strCmd.Substring(2) == "pp") { strCmd = "pp"; }

            // Returned numbers follow UnitCmd. Unknown strings give 0, which no UnitCmd member
            // uses.
            if (strCmd == "c1") { return 1; }
            if (strCmd == "s1") { return 2; }
            if (strCmd == "t1") { return 3; }
            if (strCmd == "t0") { return 4; }
            if (strCmd == "m1") { return 5; }
            if (strCmd == "m0") { return 6; }
            if (strCmd == "m9") { return 7; }
            if (strCmd == "r1") { return 8; }
            if (strCmd == "r0") { return 9; }

            if (strCmd == "P1_C") { return 10; }
            if (strCmd == "P1_A") { return 11; }
            if (strCmd == "P1_V") { return 12; }
            if (strCmd == "P2_C") { return 13; }
            if (strCmd == "P2_A") { return 14; }
            if (strCmd == "P2_V") { return 15; }
            if (strCmd == "T2") { return 16; }
            if (strCmd == "T4") { return 17; }
            if (strCmd == "MS") { return 18; }

            // The comparisons are exact, so checking CE_F_1 and CE_F_2 before CE_F does not change
            // any result.
            if (strCmd == "CE_F_1") { return 20; }
            if (strCmd == "CE_F_2") { return 21; }
            if (strCmd == "CE_F") { return 19; }
            if (strCmd == "CE_S_1") { return 22; }
            if (strCmd == "CE_S_2") { return 23; }

            if (strCmd == "CS_L") { return 24; }
            if (strCmd == "CS_R") { return 25; }

            if (strCmd == "TL_1") { return 26; }
            if (strCmd == "TL_3") { return 27; }
            if (strCmd == "TR_1") { return 28; }
            if (strCmd == "TR_3") { return 29; }
            if (strCmd == "TS_1") { return 30; }

            if (strCmd == "d0") { return 31; }
            if (strCmd == "h1") { return 32; }
            if (strCmd == "h0") { return 33; }
            if (strCmd == "p1") { return 34; }
            if (strCmd == "p0") { return 35; }
            if (strCmd == "cp2") { return 36; }
            if (strCmd == "cp1") { return 37; }
            if (strCmd == "cp0") { return 38; }
            if (strCmd == "ap1") { return 39; }
            if (strCmd == "ap0") { return 40; }
            if (strCmd == "sp1") { return 41; }
            if (strCmd == "sp0") { return 42; }
            if (strCmd == "pp") { return 43; }

            // Both "f1" and "T1" give 44, the UnitCmd value of T1.
            if (strCmd == "f1") { return 44; }
            if (strCmd == "x0") { return 45; }

            if (strCmd == "TM1") { return 46; }
            if (strCmd == "TM0") { return 47; }
            if (strCmd == "TML") { return 48; }
            if (strCmd == "TMR") { return 49; }

            if (strCmd == "TX1") { return 50; }
            // The F commands are matched with a space, as "F 0" and "F 1", unlike the UnitCmd
            // names F0 and F1.
            if (strCmd == "F 0") { return 51; }
            if (strCmd == "F 1") { return 52; }

            if (strCmd == "T1") { return 44; }//T1はデフォルトに用いる

            return 0;

        }

        /// <summary>
        /// 受信データ初期化
        /// </summary>
        /// <param name="ObjMain">MainWindowクラス</param>
        /// <returns>
        /// 0:処理成功
        /// </returns>
        public int iSetDeviceInit(MainWindow ObjMain)
        {
            int iReturn = 0;

            // Only the shared read text is cleared; the result is always 0.
            strData1024 = "";
            return iReturn;
        }

        /// <summary>
        /// デバイス設定読み込み
        /// </summary>
        /// <param name="iMode">撮影モード</param>
        /// <param name="iPanoMode">モード</param>
        /// <param name="ObjMain">MainWindowクラス</param>
        /// <returns>
        /// -1:エラー
        /// 0:処理成功
        /// </returns>
        public int iSetDeviceInit(int iMode, int iPanoMode, MainWindow ObjMain)
        {
            //Iniファイルのパス取得
            //※：パス取りはdllアプリで使用しているので編集しないこと。(UNC対応済み)
            string strResourcePath = "";
            int iReturn = -1;
            // Modes 0 to 2 take the panoramic frame counts: iPanoMode 0 selects the first set, and
            // any other value selects the set whose names end in s. Modes 3 and 4 share the TMJ
            // count, 10 to 13 share TOMO, and any other mode falls back to the PanA count.
            if (iMode == 0 || iMode == 1 || iMode == 2)
            {
                if (iPanoMode == 0)
                {
                    if (iMode == 0)
                        iMaxFrame = ObjMain.pri_clsCCD.g_iMaxFramePanC;
                    else if (iMode == 1)
                        iMaxFrame = ObjMain.pri_clsCCD.g_iMaxFramePanA;
                    else if (iMode == 2)
                        iMaxFrame = ObjMain.pri_clsCCD.g_iMaxFramePanO;
                }
                else
                {
                    if (iMode == 0)
                        iMaxFrame = ObjMain.pri_clsCCD.g_iMaxFramePanCs;
                    else if (iMode == 1)
                        iMaxFrame = ObjMain.pri_clsCCD.g_iMaxFramePanAs;
                    else if (iMode == 2)
                        iMaxFrame = ObjMain.pri_clsCCD.g_iMaxFramePanOs;
                }
            }
            else if (iMode == 3)
                iMaxFrame = ObjMain.pri_clsCCD.g_iMaxFrameTMJ;
            else if (iMode == 4)
                iMaxFrame = ObjMain.pri_clsCCD.g_iMaxFrameTMJ;
            else if (iMode == 5)
                iMaxFrame = ObjMain.pri_clsCCD.g_iMaxFrameMS;//CMOS-MS
            else if (iMode == 6)                            //頭部LA
                iMaxFrame = ObjMain.pri_clsCCD.g_iMaxFrameCEPH_LA;
            else if (iMode == 7)
                iMaxFrame = ObjMain.pri_clsCCD.g_iMaxFrameCEPH_LAs;   //頭部LAs
            else if (iMode == 8)                            //頭部PA
                iMaxFrame = ObjMain.pri_clsCCD.g_iMaxFrameCEPH_PA;
            else if (iMode == 9)                            //頭部OC
                iMaxFrame = ObjMain.pri_clsCCD.g_iMaxFrameCEPH_OC;
            else if (iMode == 10 || iMode == 11 || iMode == 12 || iMode == 13)                            //TOMO
                iMaxFrame = ObjMain.pri_clsCCD.g_iMaxFrameTOMO;
            else
                iMaxFrame = ObjMain.pri_clsCCD.g_iMaxFramePanA;

            //Iniファイルのパス取得
            string strPath = System.IO.Path.GetDirectoryName(System.Windows.Application.ResourceAssembly.Location);
            // Builds the ini path into strResourcePath through pri_clsFile.
            pri_clsFile.bBuildPath(strPath, "NEO_CEPH_C.ini", ref strResourcePath);

            // The group passed with iMaxFrame is 1 for modes 0 to 2 and 5, 2 for 3 and 4, 3 for 6
            // and 7, 4 for 8, 5 for 9 and 6 for 10. Modes 11 to 13 and any other value load
            // nothing, so iReturn stays -1 even though iMaxFrame was set.
            if (iMode == 0 || iMode == 1 || iMode == 2 || iMode == 5)
            {
                iReturn = NeoPleoraSDK.iLoadXml(iMaxFrame, 1);
            }
            else if (iMode == 3 || iMode == 4)
            {
                iReturn = NeoPleoraSDK.iLoadXml(iMaxFrame, 2);
            }
            else if (iMode == 6 || iMode == 7)
            {
                iReturn = NeoPleoraSDK.iLoadXml(iMaxFrame, 3);
            }
            else if (iMode == 8)
            {
                iReturn = NeoPleoraSDK.iLoadXml(iMaxFrame, 4);
            }
            else if (iMode == 9)
            {
                iReturn = NeoPleoraSDK.iLoadXml(iMaxFrame, 5);
            }
            else if (iMode == 10)//IRIS
            {
                iReturn = NeoPleoraSDK.iLoadXml(iMaxFrame, 6);
            }

            return iReturn;
        }

        /// <summary>
        /// Reports 1 in pucPictStatus when ucXrayOn is exactly 1 and 0 otherwise; the return value
        /// is always 0.
        /// </summary>
        public int NeoCeph_CheckPictStatus_Cmos(ref Byte pucPictStatus)
        {
            if (_ucXrayOn == 1)
            {
                pucPictStatus = 1;
            }
            else
            {
                pucPictStatus = 0;
            }
            return 0;
        }

        /// <summary>
        /// ファイル追加
        /// </summary>
        cls_Filectr pri_clsFile = new cls_Filectr();

        /// <summary>
        /// Without a CharSet, the file name is marshalled as an ANSI string, and the short array is
        /// passed to native code as a pointer to its elements.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CsCalc.dll", EntryPoint = "WriteBinShort")]
        public static extern int WriteBinShort(string sFileName, short[] shDat, int size);
        [System.Runtime.InteropServices.DllImport("CsCalc.dll", EntryPoint = "ReadBinShort")]
        public static extern int ReadBinShort(string sFileName, short[] shDat, int size);

        /// <summary>
        /// Declared without a CharSet, so both file names are marshalled as ANSI strings.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("NeoCeph.dll", EntryPoint = "NeoCeph_SaveBitmap3")]
        public static extern int NeoCeph_SaveBitmap3(string pCsrcFileName,
                                                int lImgWidth,
                                                int lImgHeight,
                                                int lRadius,
                                                int lScope,
                                                Double dGamma,
                                                Double dBrightness,
                                                Double dContrast,
                                                string pCdstFileName);
    }
}
