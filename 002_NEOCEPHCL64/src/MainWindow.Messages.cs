/*
 * Builds and stores an exposure order from the current screen selections, and supplies the
 * localized text for the window. RegisterOrder reads the sensor type, dose dials, size, doctor and
 * chosen exposure mode, lets one Add helper stamp the mode-specific codes and queue the order,
 * then inserts the queue inside a database transaction that the finally block rolls back whenever
 * it is still open. MakePhotoModeArray fixes the index-to-button table that FindSelectMode and
 * CheckSelectMode depend on. CCDSetMessage and SetMessage choose between Japanese and English text
 * by ComInfo.iLanguage, and the vErrCodeMsgBox methods turn numeric error codes into
 * resource-string IDs for a message box.
 */
using LanvoTor.Properties;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;

namespace LanvoTor
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// ドクター名コンボボックス
        /// </summary>
        internal HeaderComboBox ucDoctorName;

        /// <summary>
        /// ID
        /// </summary>
        internal System.Windows.Controls.Label lblDispID;

        /// <summary>
        /// 年齢表記
        /// </summary>
        internal System.Windows.Controls.Label lblAge;

        /// <summary>
        /// 年齢
        /// </summary>
        internal System.Windows.Controls.Label lblPatientAge;

        /// <summary>
        /// 名前表記
        /// </summary>
        internal System.Windows.Controls.Label lblName;

        /// <summary>
        /// 名前
        /// </summary>
        internal System.Windows.Controls.Label lblPatientName;

        /// <summary>
        /// サイズL
        /// </summary>
        internal System.Windows.Controls.RadioButton rbnSizeL;

        /// <summary>
        /// サイズM
        /// </summary>
        internal System.Windows.Controls.RadioButton rbnSizeM;

        /// <summary>
        /// サイズS
        /// </summary>
        internal System.Windows.Controls.RadioButton rbnSizeS;

        /// <summary>
        /// パノラマ一端
        /// </summary>
        internal System.Windows.Controls.GroupBox pnlPanorama;

        /// <summary>
        /// 児童
        /// </summary>
        internal System.Windows.Controls.RadioButton rbnChild;

        /// <summary>
        /// 成人
        /// </summary>
        internal System.Windows.Controls.RadioButton rbnAdault;

        /// <summary>
        /// 高齢者
        /// </summary>
        internal System.Windows.Controls.RadioButton rbnOlso;

        /// <summary>
        /// 高速
        /// </summary>
        internal System.Windows.Controls.RadioButton rbnSpeedFast;

        /// <summary>
        /// 通常
        /// </summary>
        internal System.Windows.Controls.RadioButton rbnSpeedNomal;

        /// <summary>
        /// TMJ
        /// </summary>
        internal System.Windows.Controls.GroupBox pnlTMJ;

        /// <summary>
        /// 横
        /// </summary>
        internal System.Windows.Controls.RadioButton rbnYokoAgo;

        /// <summary>
        /// 正面
        /// </summary>
        internal System.Windows.Controls.RadioButton rbnShomenAgo;

        /// <summary>
        /// 上顎部
        /// </summary>
        internal System.Windows.Controls.GroupBox pnlUwaAgo;

        /// <summary>
        /// 上顎洞
        /// </summary>
        internal System.Windows.Controls.RadioButton rbnJogakudo;

        /// <summary>
        /// 断層
        /// </summary>
        internal System.Windows.Controls.GroupBox pnlTomo;

        /// <summary>
        /// 撮影範囲
        /// </summary>
        internal System.Windows.Controls.RadioButton rbnTomo;

        /// <summary>
        /// 枚数（1枚）
        /// </summary>
        internal System.Windows.Controls.RadioButton rbnTomo1Pic;

        /// <summary>
        /// 枚数（3枚）
        /// </summary>
        internal System.Windows.Controls.RadioButton rbnTomo3Pic;

        /// <summary>
        /// 左低位
        /// </summary>
        internal System.Windows.Controls.RadioButton rbnTomoLeft;

        /// <summary>
        /// 右低位
        /// </summary>
        internal System.Windows.Controls.RadioButton rbnTomoRight;

        /// <summary>
        /// セファロ Cephalo
        /// </summary>
        internal System.Windows.Controls.GroupBox pnlCeph;

        /// <summary>
        /// 側面（通常）
        /// </summary>
        internal System.Windows.Controls.RadioButton rbnCephYoko;

        /// <summary>
        /// 側面（短縮）
        /// </summary>
        internal System.Windows.Controls.RadioButton rbnCephYokoTan;

        /// <summary>
        /// Label beside the normal lateral cephalo option; SetMessage gives it the same
        /// Digital_Ceph_Exposure14 resource text that it uses for rbnSpeedNomal.
        /// </summary>
        internal System.Windows.Controls.Label lblCephNorm;

        /// <summary>
        /// Label beside the shortened lateral cephalo option; SetMessage fills it from the
        /// Digital_Ceph_Exposure15 resource.
        /// </summary>
        internal System.Windows.Controls.Label lblCephTan;

        /// <summary>
        /// 正面
        /// </summary>
        internal System.Windows.Controls.RadioButton rbnCephShomen;

        /// <summary>
        /// 手根骨
        /// </summary>
        internal System.Windows.Controls.Label lblShukon;

        /// <summary>
        /// 手根骨
        /// </summary>
        internal System.Windows.Controls.RadioButton rbnShukon;

        /// <summary>
        /// Group box around the operation buttons; its header is blanked when the English layout is
        /// applied.
        /// </summary>
        internal System.Windows.Controls.GroupBox pnlOperationPanel;

        /// <summary>
        /// リセット
        /// </summary>
        internal System.Windows.Controls.Button btnReset;

        /// <summary>
        /// レディ
        /// </summary>
        internal System.Windows.Controls.Button btnReady;

        /// <summary>
        /// 強制レディ
        /// </summary>
        internal System.Windows.Controls.Button btnReadyOn;

        /// <summary>
        /// 閉じる
        /// </summary>
        internal System.Windows.Controls.Button btnClose;

        /// <summary>
        /// 電圧
        /// </summary>
        internal DialControl ucDenatsu;

        /// <summary>
        /// 電流
        /// </summary>
        internal DialControl2 ucDenryu;

        /// <summary>
        /// 時間
        /// </summary>
        internal BlueWindowLabel ucJikan;
        /// <summary>
        /// 撮影オーダー登録
        /// </summary>
        private void RegisterOrder()
        {
            // Any exit from this block, whether an early return or an exception, passes through
            // the finally clause, which rolls back a transaction that is still open.
            try
            {
                // Stays null when the selected sensor mode is neither a panorama sensor nor a
                // cephalo, and the order then carries a null taking-PC name.
                string strTakingPC = null;
                //パノラマセンサが選択されているかどうか
                if (IsPanoSensor(pri_clsCCD.pri_iSelectMode))
                {
                    //撮影クライアント取得
                    if (!AdrDb.CheckResult(AdrDb.GetRefListPanoPc(AdrDb.EnListIdPanoPc.FPD, out strTakingPC)))
                    {
                        // Returns before BeginTrans, so nothing is written and _blnSuccess keeps
                        // its previous value.
                        return;
                    }
                }
                else if (IsCeph(pri_clsCCD.pri_iSelectMode))
                {
                    //撮影クライアント取得
                    if (!AdrDb.CheckResult(AdrDb.GetRefListCephPc(AdrDb.EnListIdCephPc.FPD, out strTakingPC)))
                    {
                        // Same early exit as the panorama branch: a failed cephalo PC lookup ends
                        // registration before any transaction starts.
                        return;
                    }
                }

                // A single order object is filled with the shared fields first; the chosen Add
                // helper then adds the mode codes and puts it into lstGetData, which
                // InsertOrderList receives.
                TOrderList tOrder = new TOrderList();
                System.Collections.Generic.List<TOrderList> lstGetData = new System.Collections.Generic.List<TOrderList>();

                // The order time is the local clock of this PC at registration.
                tOrder.dtOrderTime = System.DateTime.Now;
                tOrder.nPttId = _nSelectPatientID;
                // IsPano is a different check from the IsPanoSensor call used above for the taking
                // PC; if neither IsPano nor IsCeph holds, nImgType keeps the value the new
                // TOrderList started with.
                if (IsPano(pri_clsCCD.pri_iSelectMode))
                {
                    // Panorama orders are tagged with image type 0 and cephalo orders with 3.
                    tOrder.nImgType = 0;
                }
                else if (IsCeph(pri_clsCCD.pri_iSelectMode))
                {
                    tOrder.nImgType = 3;
                }  
                // The ordering PC is this machine, while the taking PC comes from the lookup
                // above.
                tOrder.strOrderPC = AdrCommon.GetPcName();
                tOrder.strTakingPC = strTakingPC;
                tOrder.nStatus = 0;     //オーダ受付
                // The dial values are copied as they stand; only the time value needs a cast to
                // int.
                tOrder.nVoltage = ucDenatsu.Value;
                tOrder.nECurrent = ucDenryu.Value;
                tOrder.nApplyTime = (int)ucJikan.Value;
                // Checked in L, M, S order, giving 1, 2 or 3; with no size checked nPCond is left
                // as initialized. Convert.ToBoolean treats a null IsChecked as false.
                if (System.Convert.ToBoolean(rbnSizeL.IsChecked) == true)
                {
                    tOrder.nPCond = 1;
                }
                else if (System.Convert.ToBoolean(rbnSizeM.IsChecked) == true)
                {
                    tOrder.nPCond = 2;
                }
                else if (System.Convert.ToBoolean(rbnSizeS.IsChecked) == true)
                {
                    tOrder.nPCond = 3;
                }
                // The cast accepts a null item but throws InvalidCastException if the combo
                // returns a non-string item.
                tOrder.strPhotoer = (string)ucDoctorName.GetSelectItem();

                //CCD
                if (CurrentMode() == EnCurrentMode.CCD)
                {
                    //パノラマ
                    if (rbnChild.IsChecked == true
                      || rbnAdault.IsChecked == true
                      || rbnOlso.IsChecked == true)
                    {
                        // The groups are tested in a fixed order (panorama, TMJ, maxillary sinus,
                        // tomography, cephalo), so when buttons in more than one group are
                        // checked, the earliest group wins.
                        AddPanorama(lstGetData, tOrder);
                    }
                    //顎関節
                    else if (rbnYokoAgo.IsChecked == true
                        || rbnShomenAgo.IsChecked == true)
                    {
                        // Either TMJ button leads here; AddAgokansetu picks the code from
                        // rbnYokoAgo alone.
                        AddAgokansetu(lstGetData, tOrder);
                    }
                    //上顎洞
                    else if (rbnJogakudo.IsChecked == true)
                    {
                        // Maxillary sinus has a single button and a single fixed code.
                        AddJogakudo(lstGetData, tOrder);
                    }
                    //断層
                    else if (rbnTomo.IsChecked == true)
                    {
                        // Only rbnTomo enables tomography; the picture count and side buttons are
                        // read inside AddDanso.
                        AddDanso(lstGetData, tOrder);
                    }
                    //セファロ
                    else if (rbnCephShomen.IsChecked == true
                        || rbnCephYoko.IsChecked == true
                        || rbnCephYokoTan.IsChecked == true
                        || rbnShukon.IsChecked == true)
                    {
                        // Any of the four cephalo buttons routes here; AddCephalo tells them
                        // apart.
                        AddCephalo(lstGetData, tOrder);
                    }
                    else
                    {
                        // With no mode button checked, the order is still queued, carrying only
                        // the shared fields and no photo-mode codes.
                        lstGetData.Add(tOrder);
                    }
                }

                // The transaction opens only after the list is complete, so just the insert runs
                // inside it.
                AdrDb.BeginTrans();
                //オーダ登録
                int nOrderID;
                // nOrderID receives the insert result but is not read again in this method.
                if (!AdrDb.CheckResult(AdrDb.InsertOrderList(lstGetData, out nOrderID)))
                {
                    // Leaving with the transaction open lets the finally block roll back the
                    // failed insert.
                    return;
                }

                // Commit precedes the confirmation message, so the message is shown only for a
                // stored order.
                AdrDb.Commit();
                // The last argument is passed to the auto-closing message box along with the OK
                // button flag.
                AdrMessageBox.ShowSmallAutoClose(strGetString((int)E_NEOERR.NeoErrOrderRegistered), "",
                    AdrMessageBox.EnBtnFlag.OK, 1);
                // Set only on the full success path; every failure or early return leaves it
                // untouched.
                _blnSuccess = true;
            }
            finally
            {
                // Runs on every exit, so an exception between BeginTrans and Commit also leaves no
                // partial order behind.
                if (AdrDb.IsBeginTrans)
                {
                    AdrDb.Rollback();
                }
            }
        }
        /// <summary>
        /// オーダリストにパノラマを追加
        /// </summary>
        /// <param name="lstGetData">オーダリスト</param>
        /// <param name="tOrder">オーダ用構造体</param>
        private void AddPanorama(System.Collections.Generic.List<TOrderList> lstGetData, TOrderList tOrder)
        {
            // Panorama always uses photo mode 1; the speed and orbit fields carry the variations.
            tOrder.nPhotoMode = 1;
            // Fast gives 1; any other state, including Normal or neither button checked, gives 2.
            tOrder.nPhotoMode2 = System.Convert.ToBoolean(rbnSpeedFast.IsChecked) == true ? 1 : 2;
            // Child, adult and older patient give orbit 1, 2 or 3; if none is checked nPOrbit
            // keeps its incoming value.
            if (rbnChild.IsChecked == true)
            {
                tOrder.nPOrbit = 1;
            }
            else if (rbnAdault.IsChecked == true)
            {
                tOrder.nPOrbit = 2;
            }
            else if (rbnOlso.IsChecked == true)
            {
                tOrder.nPOrbit = 3;
            }
            // Each Add helper ends by queuing the order itself, so the caller adds nothing more
            // after the call.
            lstGetData.Add(tOrder);
        }
        /// <summary>
        /// オーダリストに顎関節を追加
        /// </summary>
        /// <param name="lstGetData">オーダリスト</param>
        /// <param name="tOrder">オーダ用構造体</param>
        private void AddAgokansetu(System.Collections.Generic.List<TOrderList> lstGetData, TOrderList tOrder)
        {
            // The lateral button gives 4; the front button, or neither, gives 5. nPhotoMode2 is
            // not set here.
            tOrder.nPhotoMode = System.Convert.ToBoolean(rbnYokoAgo.IsChecked) == true ? 4 : 5;
            lstGetData.Add(tOrder);
        }
        /// <summary>
        /// オーダリストに上顎洞を追加　
        /// </summary>
        /// <param name="lstGetData">オーダリスト</param>
        /// <param name="tOrder">オーダ用構造体</param>
        private void AddJogakudo(System.Collections.Generic.List<TOrderList> lstGetData, TOrderList tOrder)
        {
            // Fixed code 3 with no secondary mode.
            tOrder.nPhotoMode = 3;
            lstGetData.Add(tOrder);
        }
        /// <summary>
        /// オーダリストに断層を追加
        /// </summary>
        /// <param name="lstGetData">オーダリスト</param>
        /// <param name="tOrder">オーダ用構造体</param>
        private void AddDanso(System.Collections.Generic.List<TOrderList> lstGetData, TOrderList tOrder)
        {
            // Right side gives 6 and anything else gives 7, so rbnTomoLeft is inferred rather than
            // read; likewise 1 picture gives nPhotoMode2 1 and otherwise 2, covering the 3-picture
            // button.
            tOrder.nPhotoMode = System.Convert.ToBoolean(rbnTomoRight.IsChecked) == true ? 6 : 7;
            tOrder.nPhotoMode2 = System.Convert.ToBoolean(rbnTomo1Pic.IsChecked) == true ? 1 : 2;
            lstGetData.Add(tOrder);
        }
        /// <summary>
        /// オーダリストにセファロと頭部X線規格写真を追加
        /// </summary>
        /// <param name="lstGetData">オーダリスト</param>
        /// <param name="tOrder">オーダ用構造体</param>
        private void AddCephalo(System.Collections.Generic.List<TOrderList> lstGetData, TOrderList tOrder)
        {
            // Normal and shortened lateral views share photo mode 8 and differ only in nPhotoMode2
            // (2 or 3).
            if (System.Convert.ToBoolean(rbnCephYoko.IsChecked) == true)
            {
                tOrder.nPhotoMode = 8;
                tOrder.nPhotoMode2 = 2;
            }
            else if (System.Convert.ToBoolean(rbnCephYokoTan.IsChecked) == true)
            {
                tOrder.nPhotoMode = 8;
                tOrder.nPhotoMode2 = 3;
            }
            else if (System.Convert.ToBoolean(rbnCephShomen.IsChecked) == true)
            {
                // Front and carpus views set only nPhotoMode, 9 or 10, so nPhotoMode2 keeps
                // whatever the incoming order carried.
                tOrder.nPhotoMode = 9;
            }
            else if (System.Convert.ToBoolean(rbnShukon.IsChecked) == true)
            {
                tOrder.nPhotoMode = 10;
            }
            
            lstGetData.Add(tOrder);
        }
        /// <summary>
        /// オーダリストにFPDパノラマを追加
        /// </summary>
        /// <param name="lstGetData">オーダリスト</param>
        /// <param name="tOrder">オーダ用構造体</param>
        private void AddFpdPanorama(System.Collections.Generic.List<TOrderList> lstGetData, TOrderList tOrder)
        {
            // FPD panorama uses photo mode 2 and a two-way orbit: child gives 1 and every other
            // state gives 2.
            tOrder.nPhotoMode = 2;
            tOrder.nPOrbit = System.Convert.ToBoolean(rbnChild.IsChecked) == true ? 1 : 2;
            tOrder.nPhotoMode2 = System.Convert.ToBoolean(rbnSpeedFast.IsChecked) == true ? 1 : 2;
            lstGetData.Add(tOrder);
        }
        /// <summary>
        /// 撮影方法が選択されているかチェック
        /// </summary>
        private bool CheckSelectMode()
        {
            // CurrentMode returns CCD unconditionally, so this test always takes the CCD button
            // array.
            if (CurrentMode() == EnCurrentMode.CCD)
            {
                // True when at least one of the first __CCD_BTN_CNT buttons in _rbnCCDModeArray is
                // checked.
                return (FindSelectMode(__CCD_BTN_CNT, _rbnCCDModeArray) != -1) ? true : false;
            }
            else
            {
                // Scans four slots of the FPD array; each slot must already hold a button or
                // reading IsChecked throws.
                return (FindSelectMode(4, _rbnFPDModeArray) != -1) ? true : false;
            }
        }
        /// <summary>
        /// どの撮影方法が選択されているか見つける
        /// </summary>
        /// <param name="nBtnCnt">ラジオボタン数</param>
        /// <param name="rbnModeBtnArray">ラジオボタン配列</param>
        private int FindSelectMode(int nBtnCnt, System.Windows.Controls.RadioButton[] rbnModeBtnArray)
        {
            // The scan stops at the first checked button, so the lowest array index wins; with
            // rbnCephYoko checked and the table from MakePhotoModeArray, the result is 7.
            int i;
            int nResult = -1;
            // nBtnCnt must not exceed the array length, or the loop throws
            // IndexOutOfRangeException.
            for (i = 0; i < nBtnCnt; i++)
            {
                if (System.Convert.ToBoolean(rbnModeBtnArray[i].IsChecked) == true)
                {
                    nResult = i;
                    break;
                }
            }

            // -1 means no button in the scanned range is checked; callers test for that value.
            return nResult;
        }
        /// <summary>
        /// ラジオボタンの配列をセットする
        /// 特定の配列に特定のボタンを入れており、この順番を変えてしまうと
        /// 目的のボタンが押されてしまうため注意してください by統合の人
        /// </summary>
        private void MakePhotoModeArray()
        {
            // Slots 0 to 10 follow the panorama, TMJ, sinus, tomography, cephalo order;
            // FindSelectMode returns these positions, so swapping two assignments changes which
            // button an index stands for. This must run before CheckSelectMode.
            _rbnCCDModeArray[0] = rbnChild;
            _rbnCCDModeArray[1] = rbnAdault;
            _rbnCCDModeArray[2] = rbnOlso;
            _rbnCCDModeArray[3] = rbnYokoAgo;
            _rbnCCDModeArray[4] = rbnShomenAgo;
            _rbnCCDModeArray[5] = rbnJogakudo;
            _rbnCCDModeArray[6] = rbnTomo;
            _rbnCCDModeArray[7] = rbnCephYoko;
            _rbnCCDModeArray[8] = rbnCephYokoTan;
            _rbnCCDModeArray[9] = rbnCephShomen;
            _rbnCCDModeArray[10] = rbnShukon;

            // Only slots 2 and 3 of the FPD array are filled here, with the child and adult
            // buttons.
            _rbnFPDModeArray[2] = rbnChild;
            _rbnFPDModeArray[3] = rbnAdault;
        }
        /// <summary>
        /// 画面のモードを返す。
        /// </summary>
        private EnCurrentMode CurrentMode()
        {
            // No other mode is ever returned, so every caller shown follows its CCD path.
            return EnCurrentMode.CCD;
        }

        /// <summary>
        /// CCD用　メッセージ設定
        /// </summary>
        public void CCDSetMessage()
        {
            // Language 0 selects the Japanese set; any other value, not just 1, selects English.
            if (ComInfo.iLanguage == 0)
            {
                RES_STR_MES_0 = "装置が原点位置にありません。リセットを押して下さい";
                RES_STR_MES_1 = "装置が原点位置に移動中です";
                RES_STR_MES_0_2 = "装置がセファロ位置にありません。　リセットを押して下さい";
                RES_STR_MES_1_2 = "装置がセファロ位置に移動中です";
                RES_STR_MES_2 = "撮影条件を設定して、レディを押して下さい";
                RES_STR_MES_2_2 = "レディを押して下さい";
                RES_STR_MES_3 = "センサを初期化中です";
                RES_STR_MES_4 = "撮影を開始して下さい";
                RES_STR_MES_5 = "撮 影 中";
                RES_STR_MES_6 = "データ転送中です。装置の電源は切らないで下さい。";
                RES_STR_MES_7 = "画像処理中です";
                RES_STR_MES_8 = "装置との通信が出来ません。装置の電源を確認して下さい。";
                RES_STR_MES_9 = "装置の電源を確認して下さい";
                RES_STR_MES_10 = "装置の状態を確認しています";
                RES_STR_MES_11 = "不明なコマンド受信しました｡";
                RES_STR_MES_12 = "装置の初期化を行っています。しばらくお待ちください";
                RES_STR_MES_13 = "装置設定コマンドを正しく送信できませんでした";
                RES_STR_MES_14 = "プリヒート値を正しく設定してください\n(有効値:0～255)";
                RES_STR_MES_15 = "テストモード送信";
                RES_STR_MES_16 = "ハーフモード";
                RES_STR_MES_17 = "パッケージモード";
                RES_STR_MES_18 = "レディボタンを押してください";
                RES_STR_MES_19 = "レディボタンを押してください";
                RES_STR_MES_20 = "セファロ位置を解除します";
                RES_STR_MES_21 = "セファロ位置へ移動します";
                RES_STR_MES_22 = "レディボタンを押してください";
                RES_STR_MES_23 = "移動完了待ちです・・・";
                RES_STR_MES_24 = "移動完了しました";
                RES_STR_MES_25 = "移動停止しました";
                RES_STR_MES_26 = "センサが接続されていません";
                RES_STR_MES_27 = "センサの状態を確認しています";
                RES_STR_MES_28 = "クーリング中";
                // The # marker appears in both language versions of this message.
                RES_STR_MES_29 = "残り # 秒";
                // The ERRCMD strings are numbered 1 to 11 in the same order in both languages, so
                // a given suffix names the same fault in either set.
                RES_STR_ERRCMD_1 = "第一コリメータモーター異常";
                RES_STR_ERRCMD_2 = "ヘッドモーター異常";
                RES_STR_ERRCMD_3 = "インバータ異常";
                RES_STR_ERRCMD_4 = "管球温度異常";
                RES_STR_ERRCMD_5 = "Y軸モータ異常";
                RES_STR_ERRCMD_6 = "ローテーションモーター異常";
                RES_STR_ERRCMD_7 = "インジケータモーター異常";
                RES_STR_ERRCMD_8 = "セファロモーター異常";
                RES_STR_ERRCMD_9 = "X-ray SW異常";
                RES_STR_ERRCMD_10 = "MAIN CPU - MOTOR CPU間 通信異常";
                RES_STR_ERRCMD_11 = "パソコン - MAIN CPU間 通信異常";
                RES_STR_FAIL_DBOPEN = "データベースに接続できません";
            }
            else
            {
                // The English set assigns every field that the Japanese branch does, so no message
                // is left over from a previous language.
                RES_STR_MES_0 = "Equipment does not exist at origin position. Push RESET.";
                RES_STR_MES_1 = "Equipment is moving to origin position now.";
                RES_STR_MES_0_2 = "Equipment is not in Cephalo position. Push RESET.";
                RES_STR_MES_1_2 = "Equipment is turning to Cephalo position";
                RES_STR_MES_2 = "Select exposure condition and push READY.";
                RES_STR_MES_2_2 = "Push READY button.";
                RES_STR_MES_3 = "Sensor is being initialized now.";
                RES_STR_MES_4 = "Start exposure.";
                RES_STR_MES_5 = "Taking radiograph.";
                RES_STR_MES_6 = "Data is being transferred.";
                RES_STR_MES_7 = "Image is being processed. now.";
                RES_STR_MES_8 = "Communication with equipment is unavailable. Confirm power on of the equipment.";
                RES_STR_MES_9 = "Confirm power on of the equipment.";
                RES_STR_MES_10 = "Status of the equipment is being confirmed now.";
                RES_STR_MES_11 = "Unclear Command was received.";
                RES_STR_MES_12 = "Equipment is being initialized now. Wait for a while.";
                RES_STR_MES_13 = "Equipment Setting Command could not be transferred correctly.";
                RES_STR_MES_14 = "Set preheat value correctly. \n(Valid value: 0 - 255)";
                RES_STR_MES_15 = "Test Mode Command Communication";
                RES_STR_MES_16 = "Half Mode";
                RES_STR_MES_17 = "Package Mode";
                RES_STR_MES_18 = "Push READY button.";
                RES_STR_MES_19 = "Push READY button.";
                RES_STR_MES_20 = "Cephalo position will be released？";
                RES_STR_MES_21 = "Moving to Cephalo position？";
                RES_STR_MES_22 = "Push READY button.";
                RES_STR_MES_23 = "Waiting for complete of movement.";
                RES_STR_MES_24 = "Movement has completed.";
                RES_STR_MES_25 = "Movement stopped.";
                RES_STR_MES_26 = "Sensor is not connected.";
                RES_STR_MES_27 = "Condition ofSensor is being confirmed now.";
                RES_STR_MES_28 = "Cooling Time";
                RES_STR_MES_29 = "Wait for # sec";
                RES_STR_ERRCMD_1 = "Primary Collimator Motor Error.";
                RES_STR_ERRCMD_2 = "Head Motor Error.";
                RES_STR_ERRCMD_3 = "Inverter Error.";
                RES_STR_ERRCMD_4 = "Tube Temperature Error.";
                RES_STR_ERRCMD_5 = "Y Axis Motor Error.";
                RES_STR_ERRCMD_6 = "Rotation Motor Error.";
                RES_STR_ERRCMD_7 = "Indicator Motor Error.";
                RES_STR_ERRCMD_8 = "Cephalo Motor Error.";
                RES_STR_ERRCMD_9 = "X-ray SW Error.";
                RES_STR_ERRCMD_10 = "Communication Error between MAIN CPU and MOTOR CPU";
                RES_STR_ERRCMD_11 = "Communication Error between PC and  MAIN CPU";
                RES_STR_FAIL_DBOPEN = "It cannot be connected to database.";
            }

        }
        /// <summary>
        /// 装置情報ファイルの言語設定によりメッセージを設定する
        /// </summary>
        public void SetMessage()
        {
            // Only language 1 changes the controls; for any other value the texts and layout
            // defined for the window stay as they are.
            if (ComInfo.iLanguage == 1)
            {
                pnlOperationPanel.Header = "";

                // Besides replacing text, the English layout moves and resizes labels to fit the
                // different caption widths.
                lblAge.Content = "Age:";
                lblPatientAge.Margin = new Thickness(230, 3, 0, 0);
                lblPatientAge.FontSize = 16;
                lblName.Content = "Name:";
                lblPatientName.Margin = new Thickness(105, 0, 0, 0);
                lblDispID.Content = "ID:";

                rbnSizeL.Content = "L";
                rbnSizeM.Content = "M";
                rbnSizeS.Content = "S";

                pnlPanorama.Header = "Panorama";
                // Panorama patient-type captions come from resource strings rather than literals,
                // unlike the size and button captions.
                rbnChild.Content = this.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure10);
                rbnAdault.Content = this.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure11);
                rbnOlso.Content = this.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure12);
                rbnSpeedFast.Content = "Fast";
                rbnSpeedFast.FontSize = 13;
                rbnSpeedNomal.Content = this.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure14);
                rbnSpeedNomal.FontSize = 13;
                pnlTMJ.Header = this.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure7);
                // The lateral TMJ and both lateral cephalo buttons share the CPC09 resource, and
                // both front buttons share CPC05; the separate normal and shortened labels tell
                // the lateral cephalo options apart.
                rbnYokoAgo.Content = this.strGetString((int)E_RESOURCEID.CPC09);
                rbnShomenAgo.Content = this.strGetString((int)E_RESOURCEID.CPC05);
                pnlUwaAgo.Header = this.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure8);
                pnlUwaAgo.FontSize = 15;
                // The maxillary group header and its only button use the same resource text.
                rbnJogakudo.Content = this.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure8);
                pnlTomo.Header = this.strGetString((int)E_RESOURCEID.SettingMessage10);
                rbnTomo.Content = this.strGetString((int)E_RESOURCEID.SettingMessage10);
                rbnTomo1Pic.Content = this.strGetString((int)E_RESOURCEID.SettingMessage11);
                rbnTomo1Pic.FontSize = 15;
                rbnTomo3Pic.Content = this.strGetString((int)E_RESOURCEID.SettingMessage12);
                rbnTomo3Pic.FontSize = 15;
                rbnTomoLeft.Content = this.strGetString((int)E_RESOURCEID.SettingMessage13);
                rbnTomoLeft.FontSize = 15;
                rbnTomoRight.Content = this.strGetString((int)E_RESOURCEID.SettingMessage14);
                rbnTomoRight.FontSize = 15;
                pnlCeph.Header = this.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure9);
                rbnCephYoko.Content = this.strGetString((int)E_RESOURCEID.CPC09);
                rbnCephYokoTan.Content = this.strGetString((int)E_RESOURCEID.CPC09);
                rbnCephShomen.Content = this.strGetString((int)E_RESOURCEID.CPC05);
                lblCephNorm.Content = this.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure14);
                lblCephTan.Content = this.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure15);
                lblShukon.Content = "Carpus";

                btnReset.Content = "Reset";
                btnReady.Content = "Ready";
                // Copies the Ready caption so that both ready buttons always show the same text.
                btnReadyOn.Content = btnReady.Content;
                btnClose.Content = "Close";

                // The dose controls take their captions through headerText rather than Content.
                ucDenatsu.headerText = "Voltage";
                ucDenryu.headerText = "Current";
                ucJikan.headerText = "Time";
            }
        }
        /// <summary>
        /// エラーコード対応メッセージボックスを生成する
        /// </summary>
        /// <param name="lErr"></param>
        /// <param name="strErr"></param>
        public void vErrCodeMsgBox(long lErr, string strErr)
        {
            string strMessage = strErr;

            // The running mode returns to Normal before any message is built, including when lErr
            // is 0.
            SetRunningMode(RunningMode.Normal);

            // A zero code shows only the caller's text, with no code line and no resource lookup.
            if (lErr != 0)
            {
                strMessage += "\r\nERR : " + System.Convert.ToString(lErr);

                long lResStrID;

                // Maps the code to a resource ID: 1 to 30 adds 10450, so 5 becomes 10455; -10 to
                // -1 all share 10491; -99 to -93 are negated and added to 10400, so -95 becomes
                // 10495; anything else falls back to 10492.
                if ((lErr >= 1) && (lErr <= 30))       // 10451 〜 10480
                {
                    lResStrID = lErr + 10450;
                }
                else if ((lErr >= -10) && (lErr <= -1))
                {
                    lResStrID = 10491;
                }
                else if ((lErr >= -99) && (lErr <= -93))
                {
                    lResStrID = (-1 * lErr) + 10400;
                }
                else
                {
                    lResStrID = 10492;
                }

                strMessage += "\r\nMSG : " + strGetString(lResStrID);
            }

            // The status message is cleared before the modal box appears.
            SetDispMessage("");

            AdrMessageBox.ShowSmall(strMessage, "", AdrMessageBox.EnBtnFlag.OK);

            return;
        }

        /// <summary>
        /// エラーコード対応メッセージボックスを生成する
        /// </summary>
        /// <param name="lErr"></param>
        /// <param name="strErr"></param>
        public void vErrCodeMsgBox2(long lErr, string strErr)
        {
            // Unlike the single-argument overload, this one resets the running mode first; strErr
            // is not used in the message.
            SetRunningMode(RunningMode.Normal);

            // The message wraps the raw code in parentheses between two fixed resource strings.
            string strMessage = this.strGetString((int)E_RESOURCEID.IntraOralCCD_Message0) + " (" + lErr + ")" + "\r\n" + this.strGetString((int)E_RESOURCEID.IntraOralCCD_Message1);

            //エラーログ出力
            AdrCommon.LogOutput(strMessage, "Ceph_C_Err.ini");

            AdrMessageBox.ShowSmall(strMessage, "Hyper", AdrMessageBox.EnBtnFlag.OK);
        }
        /// <summary>
        /// エラーコード対応メッセージボックスを生成する
        /// </summary>
        /// <param name="lErr"></param>
        public void vErrCodeMsgBox2(long lErr)
        {
            // Starts from a fixed resource text followed by the code in parentheses; a zero code
            // gets no detail line and is not logged, but the box is still shown.
            string strMessage = strGetString((int)E_RESOURCEID.PanoramicMessage91) + " (" + lErr + ")";

            if (lErr != 0)
            {
                long lResStrID;
                // Positive codes map to 30000 plus the code, so 7 becomes 30007; every negative
                // code shares resource 30000.
                if (lErr >= 1)
                {
                    lResStrID = lErr + 30000;
                }
                else
                {
                    lResStrID = 30000;
                }

                strMessage += "\r\nMSG : " + strGetString(lResStrID);
                // Only nonzero codes reach the log file, and this overload leaves the running mode
                // unchanged.
                AdrCommon.LogOutput(strMessage, "Ceph_C_Err.ini");
            }
            AdrMessageBox.ShowSmall(strMessage, "Hyper", AdrMessageBox.EnBtnFlag.OK);
        }
    }
}
