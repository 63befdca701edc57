/*
 * Dispatches the text commands that arrive from the device library and handles the window's mode
 * and option radio buttons. i_RcvFunc takes one received command and picks a branch by its first
 * letter or its full text. It updates shared fields such as pri_iSenceStat, pri_iRcvXonFlag,
 * pri_booExpEndFlag and pub_lPlace, sets the status through vSetStat and sends follow-up commands
 * with iSendCommandAck. It returns 0 when receiving should end and 1 to continue. Several branches
 * call rbnMode_Click with a radio button as sender, so a sensor reported by the device switches
 * the selected mode the same way a click does. The remaining handlers store the chosen speed,
 * bitewing, tomo count and tomo side in typDigicephInf, write them with i_IniWriteDigiceph and
 * call rbnChange; command-line argument 1 equal to "2" skips the device exchange in mode selection
 * and in the sensor prompt.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Resources;
using System.Threading;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Interop;

namespace LanvoTor
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// NeoCephBDLLコールバック
        /// </summary>
        /// <param name="strRcvCmd">指令</param>
        /// <returns>0:終わり 1:続行</returns>
        private int i_RcvFunc(ref string strRcvCmd)//'05/10/18 modified for ver2.0.0.0
        {
            // Starts at 1 (continue); branches that end the window set or return 0 instead.
            int iretn = 1;

            // Written to both pri_iRcvXonFlag and ucXrayOn when "X1" arrives, so the two X-ray
            // flags hold the same value.
            const int const_iRcvXonFlag = 1;

            string strComm = "";
            int iEr = 0;
            string strW = "";

            pri_strRcvCommand = strRcvCmd;

            // m_bCM is set by rbnMode_Click when it switches between a pano-sensor and a
            // ceph-sensor mode; the first non-empty command received after that clears it.
            if (m_bCM == true)
            {
                if (pri_strRcvCommand.Length > 0)
                {
                    m_bCM = false;
                }
            }

            pri_strRcvCommand = strRcvCmd;

            // Only the first character is tested for "e" and "T", so any command starting with
            // either letter goes to these two branches before any full-string comparison.
            if (string.Compare(strRcvCmd.Substring(0, 1), "e") == 0)//e
            {
                SetRunningMode(RunningMode.Normal);

                // The text after the letter is parsed as the error number, e.g. "e12" gives 12;
                // non-numeric text makes Convert.ToInt32 throw.
                var strErrCode = strRcvCmd.Substring(1);
                pri_iErrNo = Convert.ToInt32(strErrCode);
                // Running mode is already back to Normal and the error number stored when status 9
                // is set; image acquisition is then stopped.
                vSetStat(9);
                NeoPleoraSDK.iStopAcq();
            }
            else if (string.Compare(strRcvCmd.Substring(0, 1), "T") == 0)//T
            {
                // "T" carries a cooling time: "T0" gives 0 and status 0, while "T30" gives 30 and
                // status 21.
                pri_iCoolingTime = Convert.ToInt32(strRcvCmd.Substring(1));

                if (pri_iCoolingTime == 0)
                {
                    vSetStat(0);
                }
                else
                {
                    vSetStat(21);
                }
            }

            //20160218 パノラマ・セファロセンサー判定 >>>
            // SENCE COMMUNICATION ERROR
            else if (string.Compare(strRcvCmd, "s0") == 0)//SENCE COMMUNICATION ERROR
            {
                // "s0" shows the communication message, closes the window and returns 0 so no
                // further commands are handled.
                AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : s0", "", AdrMessageBox.EnBtnFlag.Btn_Close);
                iretn = 0;
                Close();
                return 0;
            }
            //SENCE TYPE ERROR or Pano or Ceph
            else if (string.Compare(strRcvCmd, "s3") == 0 || string.Compare(strRcvCmd, "s2") == 0 || string.Compare(strRcvCmd, "s1") == 0)
            {
                // The digit after "s" becomes pri_iSenceStat: "s1" gives 1, "s2" gives 2, "s3"
                // gives 3.
                pri_iSenceStat = System.Convert.ToInt32(strRcvCmd.Substring(1, 1));
                // Captured before the checks below can overwrite iDefMode, so the tomo test uses
                // the default mode in effect when the reply arrived.
                int iMode = pri_clsCCD.typDigicephInf.iDefMode;

                // The mismatch prompt runs only while bSenceChk is false and not in argument "2"
                // mode. When sensor 2 arrives with a pano-sensor default mode, or sensor 1 with a
                // ceph-sensor default mode, Cancel reinitialises sensor communication and keeps
                // the window, and OK closes it; both return 0.
                if (Environment.GetCommandLineArgs()[1] != "2"
                    && !bSenceChk)
                {
                    if (pri_iSenceStat == 2 && IsPanoSensor(pri_clsCCD.typDigicephInf.iDefMode))
                    {
                        if (AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.MiddlePan1), "", AdrMessageBox.EnBtnFlag.OKCancel, AdrMessageBox.EnResult.Res_Cancel) == AdrMessageBox.EnResult.Res_Cancel)
                        {
                            i_SenceCommInit();
                            return 0;
                        }
                        else
                        {
                            Close();
                            return 0;
                        }
                    }
                    else if (pri_iSenceStat == 1 && IsCephSensor(pri_clsCCD.typDigicephInf.iDefMode))
                    {
                        if (AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.MiddlePan2), "", AdrMessageBox.EnBtnFlag.OKCancel, AdrMessageBox.EnResult.Res_Cancel) == AdrMessageBox.EnResult.Res_Cancel)
                        {
                            i_SenceCommInit();
                            return 0;
                        }
                        else
                        {
                            Close();
                            return 0;
                        }
                    }
                    else if (boo_OrderTomoMode == false || boo_TomoCephMoveChk == true) //20160718 Tomoオーダー時はCeph用センサーでのチェックしない
                    {
                        // Setting bSenceChk makes later "s" replies skip the prompt; this does not
                        // happen while a tomo order is pending and its ceph move has not been
                        // checked.
                        bSenceChk = true;
                    }
                }

                // In tomo mode an "s2" or "s3" reply stops the start timer, sends "TM0", switches
                // the default mode to Mode_Yuko and returns 1 without running the PS/c1 sequence
                // below; a failed "TM0" closes the window.
                if (IsTomo(iMode))
                {
                    if (string.Compare(strRcvCmd, "s2") == 0 || string.Compare(strRcvCmd, "s3") == 0)
                    {
                        tmStart.Enabled = false;
                        pri_clsCCDdll.iSendCommandAck(this, "TM0", ref iEr);
                        if (iEr != 0)
                        {
                            AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : TM0", "", AdrMessageBox.EnBtnFlag.Btn_Close);
                            iretn = 0;
                            Close();
                            return 0;
                        }

                        pri_clsCCD.typDigicephInf.iDefMode = (int)pd_mode.Mode_Yuko;

                        return iretn;
                    }
                }


                // Outside tomo, the default mode follows the reported sensor: 2 with a pano-sensor
                // mode becomes Mode_Yuko, and 1 with a ceph-sensor mode becomes Mode_Adault. The
                // second test reads iDefMode after the first may have changed it.
                if (pri_iSenceStat == 2 && IsPanoSensor(pri_clsCCD.typDigicephInf.iDefMode))
                {
                    pri_clsCCD.typDigicephInf.iDefMode = (int)pd_mode.Mode_Yuko;
                }

                if (pri_iSenceStat == 1 && IsCephSensor(pri_clsCCD.typDigicephInf.iDefMode))
                {
                    pri_clsCCD.typDigicephInf.iDefMode = (int)pd_mode.Mode_Adault;
                }

                pri_clsCCD.m_iLoadFpgaFileFlg = 1;

                //20160614 上下段判定変更 >>>
                vSetStat(1);//ｺﾏﾝﾄﾞ送信前に状態遷移
                // "c1" is sent only when "PS" succeeded; a failure of either stops the timer,
                // shows and logs the message, closes the wait form and the window, and returns 0.
                pri_clsCCDdll.iSendCommandAck(this, "PS", ref iEr);
                if (iEr == 0)
                {
                    pri_clsCCDdll.iSendCommandAck(this, "c1", ref iEr);
                }
                if (iEr != 0)//"SENCE不良 終了"
                {
                    tmStart.Enabled = false;
                    AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : PS/c1", "", AdrMessageBox.EnBtnFlag.Btn_Close);
                    AdrCommon.LogOutput(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : PS/c1", "Ceph_C_Err");
                    Wait.CloseWaitForm();
                    Close();
                    return 0;
                }
                //<<< 20160614 上下段判定変更

            }

            //20160218 パノラマ・セファロセンサー判定 <<<

            //X-rayスイッチから Xｵﾌﾝ
            else if (string.Compare(strRcvCmd, "r0") == 0)
            {
                // "r0" clears both X-ray flags whatever the status; the status change below is
                // guarded.
                pri_clsCCDdll.ucXrayOn = 0;
                pri_iRcvXonFlag = 0;

                //20160714 パル積待機中での撮影終了時は状態遷移しない >>
                if ((pri_clsCCD.pub_lStat == 11 && pri_booExpEndFlag == false) || (pri_clsCCD.pub_lStat < 11 || pri_clsCCD.pub_lStat > 14))
                {
                    //<< パル積待機中での撮影終了時は状態遷移しない

                    pri_IsPointZero = false;
                    SetRunningMode(RunningMode.Normal);
                    // Status 9 moves to 100 and 16 moves to 17; any other status resets pub_lPlace
                    // to 0, sets status 0 and then corrects the mode for the sensor.
                    if (pri_clsCCD.pub_lStat == 9)
                    {
                        vSetStat(100);
                    }
                    //20180204 撮影ボタン押下後に感度チェンジNGの対応 >>>
                    else if (pri_clsCCD.pub_lStat == 16)
                    {
                        vSetStat(17);
                    }
                    //<<< 20180204 撮影ボタン押下後に感度チェンジNGの対応
                    else
                    {
                        pri_clsCCD.pub_lPlace = 0; //20160626 撮影完了時に初めから表示しない
                        vSetStat(0);

                        // パノラマ・セファロセンサー判定後の撮影モード設定
                        if (pri_iSenceStat == 2 && IsPanoSensor(pri_clsCCD.pri_iSelectMode))
                        {
                            bSenceChk = true;
                            rbnMode_Click(rbnCephYoko, new RoutedEventArgs());
                        }
                        else if (pri_iSenceStat == 1 && IsCephSensor(pri_clsCCD.pri_iSelectMode))
                        {
                            bSenceChk = true;
                            rbnMode_Click(rbnAdault, new RoutedEventArgs());
                        }
                    }
                }
            }
            //モード変更が失敗
            else if (string.Compare(strRcvCmd, "m0") == 0)
            {
                // "m0" resets status and running mode and makes the same sensor-based mode
                // correction as "r0", with no status guard.
                vSetStat(0);
                SetRunningMode(RunningMode.Normal);

                // パノラマ・セファロセンサー判定後の撮影モード設定
                if (pri_iSenceStat == 2 && IsPanoSensor(pri_clsCCD.pri_iSelectMode))
                {
                    bSenceChk = true;
                    rbnMode_Click(rbnCephYoko, new RoutedEventArgs());
                }
                else if (pri_iSenceStat == 1 && IsCephSensor(pri_clsCCD.pri_iSelectMode))
                {
                    bSenceChk = true;
                    rbnMode_Click(rbnAdault, new RoutedEventArgs());
                }
            }
            else if (string.Compare(strRcvCmd, "r1") == 0 || string.Compare(strRcvCmd, "m1") == 0 || string.Compare(strRcvCmd, "h0") == 0 || string.Compare(strRcvCmd, "h1") == 0 || string.Compare(strRcvCmd, "p1") == 0)
            {
                //20160714 パル積待機中での撮影終了時は状態遷移しない >>
                if ((pri_clsCCD.pub_lStat == 11 && pri_booExpEndFlag == false) || (pri_clsCCD.pub_lStat < 11 || pri_clsCCD.pub_lStat > 14))
                {
                    //<< パル積待機中での撮影終了時は状態遷移しない

                    // 撮影中に戻るボタンのみ有効
                    if (lblMessage.Content == RES_STR_MES_6)
                    {
                        return 1;
                    }

                    // Each command sets pub_lPlace: "r1" to 1, "m1" to 2, "h1" to 3, "p1" to 4.
                    // "h0" matches no case and only reaches the tail that sets status 0.
                    switch (strRcvCmd)
                    {
                        case "r1":
                            pri_IsPointZero = true;

                            //20160717 Tomo時はセファロ確認画面出さない>>
                            if (boo_OrderTomoMode == true && boo_TomoCephMoveChk == false)
                            {
                                voi_TomoOrderModeFunc();
                                boo_TomoCephMoveChk = true;
                                booSensChging = true;       //法線画像送信ﾌﾗｸﾞ

                            }//<<Tomo時はセファロ確認画面出さない
                            else if (pri_iSenceStat == 2) //20160618 ボタン位置変更
                            {
                                pri_clsCCD.pub_lPlace = 1;
                                booSubCall = true;
                                bSenceChk = true;
                                if (IsCephSensor(pri_clsCCD.pri_iSelectMode))
                                {
                                    pri_clsCCD.pub_lPlace = 0; //20160626 撮影完了時に初めから表示しない
                                    vSetStat(0);
                                }
                                else
                                {
                                    rbnMode_Click(rbnCephYoko, new RoutedEventArgs());
                                }
                            }
                            else if (IsCephSensor(pri_clsCCD.pri_iSelectMode))
                            {
                                //20160908 デジタルセファロに切り替え中
                                bSenceChk = true;
                                // pub_lPlace is set to 1 only after the click, so the pub_lPlace
                                // checks inside rbnMode_Click still see the previous place.
                                rbnMode_Click(rbnAdault, new RoutedEventArgs());
                                pri_clsCCD.pub_lPlace = 1;
                            }
                            else
                            {
                                pri_clsCCD.pub_lPlace = 1;
                            }
                            break;
                        case "m1":
                            // Mirrors "r1" for sensors 1 and 3: a pano-sensor mode already
                            // selected just sets status 0, otherwise rbnAdault is clicked with
                            // pub_lPlace at 2.
                            if (pri_iSenceStat == 1 || pri_iSenceStat == 3) //20160618 ボタン位置変更
                            {
                                pri_clsCCD.pub_lPlace = 2;
                                booSubCall = true;
                                bSenceChk = true;
                                if (IsPanoSensor(pri_clsCCD.pri_iSelectMode))
                                {
                                    vSetStat(0);
                                }
                                else
                                {
                                    rbnMode_Click(rbnAdault, new RoutedEventArgs());
                                }
                            }
                            else if (IsPanoSensor(pri_clsCCD.pri_iSelectMode))
                            {
                                //20160908 デジタルパノに切り替え中
                                bSenceChk = true;
                                // As in "r1", pub_lPlace is set after the click so rbnMode_Click
                                // sees the old place.
                                rbnMode_Click(rbnCephYoko, new RoutedEventArgs());
                                pri_clsCCD.pub_lPlace = 2;
                            }
                            else //20160929 Panoモード終了時XrayOFF
                            {
                                // Clears both X-ray flags when "m1" arrives with neither sensor
                                // case nor a pano-sensor mode.
                                pri_clsCCDdll.ucXrayOn = 0;
                                pri_iRcvXonFlag = 0;
                                pri_clsCCD.pub_lPlace = 2;//20160608 正面ボタン押下後にパノ感度変更したらセファロのまま表示される
                            }
                            break;
                        case "h1":
                            pri_clsCCD.pub_lPlace = 3;
                            break;
                        case "p1":
                            pri_clsCCD.pub_lPlace = 4;
                            break;
                    }

                    // booSensChging is consumed once: when true it is cleared and neither "T1" nor
                    // any status change happens; otherwise "h0", "h1" and "p1" set status 0.
                    if (booSensChging == true)      //センサーが変わったので処理しない
                    {
                        booSensChging = false;
                    }
                    else if (strRcvCmd == "r1" || strRcvCmd == "m1")
                    {
                        // "r1" and "m1" set cooling time to -1 and send "T1". Status 21 is set
                        // before the error check, so it is in place even if the send failed and
                        // the window closes.
                        pri_iCoolingTime = (-1);

                        // ﾎﾟｲﾝﾀｰ０取得時
                        strW = "T1";
                        pri_clsCCDdll.iSendCommandAck(this, strW, ref iEr);

                        vSetStat(21);

                        if (iEr != 0)
                        {
                            AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : " + strW, "", AdrMessageBox.EnBtnFlag.Btn_Close);
                            Close();
                            return 0;
                        }
                    }
                    else
                    {
                        // ﾎﾟｲﾝﾀｰ位置復帰時
                        vSetStat(0);
                    }
                }
            }
            else if (string.Compare(strRcvCmd, "r2") == 0)//r2
            {
                //20160714 パル積待機中での撮影終了時は状態遷移しない
                //セファロ画像撮影では状態遷移しない
                if ((pri_clsCCD.pub_lStat == 11 && pri_booExpEndFlag == false
                    || pri_clsCCD.pub_lStat < 11
                    || pri_clsCCD.pub_lStat > 14)
                    && IsCephSensor(pri_clsCCD.pri_iSelectMode) == false)
                {
                    vSetStat(3);
                    SetRunningMode(RunningMode.Normal);
                }
            }else if (string.Compare(strRcvCmd, "m2") == 0)//m2
            {
                // "m2" sets status 4 and Normal mode with no guard.
                vSetStat(4);
                SetRunningMode(RunningMode.Normal);
            }
            else if (string.Compare(strRcvCmd, "PS") == 0) // SENCE ﾁｪｯｸ
            {
                // A received "PS" is sent back as a command; a failure stops the timer and closes
                // the window.
                pri_clsCCDdll.iSendCommandAck(this, "PS", ref iEr);
                if (iEr != 0)//SENCE不良 終了
                {
                    tmStart.Enabled = false;
                    AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : PS", "", AdrMessageBox.EnBtnFlag.Btn_Close);
                    Close();
                    return 0;
                }
            }
            else if (string.Compare(strRcvCmd, "I 2") == 0)// I2
            {
                // These two commands contain a space ("I 2", "I 9") and must match exactly.
                vSetStat(0);
                SetRunningMode(RunningMode.Normal);
            }else if (string.Compare(strRcvCmd, "I 9") == 0)//I9
            {
                // "I 9" resets status and running mode, then runs "PS" and, only if it succeeded,
                // "c1"; either failure closes the window.
                vSetStat(0);
                SetRunningMode(RunningMode.Normal);

                //SELｸﾘｯｸでｾﾝｻｰ上下段判定。ｾﾝｻｰ無しを接続すると非常に長い時間が掛かる為、端折る。
                pri_clsCCDdll.iSendCommandAck(this, "PS", ref iEr);
                if (iEr == 0)
                {
                    pri_clsCCDdll.iSendCommandAck(this, "c1", ref iEr);
                }
                //20160709 ｾﾝｻｰ上下段判定変更に伴う追加
                if (iEr != 0)//SENCE不良 終了
                {
                    tmStart.Enabled = false;
                    AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : PS/c1", "", AdrMessageBox.EnBtnFlag.Btn_Close);
                    Close();
                    return 0;
                }
            }else if (string.Compare(strRcvCmd, "d1") == 0)//CPC ｵｰﾌ
            {
                // "d1" clears pri_booExpEndFlag, which reopens the status-11 guard above;
                // acquisition restarts unless the status is 3.
                pri_booExpEndFlag = false;
                
                if (pri_clsCCD.pub_lStat != 3)
                {
                    NeoPleoraSDK.iStartAcq(); //20170313 Cephositary Duo対応
                }
                // Status 15 moves to 16; status 3 sets pub_lPlace to 1 and status 0. Any other
                // status checks the picture, sets status 10, starts the beep on its own thread so
                // this callback keeps going, and clears only pri_iRcvXonFlag.
                if (pri_clsCCD.pub_lStat == 15)//20160620 右セファロ⇒法線不具合対応
                {
                    vSetStat(16);
                }
                else if (pri_clsCCD.pub_lStat == 3)
                {
                    pri_clsCCD.pub_lPlace = 1;//トモ確認画面
                    vSetStat(0);
                }
                else
                {
                    iCheckPictStatus(true);
                    vSetStat(10);
                    Thread thread = new Thread(
                    new ThreadStart(pri_clsCCD.voi_StartBeep));
                    thread.Start();

                    pri_iRcvXonFlag = 0;
                }
            }
            else if (string.Compare(strRcvCmd, "S1") == 0)//CPC TAKING PICTURE FINISH Normalに戻す
            {
                SetRunningMode(RunningMode.Normal);
            }
            else if (string.Compare(strRcvCmd, "E1") == 0)//CPC BEEP END
            {
                // Once "E1" sets pri_booExpEndFlag, status 11 no longer passes the guards of "r0",
                // "r1", "m1", "h0", "h1", "p1" and "r2".
                pri_booExpEndFlag = true;
                vStatDisp();
            }
            else if (string.Compare(strRcvCmd, "X0") == 0)//Ｘオフ ExposingｵﾌﾟｼﾎﾝOFF {
            {
                pri_clsCCDdll.ucXrayOn = 0;
                pri_iRcvXonFlag = 0;
            }
            else if (string.Compare(strRcvCmd, "X1") == 0)//Ｘオン
            {
                // "X1" switches to TakingPicture and sets both X-ray flags to 1. In calibration
                // mode it also stores the time one second ahead and sets flgCalibMode.
                SetRunningMode(RunningMode.TakingPicture);
                pri_iRcvXonFlag = const_iRcvXonFlag;
                pri_clsCCDdll.ucXrayOn = const_iRcvXonFlag;
                if (pri_booCalibModeFlag) //20181213 KAISELAⅡ キャリブレーションモード実装
                {
                    oldTime_Calib = System.DateTime.Now.AddSeconds(1);
                    flgCalibMode = true;
                }

            }
            //電圧変更失敗
            else if (string.Compare(strRcvCmd, "d0") == 0)
            {
                // Keeps the status from before this branch's vSetStat calls; the half-time check
                // below compares it with 11.
                long lPrevStat = pri_clsCCD.pub_lStat;

                pri_clsCCDdll.ucXrayOn = 0;
                pri_iRcvXonFlag = 0;
                strComm = "d0";
                vSetStat(8);
                SetRunningMode(RunningMode.Normal);

                // "d0" is sent back, then the current pub_lStat is applied again through vSetStat;
                // a failed send closes the window and returns 0.
                pri_clsCCDdll.iSendCommandAck(this, strComm, ref iEr);
                vSetStat(pri_clsCCD.pub_lStat);

                if (iEr != 0)
                {
                    AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : " + strComm, "", AdrMessageBox.EnBtnFlag.Btn_Close);
                    iretn = 0;
                    Close();
                    return iretn;
                }

                //撮影時間の半分経したら
                if ((pri_clsCCD.g_iRealPictTime > 0 && IsPano(pri_clsCCD.typDigicephInf.iDefMode))
                    || (pri_clsCCD.g_iRealPictTime >= 8 && IsTomo(pri_clsCCD.typDigicephInf.iDefMode)))
                {
                    //20160714 パル積待機中での撮影終了時は状態遷移しない
                    if (lPrevStat == 11)
                    {
                        // Only a previous status of 11 takes this path; acquisition and the start
                        // timer stop before the low-density message.
                        NeoPleoraSDK.iStopAcq();

                        tmStart.Enabled = false;
                        //濃度不足
                        if (AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.PanoramicMessage12), "", AdrMessageBox.EnBtnFlag.Btn_Ok) == AdrMessageBox.EnResult.Res_Ok)
                        {
                            vSetStat(12);

                            // Tomoの画像数 1枚目
                            if (IsTomo(pri_clsCCD.pri_iSelectMode) && pri_clsCCD.g_iRealPictTime >= 16) //20170627 ドキュメント統一 
                            {
                                g_iExpNum = pri_clsCCDdll.iMaxFrame * 2;
                                pri_clsCCD.g_iCnt = 2;

                            }
                            else if (IsTomo(pri_clsCCD.pri_iSelectMode) && pri_clsCCD.g_iRealPictTime >= 8)
                            {
                                g_iExpNum = pri_clsCCDdll.iMaxFrame;
                                pri_clsCCD.g_iCnt = 1;
                            }

                            if (IsTomo(pri_clsCCD.pri_iSelectMode))
                            {
                                //画像保存
                                SaveProc();
                            }

                            // Blocks the calling thread until ImageSaveThreadClass.bThreadEndFlg
                            // is true, setting RES_STR_MES_6 on each pass.
                            while (true)//トモフィックス 保存終了まで待機
                            {
                                // フォームを操作して処理が終了したら、メッセージを描画する
                                if (ImageSaveThreadClass.bThreadEndFlg == true)
                                {
                                    break;
                                }
                                else
                                {
                                    SetDispMessage(RES_STR_MES_6);
                                }
                            }

                            // 通常の撮影終了と同じく、保存画面で再撮影が選ばれた時は続けて撮影し、それ以外は閉じる
                            iretn = 0;
                            // iretn is 0 from here: if ReConstruct returns true, ReTaking runs and
                            // the window stays open; otherwise the window closes. Both return 0.
                            if (ReConstruct())
                            {
                                ReTaking();
                                return iretn;
                            }
                            Close();


                        }
                        return iretn;
                    }
                }

                //FPGA起動、ｾﾝｻｰ上下段判定
                vSetStat(1);
                // Any other "d0" case sets status 1, stops acquisition and runs "PS" then "c1"; a
                // failure closes the window and returns 0.
                NeoPleoraSDK.iStopAcq();
                pri_clsCCDdll.iSendCommandAck(this, "PS", ref iEr);

                //20160709 ｾﾝｻｰ上下段判定変更に伴う追加
                if (iEr == 0)
                {
                    pri_clsCCDdll.iSendCommandAck(this, "c1", ref iEr);
                }
                if (iEr != 0)//SENCE不良 終了
                {
                    AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : PS/c1", "", AdrMessageBox.EnBtnFlag.Btn_Close);
                    iretn = 0;
                    Close();
                    return iretn;
                }

            }
            else if (string.Compare(strRcvCmd, "z1") == 0)//Aecｴﾗｰ終了
            {
                // "z1" sets status 17 and nothing else.
                vSetStat(17);
            }
            else
            {
                // Any unmatched command shows RES_STR_MES_11 and the method returns 1.
                SetDispMessage(RES_STR_MES_11);
            }


            return iretn;
        }

        //----- モード
        //mode→rbnChild-0,rbnAdault-1,rbnOlso-2
        //       rbnYokoAgo-3,rbnShomenAgo-4,rbnJogakudo-5
        //       rbnCephYoko-6,rbnCephYokoTan-7,rbnCephShomen-8,rbnShukon-9
        //_______________________

        private void rbnMode_Click(object sender, RoutedEventArgs e)
        {
            //----- 撮影
            int mode = 0;
            // Maps the sender button to a pd_mode value, with 0 for an unknown sender. It leaves
            // tomo on the device when needed, stores the new mode as both selected and default
            // mode, persists it and refreshes the buttons, then sets status 22 or 0. i_RcvFunc
            // calls it directly with a radio button and new RoutedEventArgs.
            int iEr = 0;
            string strComm = "";
            string back = "";
            int iOldSelectMode = 0;

            if (sender == rbnChild) mode = (int)pd_mode.Mode_Child;
            else if (sender == rbnAdault) mode = (int)pd_mode.Mode_Adault;
            else if (sender == rbnOlso) mode = (int)pd_mode.Mode_Old;
            else if (sender == rbnYokoAgo) mode = (int)pd_mode.Mode_Yoko;
            else if (sender == rbnShomenAgo) mode = (int)pd_mode.Mode_Shomen;
            else if (sender == rbnJogakudo) mode = (int)pd_mode.Mode_MiddleEar;
            else if (sender == rbnCephYoko) mode = (int)pd_mode.Mode_Yuko;
            else if (sender == rbnCephYokoTan) mode = (int)pd_mode.Mode_YokoTan;
            else if (sender == rbnCephShomen) mode = (int)pd_mode.Mode_ShomenTan;
            else if (sender == rbnShukon) mode = (int)pd_mode.Mode_shukotsu;
            else if (sender == rbnTomo) mode = (int)pd_mode.Mode_Tomo;
            else
                mode = 0;

            //20150820 XC-2対応

            if (IsPano(mode))
            {
                // pri_iSenceStat is derived from the mode kind: pano 1, ceph 2, tomo 3, anything
                // else 0.
                pri_iSenceStat = 1;
            }
            else if (IsCeph(mode))
            {
                pri_iSenceStat = 2;
            }
            else if (IsTomo(mode))
            {
                pri_iSenceStat = 3;
            }
            else
            {
                pri_iSenceStat = 0;
            }

            // In argument "2" mode only the mode fields are stored, saved when btnTestMode is
            // hidden, and a click beep played; no device command is sent.
            if (Environment.GetCommandLineArgs()[1] == "2") //20160218 ＢＤ通信チェック用
            {
                pri_clsCCD.typDigicephInf.iDefMode = mode;
                pri_clsCCD.pri_iSelectMode = mode;

                if (btnTestMode.Visibility == Visibility.Hidden)
                {
                    SaveDefMode(); //20170804 退役検査は保存しない
                }

                pri_clsCCD.voi_ClickBeep();
                return;
            }
            // Kept for the tomo/non-tomo comparison that picks status 22 near the end.
            iOldSelectMode = pri_clsCCD.pri_iSelectMode;

            // A-3モード変更時の条件が違うので確認
            if (pri_iSenceStat == 3)
            {
                // 設置台数が違うので、切り替わったら初期化する。
                if (pri_clsCCD.pri_iSelectMode < 5 && mode >= 6 //XCI-2→XCII
                    || pri_clsCCD.pri_iSelectMode >= 5 && mode < 5) //XCII→XCI-2
                {
                    //初期化 モード選択時に画像転送ファイルロード
                    pri_clsCCD.m_iLoadFpgaFileFlg = 1;
                }
            }

            // Leaving tomo disables the buttons, stops the start timer and sends "TM0"; iEr is
            // nonzero only from that send, and a failure shows RES_STR_MES_8 and closes the
            // window.
            if (IsTomo(pri_clsCCD.pri_iSelectMode) && !IsTomo(mode))
            {
                voi_btEnabledSet(false);//ボタン使用禁止

                tmStart.Enabled = false;
                pri_clsCCDdll.iSendCommandAck(this, "TM0", ref iEr);
            }

            if (iEr != 0)
            {
                vErrCodeMsgBox(iEr, RES_STR_MES_8);
                Close();
                return;
            }

            // 通常の撮影モードでCephは先に切り替える
            if (pri_clsCCD.typDigicephInf.lModeTest == 0)
            {
                //20160212 Xcel対応 >>>
                if (IsPanoSensor(pri_clsCCD.pri_iSelectMode) && IsCeph(mode) && pri_clsCCD.pub_lPlace != 2) //20160609 セファロから来たと表示した場合表示変更しない
                {
                    // XCL1からXCL2
                    m_bCM = true;
                    pri_clsCCD.SaveXrayParameter(pri_clsCCD.i_GetMode());
                }
                else if (IsCephSensor(pri_clsCCD.pri_iSelectMode) && IsPanoSensor(mode) && pri_clsCCD.pub_lPlace != 1) //20160609 パノから来たと表示した場合表示変更しない
                {
                    // XCL2からXCL1
                    m_bCM = true;
                    pri_clsCCD.SaveXrayParameter(pri_clsCCD.i_GetMode());
                }
                //<<< 20160212 Xcel対応
            }

            if (back != "")
            {
                vErrCodeMsgBox(iEr, back);
                if (booSubCall == true)
                {
                    booSubCall = false;
                    booSensChging = true;       //法線画像送信ﾌﾗｸﾞ
                }

                pri_clsCCDdll.iSendCommandAck(this, strComm, ref iEr);

                if (iEr != 0)
                {
                    AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : " + strComm, "", AdrMessageBox.EnBtnFlag.Btn_Close);
                    Close();
                    return;
                }

                if (strComm == "m9")
                {
                    vSetStat(3);
                }
                else if (strComm == "r1" && IsPanoSensor(mode))
                {
                    vSetStat(3);
                }
                else
                {
                    vSetStat(4);
                }
            }
            // Assigned before voi_SetSelectMode and rbnChange, so both see the new mode; the
            // default mode and sub-buttons are then taken from it.
            pri_clsCCD.pri_iSelectMode = mode;

            //表示部分の処理
            voi_SetSelectMode();
            rbnChange();

            pri_clsCCD.typDigicephInf.iDefMode = pri_clsCCD.pri_iSelectMode;
            voi_subBtnSet(pri_clsCCD.pri_iSelectMode);

            if (btnTestMode.Visibility == Visibility.Hidden)
            {
                // With btnTestMode hidden the default mode is written, and volt and current are
                // loaded from typDefSetting at the index from i_GetMode for the new mode.
                SaveDefMode();

                int iMode;
                iMode = pri_clsCCD.i_GetMode();
                
                pri_clsCCD.typDigicephInf.lVolt = pri_clsCCD.typDigicephInf.typDefSetting[iMode].iVolt;
                pri_clsCCD.typDigicephInf.lElec = pri_clsCCD.typDigicephInf.typDefSetting[iMode].iElec;
                
            }

            if (back == "")
            {
                // Status 22 when exactly one of the old and new modes is tomo: tomo to pano gives
                // 22, pano to ceph gives 0.
                if ((IsTomo(iOldSelectMode) && IsTomo(mode) == false) || (IsTomo(mode) && IsTomo(iOldSelectMode) == false))//20170710 トモ⇔非トモの切替え時は再接続要
                {
                    vSetStat(22);
                }
                else
                {
                    vSetStat(0);
                }
            }

            // Pumps the WinForms message loop so pending UI updates run before the beep and the
            // commands below.
            System.Windows.Forms.Application.DoEvents();

            pri_clsCCD.voi_ClickBeep();

            //20161223 30秒戻るでランプがずれるのを防止
            if (pri_clsCCD.typDigicephInf.iPS_PEcmd == 1)
            {
                if (pri_clsCCD.pub_lPlace != 2 && pri_iSenceStat == 3) //20160626 撮影完了時に初めから表示しないように変更 Core I9の時は絞りリミットスイッチの制御がおかしいので戻る/次の画像のみ制御
                {
                    if (pri_clsCCD.typDigicephInf.iTomoMode <= 1)
                    {
                        pri_clsCCDdll.iSendCommandAck(this, "TML", ref iEr);
                    }
                    else
                    {
                        pri_clsCCDdll.iSendCommandAck(this, "TMR", ref iEr);
                    }
                }
                pri_clsCCDdll.iSendCommandAck(this, "PS", ref iEr);
                if (iEr == 0)
                {
                    pri_clsCCDdll.iSendCommandAck(this, "c1", ref iEr);
                }
            }
        }

        /// <summary>
        /// デフォルトモードを設定します。
        /// </summary>
        private void SaveDefMode()
        {
            // DefMode is always written; DefModePano and DefModeCeph are each written when their
            // sensor test is true, so a mode passing both writes all three keys.
            pri_clsCCD.i_IniWriteDigiceph("DefMode", pri_clsCCD.typDigicephInf.iDefMode.ToString());

            if (IsPanoSensor(pri_clsCCD.typDigicephInf.iDefMode))
            {
                pri_clsCCD.i_IniWriteDigiceph("DefModePano", pri_clsCCD.typDigicephInf.iDefMode.ToString());
            }
            if (IsCephSensor(pri_clsCCD.typDigicephInf.iDefMode))
            {
                pri_clsCCD.i_IniWriteDigiceph("DefModeCeph", pri_clsCCD.typDigicephInf.iDefMode.ToString());
            }
        }
        //----- 速度

        private void rbnTime_Checked(object sender, RoutedEventArgs e)
        {
            // The null checks on ucDenatsu and ucDenryu skip all work while those controls don't
            // exist yet. Parameters are set and saved while iPanoMode still holds its previous
            // value, then normal speed stores 0 and fast stores 1.
            string iniStrBuff;

            //----- 撮影モード
            if (sender == rbnSpeedNomal)
            {
                if ((ucDenatsu != null) & (ucDenryu != null))
                {
                    SetParam(pri_clsCCD.i_GetMode());
                    pri_clsCCD.SaveXrayParameter(pri_clsCCD.i_GetMode());

                    pri_clsCCD.typDigicephInf.iPanoMode = 0;
                    iniStrBuff = Convert.ToString(pri_clsCCD.typDigicephInf.iPanoMode);
                    pri_clsCCD.i_IniWriteDigiceph("PanoMode", iniStrBuff);
                    rbnChange();
                }
            }
            else if (sender == rbnSpeedFast)
            {
                if ((ucDenatsu != null) & (ucDenryu != null))
                {
                    SetParam(pri_clsCCD.i_GetMode());
                    pri_clsCCD.SaveXrayParameter(pri_clsCCD.i_GetMode());

                    pri_clsCCD.typDigicephInf.iPanoMode = 1;
                    iniStrBuff = Convert.ToString(pri_clsCCD.typDigicephInf.iPanoMode);
                    pri_clsCCD.i_IniWriteDigiceph("PanoMode", iniStrBuff);
                    rbnChange();
                }
            }
        }

        private void rbnBW_Checked(object sender, RoutedEventArgs e)
        {
            string iniStrBuff;

            // Bitewing combines with speed: normal 0 or fast 1, bitewing normal 2 or fast 3, read
            // from rbnSpeedFast at the moment of the change.
            pri_clsCCD.voi_ClickBeep();
            //----- 撮影モード
            if (sender == rdoBW_Normal)
            {
                if ((ucDenatsu != null) & (ucDenryu != null))
                {
                    SetParam(pri_clsCCD.i_GetMode());
                    pri_clsCCD.SaveXrayParameter(pri_clsCCD.i_GetMode());

                    // 速度も 前回モードに引きづられる
                    if(rbnSpeedFast.IsChecked == true)
                    {
                        pri_clsCCD.typDigicephInf.iPanoMode = 1;
                    }
                    else
                    {
                        pri_clsCCD.typDigicephInf.iPanoMode = 0;
                    }
                    iniStrBuff = Convert.ToString(pri_clsCCD.typDigicephInf.iPanoMode);
                    pri_clsCCD.i_IniWriteDigiceph("PanoMode", iniStrBuff);
                    rbnChange();

                    rbnOlso.IsEnabled = true;
                }
            }
            else if(sender == rdoBW_BiteWing)//"BiteWing"を選択したとき
            {
                if ((ucDenatsu != null) & (ucDenryu != null))
                {
                    SetParam(pri_clsCCD.i_GetMode());
                    pri_clsCCD.SaveXrayParameter(pri_clsCCD.i_GetMode());

                    // 速度も 前回モードに引きづられる
                    if (rbnSpeedFast.IsChecked == true)
                    {
                        pri_clsCCD.typDigicephInf.iPanoMode = 3;
                    }
                    else
                    {
                        pri_clsCCD.typDigicephInf.iPanoMode = 2;
                    }
                    iniStrBuff = Convert.ToString(pri_clsCCD.typDigicephInf.iPanoMode);
                    pri_clsCCD.i_IniWriteDigiceph("PanoMode", iniStrBuff);
                    rbnChange();

                    // Bitewing disables rbnOlso; choosing Normal enables it again.
                    rbnOlso.IsEnabled = false;//OldのRModeを選択できなくする
                }
            }

        }

        private void rbnTime_Click(object sender, RoutedEventArgs e)
        {
            // Only a click beep; setting values is done in rbnTime_Checked.
            pri_clsCCD.voi_ClickBeep();
        }

        private void rbnTomoCnt_Checked(object sender, RoutedEventArgs e)
        {
            // iTomoMode combines count and side: one picture left 0, three left 1, one right 2,
            // three right 3; the side is read from rbnTomoRight.
            string iniStrBuff;

            //----- 撮影モード
            if (sender == rbnTomo1Pic)
            {
                if ((ucDenatsu != null) & (ucDenryu != null))
                {
                    SetParam(pri_clsCCD.i_GetMode());
                    pri_clsCCD.SaveXrayParameter(pri_clsCCD.i_GetMode());

                    if (rbnTomoRight.IsChecked == true)
                    {
                        pri_clsCCD.typDigicephInf.iTomoMode = 2;
                    }
                    else
                    {
                        pri_clsCCD.typDigicephInf.iTomoMode = 0;
                    }
                    iniStrBuff = Convert.ToString(pri_clsCCD.typDigicephInf.iTomoMode);
                    pri_clsCCD.i_IniWriteDigiceph("TomoMode", iniStrBuff);
                    rbnChange();
                }

            }
            else if (sender == rbnTomo3Pic)
            {
                if ((ucDenatsu != null) & (ucDenryu != null))
                {
                    SetParam(pri_clsCCD.i_GetMode());
                    pri_clsCCD.SaveXrayParameter(pri_clsCCD.i_GetMode());

                    if (rbnTomoRight.IsChecked == true)
                    {
                        pri_clsCCD.typDigicephInf.iTomoMode = 3;
                    }
                    else
                    {
                        pri_clsCCD.typDigicephInf.iTomoMode = 1;
                    }
                    iniStrBuff = Convert.ToString(pri_clsCCD.typDigicephInf.iTomoMode);
                    pri_clsCCD.i_IniWriteDigiceph("TomoMode", iniStrBuff);
                    rbnChange();
                }
            }
        }

        private void rbnTomoOpt_Click(object sender, RoutedEventArgs e)
        {
            // Only a click beep; tomo settings are stored by the Checked handlers.
            pri_clsCCD.voi_ClickBeep();
        }

        private void rbnTomoLR_Checked(object sender, RoutedEventArgs e)
        {
            string iniStrBuff;
            // iEr stays 0 when no command is sent, so the error check at the end only acts on a
            // failed device exchange.
            int iEr = 0;

            //----- 撮影モード
            if (sender == rbnTomoLeft)
            {
                // pri_iTomoPos is 1 for left and 0 for right, set even when the controls are
                // missing.
                pri_iTomoPos = 1;
                if ((ucDenatsu != null) & (ucDenryu != null))
                {
                    // Device commands are sent only outside argument "2" mode and while
                    // pri_booActive is true; "TML" is skipped when pub_lPlace is 2, and "PS" then
                    // "c1" run only while every earlier send succeeded.
                    if (Environment.GetCommandLineArgs()[1] != "2" && pri_booActive) //20160202 ＢＤ通信チェック用
                    {
                        if (pri_clsCCD.pub_lPlace != 2)//20161223 30秒戻る押下時はずらさない
                        {
                            pri_clsCCDdll.iSendCommandAck(this, "TML", ref iEr);
                        }

                        if (iEr == 0)
                        {
                            pri_clsCCDdll.iSendCommandAck(this, "PS", ref iEr);
                        }
                        if (iEr == 0)
                        {
                            pri_clsCCDdll.iSendCommandAck(this, "c1", ref iEr);
                        }
                    }
                    // Parameters are saved before iTomoMode changes; left gives 0 or 1 by picture
                    // count, matching rbnTomoCnt_Checked.
                    SetParam(pri_clsCCD.i_GetMode());
                    pri_clsCCD.SaveXrayParameter(pri_clsCCD.i_GetMode());
                    pri_clsCCD.typDigicephInf.iTomoMode = 0;
                    if (rbnTomo1Pic.IsChecked == true)
                    {
                        pri_clsCCD.typDigicephInf.iTomoMode = 0;
                    }
                    else
                    {
                        pri_clsCCD.typDigicephInf.iTomoMode = 1;
                    }
                    iniStrBuff = Convert.ToString(pri_clsCCD.typDigicephInf.iTomoMode);
                    pri_clsCCD.i_IniWriteDigiceph("TomoMode", iniStrBuff);
                    rbnChange();
                }
            }
            else if (sender == rbnTomoRight)
            {
                pri_iTomoPos = 0;
                if ((ucDenatsu != null) & (ucDenryu != null))
                {
                    if (Environment.GetCommandLineArgs()[1] != "2" && pri_booActive) //20160202 ＢＤ通信チェック用
                    {
                        if (pri_clsCCD.pub_lPlace != 2)//20161223 30秒戻る押下時はずらさない
                        {
                            // Right side uses "TMR" with the same place and error rules as the
                            // left branch.
                            pri_clsCCDdll.iSendCommandAck(this, "TMR", ref iEr);
                        }

                        if (iEr == 0)
                        {
                            pri_clsCCDdll.iSendCommandAck(this, "PS", ref iEr);
                        }
                        if (iEr == 0)
                        {
                            pri_clsCCDdll.iSendCommandAck(this, "c1", ref iEr);
                        }
                    }
                    SetParam(pri_clsCCD.i_GetMode());
                    pri_clsCCD.SaveXrayParameter(pri_clsCCD.i_GetMode());

                    // Right gives 2 for one picture and 3 for three pictures.
                    pri_clsCCD.typDigicephInf.iTomoMode = 0;
                    if (rbnTomo1Pic.IsChecked == true)
                    {
                        pri_clsCCD.typDigicephInf.iTomoMode = 2;
                    }
                    else
                    {
                        pri_clsCCD.typDigicephInf.iTomoMode = 3;
                    }
                    iniStrBuff = Convert.ToString(pri_clsCCD.typDigicephInf.iTomoMode);
                    pri_clsCCD.i_IniWriteDigiceph("TomoMode", iniStrBuff);
                    rbnChange();
                }
            }
            // Checked after the tomo mode has been written and displayed, so the setting is kept
            // even when the device exchange failed before the window closes.
            if (iEr != 0)
            {
                vErrCodeMsgBox(iEr, RES_STR_MES_8);
                Close();
                return;
            }
        }

        private void rbnSize_Checked(object sender, RoutedEventArgs e)
        {
            int value;
            value = pri_clsCCD.i_GetMode();

            // Applies SelectSize through ChangeSize; a value other than L, M or S changes nothing.
            if (SelectSize == SizeOption.SizeL)
            {
                ChangeSize(SizeOption.SizeL);
            }
            else if (SelectSize == SizeOption.SizeM)
            {
                ChangeSize(SizeOption.SizeM);
            }
            else if (SelectSize == SizeOption.SizeS)
            {
                ChangeSize(SizeOption.SizeS);
            }
            // Copies the current voltage and current control values into iVoltVal and iElecVal
            // after any size change.
            iVoltVal = ucDenatsu.Value;
            iElecVal = ucDenryu.Value;
        }
    }
}
