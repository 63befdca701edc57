/*
 * Drives the capture window's display state and its hand-off to the capture device. A mode radio
 * button saves the X-ray parameters of the mode being left, briefly sets the new mode so rbnChange
 * can redraw the panel, and then puts the stored mode values back. UnMappingEvent and
 * ReMappingEvent wrap these programmatic control changes so the size, speed and tomo handlers stay
 * quiet, with a shared flag guarded by a lock. SetWindowEnabled, SetRunningMode and
 * voi_SetSelectMode set which controls work and which overlays and status colours show. ReTaking,
 * bSaveScanFile and i_SenceProc1 reset or start the device through pri_clsCCDdll and write the
 * saved image's id back into the order list.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace LanvoTor
{
    public partial class MainWindow
    {
        #region フォーム
        #region コンストラクタ・デストラクタ
        #endregion
        #region メソッド
        #region UIイベント
        #region ラジオボタン
        /// <summary>
        /// Every mode button runs the same sequence, so a new button needs its own branch with the
        /// same five steps. First the window's current mode is kept. Then the event handlers are
        /// detached and, if the window is active, the outgoing mode's parameters are stored. The
        /// clicked mode is set only for the rbnChange call, then both mode fields are put back. A
        /// sender that matches no branch skips all of this and only re-reads the two values below.
        /// </summary>
        private void rbnPictureMode_Checked(object sender, RoutedEventArgs e)
        {
            // Both fields are restored from this one value after rbnChange, so iDefMode ends equal
            // to the entry pri_iSelectMode even if the two differed on entry.
            int i_Mode = pri_clsCCD.pri_iSelectMode;

            // rbnChange can check size, speed and tomo radio buttons, so their Checked handlers
            // are detached here and reattached by ReMappingEvent at the end of this method.
            UnMappingEvent();
            if (sender == rbnChild)
            {
                // The parameters are stored under the mode returned by i_GetMode, read before the
                // mode fields change, so they go to the mode being left and not to the clicked
                // one.
                if (pri_booActive == true)
                {
                    SetParam(pri_clsCCD.i_GetMode());
                    pri_clsCCD.SaveXrayParameter(pri_clsCCD.i_GetMode());
                }
                // rbnChange reads the mode from these two fields, so they must hold the clicked
                // mode while it runs.
                pri_clsCCD.typDigicephInf.iDefMode = (int)enumMode.PedPano;
                pri_clsCCD.pri_iSelectMode = (int)enumMode.PedPano;

                rbnChange();

                // The selection fields go back to their entry value, so clicking a button alone
                // does not change which mode pri_clsCCD keeps as selected.
                pri_clsCCD.typDigicephInf.iDefMode = i_Mode;
                pri_clsCCD.pri_iSelectMode = i_Mode;
            }
            else if (sender == rbnAdault)
            {
                if (pri_booActive == true)
                {
                    SetParam(pri_clsCCD.i_GetMode());
                    pri_clsCCD.SaveXrayParameter(pri_clsCCD.i_GetMode());
                }

                pri_clsCCD.typDigicephInf.iDefMode = (int)enumMode.AduPano;
                pri_clsCCD.pri_iSelectMode = (int)enumMode.AduPano;

                rbnChange();

                pri_clsCCD.typDigicephInf.iDefMode = i_Mode;
                pri_clsCCD.pri_iSelectMode = i_Mode;
            }
            else if (sender == rbnOlso)
            {
                if (pri_booActive == true)
                {
                    SetParam(pri_clsCCD.i_GetMode());
                    pri_clsCCD.SaveXrayParameter(pri_clsCCD.i_GetMode());
                }

                pri_clsCCD.typDigicephInf.iDefMode = (int)enumMode.OverPano;
                pri_clsCCD.pri_iSelectMode = (int)enumMode.OverPano;

                rbnChange();

                pri_clsCCD.typDigicephInf.iDefMode = i_Mode;
                pri_clsCCD.pri_iSelectMode = i_Mode;
            }
            else if (sender == rbnYokoAgo)
            {
                if (pri_booActive == true)
                {
                    SetParam(pri_clsCCD.i_GetMode());
                    pri_clsCCD.SaveXrayParameter(pri_clsCCD.i_GetMode());
                }

                pri_clsCCD.typDigicephInf.iDefMode = (int)enumMode.YokoAgo;
                pri_clsCCD.pri_iSelectMode = (int)enumMode.YokoAgo;

                rbnChange();

                pri_clsCCD.typDigicephInf.iDefMode = i_Mode;
                pri_clsCCD.pri_iSelectMode = i_Mode;
            }
            else if (sender == rbnShomenAgo)
            {
                if (pri_booActive == true)
                {
                    SetParam(pri_clsCCD.i_GetMode());
                    pri_clsCCD.SaveXrayParameter(pri_clsCCD.i_GetMode());
                }

                pri_clsCCD.typDigicephInf.iDefMode = (int)enumMode.ShomenAgo;
                pri_clsCCD.pri_iSelectMode = (int)enumMode.ShomenAgo;

                rbnChange();

                pri_clsCCD.typDigicephInf.iDefMode = i_Mode;
                pri_clsCCD.pri_iSelectMode = i_Mode;
            }
            else if (sender == rbnJogakudo)
            {
                if (pri_booActive == true)
                {
                    SetParam(pri_clsCCD.i_GetMode());
                    pri_clsCCD.SaveXrayParameter(pri_clsCCD.i_GetMode());
                }

                pri_clsCCD.typDigicephInf.iDefMode = (int)enumMode.Jogaku;
                pri_clsCCD.pri_iSelectMode = (int)enumMode.Jogaku;

                rbnChange();

                pri_clsCCD.typDigicephInf.iDefMode = i_Mode;
                pri_clsCCD.pri_iSelectMode = i_Mode;
            }
            else if (sender == rbnTomo)
            {
                if (pri_booActive == true)
                {
                    SetParam(pri_clsCCD.i_GetMode());
                    pri_clsCCD.SaveXrayParameter(pri_clsCCD.i_GetMode());
                }

                pri_clsCCD.typDigicephInf.iDefMode = (int)enumMode.Tomo;
                pri_clsCCD.pri_iSelectMode = (int)enumMode.Tomo;

                rbnChange();

                pri_clsCCD.typDigicephInf.iDefMode = i_Mode;
                pri_clsCCD.pri_iSelectMode = i_Mode;
            }
            else if (sender == rbnCephYoko)
            {
                if (pri_booActive == true)
                {
                    SetParam(pri_clsCCD.i_GetMode());
                    pri_clsCCD.SaveXrayParameter(pri_clsCCD.i_GetMode());
                }

                pri_clsCCD.typDigicephInf.iDefMode = (int)enumMode.Yoko;
                pri_clsCCD.pri_iSelectMode = (int)enumMode.Yoko;

                rbnChange();

                pri_clsCCD.typDigicephInf.iDefMode = i_Mode;
                pri_clsCCD.pri_iSelectMode = i_Mode;
            }
            else if (sender == rbnCephYokoTan)
            {
                if (pri_booActive == true)
                {
                    SetParam(pri_clsCCD.i_GetMode());
                    pri_clsCCD.SaveXrayParameter(pri_clsCCD.i_GetMode());
                }

                pri_clsCCD.typDigicephInf.iDefMode = (int)enumMode.YokoTan;
                pri_clsCCD.pri_iSelectMode = (int)enumMode.YokoTan;

                rbnChange();

                pri_clsCCD.typDigicephInf.iDefMode = i_Mode;
                pri_clsCCD.pri_iSelectMode = i_Mode;
            }
            else if (sender == rbnCephShomen)
            {
                if (pri_booActive == true)
                {
                    SetParam(pri_clsCCD.i_GetMode());
                    pri_clsCCD.SaveXrayParameter(pri_clsCCD.i_GetMode());
                }

                pri_clsCCD.typDigicephInf.iDefMode = (int)enumMode.Shomen;
                pri_clsCCD.pri_iSelectMode = (int)enumMode.Shomen;

                rbnChange();

                pri_clsCCD.typDigicephInf.iDefMode = i_Mode;
                pri_clsCCD.pri_iSelectMode = i_Mode;
            }
            else if (sender == rbnShukon)
            {
                if (pri_booActive == true)
                {
                    SetParam(pri_clsCCD.i_GetMode());
                    pri_clsCCD.SaveXrayParameter(pri_clsCCD.i_GetMode());
                }

                pri_clsCCD.typDigicephInf.iDefMode = (int)enumMode.Shu;
                pri_clsCCD.pri_iSelectMode = (int)enumMode.Shu;

                rbnChange();

                pri_clsCCD.typDigicephInf.iDefMode = i_Mode;
                pri_clsCCD.pri_iSelectMode = i_Mode;
            }
            // These values are read after rbnChange has run, so they hold whatever voltage and
            // current rbnChange left in the controls for the clicked mode.
            iVoltVal = ucDenatsu.Value;
            iElecVal = ucDenryu.Value;
            // Pairs with the UnMappingEvent call at the top of this method and reattaches the
            // size, speed and tomo handlers.
            ReMappingEvent();
        }

        #endregion
        #region ウィンドウ
        /// <summary>
        /// DragMove lets the window be moved by pressing and dragging anywhere on it. WPF permits
        /// the call only while the left button is held, which this handler's event guarantees.
        /// </summary>
        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
        #endregion

        /// <summary>
        /// 指示入力モードに変更する
        /// </summary>
        public void SetOrderMode()
        {
            // Switches the window from capture layout to order-entry layout. Each call takes 70
            // units (60 + 10) off both the window and the Outer element, so a second call would
            // shrink them by 140 in total. The right-click handlers on the three size buttons are
            // removed so that in this layout a right-click on a size button does nothing.
            this.Height = this.Height - 60 - 10;
            Outer.Height = Outer.Height - 60 - 10;
            this.grdModeSatuei.Visibility = Visibility.Hidden;
            this.grdModeOrder.Visibility = Visibility.Visible;
            grdModeOrder.Opacity = 1;
            this.rbnSizeL.MouseRightButtonDown -= new MouseButtonEventHandler(this.rbnSizeL_MouseRightButtonDown);
            this.rbnSizeM.MouseRightButtonDown -= new MouseButtonEventHandler(this.rbnSizeM_MouseRightButtonDown);
            this.rbnSizeS.MouseRightButtonDown -= new MouseButtonEventHandler(this.rbnSizeS_MouseRightButtonDown);
        }
        /// <summary>
        /// ウィンドウの使用可／不可の設定
        /// </summary>
        /// <param name="bEnabled">有効／無効</param>
        private void SetWindowEnabled(bool bEnabled)
        {
            // Turns on or off every mode, speed, tomo, size and exposure control together with the
            // Reset, Ready and Close buttons. btnReadyOn is not among them; SetRunningMode handles
            // it separately.
            this.rbnChild.IsEnabled = bEnabled;
            this.rbnAdault.IsEnabled = bEnabled;
            this.rbnOlso.IsEnabled = bEnabled;
            this.rbnSpeedFast.IsEnabled = bEnabled;
            this.rbnSpeedNomal.IsEnabled = bEnabled;
            this.rbnYokoAgo.IsEnabled = bEnabled;
            this.rbnShomenAgo.IsEnabled = bEnabled;
            this.rbnJogakudo.IsEnabled = bEnabled;
            this.rbnTomo.IsEnabled = bEnabled;
            this.rbnTomo1Pic.IsEnabled = bEnabled;
            this.rbnTomo3Pic.IsEnabled = bEnabled;
            this.rbnTomoLeft.IsEnabled = bEnabled;
            this.rbnTomoRight.IsEnabled = bEnabled;
            this.rbnCephYoko.IsEnabled = bEnabled;
            this.rbnCephYokoTan.IsEnabled = bEnabled;
            this.rbnCephShomen.IsEnabled = bEnabled;
            this.rbnShukon.IsEnabled = bEnabled;
            this.rbnSizeL.IsEnabled = bEnabled;
            this.rbnSizeM.IsEnabled = bEnabled;
            this.rbnSizeS.IsEnabled = bEnabled;
            this.btnReset.IsEnabled = bEnabled;
            this.btnReady.IsEnabled = bEnabled;
            this.btnClose.IsEnabled = bEnabled;
            this.ucDoctorName.IsEnabled = bEnabled;
            this.ucDenryu.IsEnabled = bEnabled;
            this.ucDenatsu.IsEnabled = bEnabled;
            this.ucJikan.IsEnabled = bEnabled;

            // The rctDisabled overlays track the flag the other way round: they are shown when the
            // controls are disabled and hidden when enabled, so the disabled groups are also
            // covered visually.
            if (bEnabled == true)
            {
                this.rctDisabledPano.Visibility = Visibility.Hidden;
                this.rctDisabledAgo.Visibility = Visibility.Hidden;
                this.rctDisabledJogaku.Visibility = Visibility.Hidden;
                this.rctDisabledTomo.Visibility = Visibility.Hidden;
                this.rctDisabledCeph.Visibility = Visibility.Hidden;
                this.rctDisabledSizeL.Visibility = Visibility.Hidden;
                this.rctDisabledSizeM.Visibility = Visibility.Hidden;
                this.rctDisabledSizeS.Visibility = Visibility.Hidden;
            }
            else
            {
                this.rctDisabledPano.Visibility = Visibility.Visible;
                this.rctDisabledAgo.Visibility = Visibility.Visible;
                this.rctDisabledJogaku.Visibility = Visibility.Visible;
                this.rctDisabledTomo.Visibility = Visibility.Visible;
                this.rctDisabledCeph.Visibility = Visibility.Visible;
                this.rctDisabledSizeL.Visibility = Visibility.Visible;
                this.rctDisabledSizeM.Visibility = Visibility.Visible;
                this.rctDisabledSizeS.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// ステータスの変更
        /// </summary>
        /// <param name="enMode">ステータス</param>
        private void SetRunningMode(RunningMode enMode)
        {
            // Stops any storyboard started with this window as its owner before the indicator
            // colour is set, so a running animation does not keep changing it.
            _sbdStoryboard.Stop(this);
            // Normal uses opaque white. Initializing and InitComplete share opaque green (0, 204,
            // 0). TakingPicture and DataTranslation share opaque amber (255, 204, 0). Any other
            // value keeps the current background, but the button swap below still runs.
            if (enMode == RunningMode.Normal)
            {   //通常
                SolidColorBrush scrBrush = new SolidColorBrush();
                scrBrush.Color = Color.FromArgb(255, 255, 255, 255);
                this.pthFlash.Background = scrBrush;
            }
            else if (enMode == RunningMode.Initializing)
            {   //初期化中
                SolidColorBrush scrBrush = new SolidColorBrush();
                scrBrush.Color = Color.FromArgb(255, 0, 204, 0);
                pthFlash.Background = scrBrush;
            }
            else if (enMode == RunningMode.InitComplete)
            {   //初期化完了
                // Only InitComplete re-enables btnReadyOn; the other states leave its IsEnabled as
                // it was.
                btnReadyOn.IsEnabled = true;
                SolidColorBrush scrBrush = new SolidColorBrush();
                scrBrush.Color = Color.FromArgb(255, 0, 204, 00);
                this.pthFlash.Background = scrBrush;
            }
            else if (enMode == RunningMode.TakingPicture)
            {   //撮影中
                SolidColorBrush scrBrush = new SolidColorBrush();
                scrBrush.Color = Color.FromArgb(255, 255, 204, 0);
                pthFlash.Background = scrBrush;
            }
            else if (enMode == RunningMode.DataTranslation)
            {   //データ転送中
                SolidColorBrush scrBrush = new SolidColorBrush();
                scrBrush.Color = Color.FromArgb(255, 255, 204, 0);
                pthFlash.Background = scrBrush;
            }
            // Only one of btnReady and btnReadyOn is visible at a time. btnReadyOn appears only in
            // InitComplete, and every other state shows btnReady.
            if (enMode == RunningMode.InitComplete)
            {
                btnReadyOn.Visibility = System.Windows.Visibility.Visible;
                btnReady.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                btnReady.Visibility = System.Windows.Visibility.Visible;
                btnReadyOn.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// 患者情報の設定
        /// </summary>
        /// <param name="strID">IDコード</param>
        /// <param name="strName">氏名</param>
        /// <param name="strFurigana">氏名（カナ）</param>
        /// <param name="dtAge">年齢</param>
        /// <param name="dtMonth">年齢月</param>
        /// <param name="nSex">性別</param>
        private void SetPatientInfo(string strID, string strName, string strFurigana, int dtAge, int dtMonth, int nSex)
        {
            // Fills the patient header. The age text is built from the years, the LangSai
            // resource, the months and the LangTuki resource. For example, dtAge 12 and dtMonth 3
            // give "12", the LangSai text, "3", then the LangTuki text. FindResource throws if
            // either key is missing from the resources.
            this.lblPatientID.Content = strID;
            this.lblPatientName.Content = strName;
            this.lblPatientAge.Content = Convert.ToString(dtAge) + this.FindResource("LangSai") + Convert.ToString(dtMonth) + this.FindResource("LangTuki");
            // At most one icon is shown: 1 shows the male icon, 2 the female icon and 3 the child
            // icon. 0 and any other value hide all three.
            switch (nSex)
            {
                case 0:
                    {
                        this.imaMaleIcon.Visibility = Visibility.Hidden;
                        this.imaFemaleIcon.Visibility = Visibility.Hidden;
                        this.imaChildIcon.Visibility = Visibility.Hidden;
                        break;
                    }
                case 1:
                    {
                        this.imaMaleIcon.Visibility = Visibility.Visible;
                        this.imaFemaleIcon.Visibility = Visibility.Hidden;
                        this.imaChildIcon.Visibility = Visibility.Hidden;
                        break;
                    }
                case 2:
                    {
                        this.imaMaleIcon.Visibility = Visibility.Hidden;
                        this.imaFemaleIcon.Visibility = Visibility.Visible;
                        this.imaChildIcon.Visibility = Visibility.Hidden;
                        break;
                    }
                case 3:
                    {
                        this.imaMaleIcon.Visibility = Visibility.Hidden;
                        this.imaFemaleIcon.Visibility = Visibility.Hidden;
                        this.imaChildIcon.Visibility = Visibility.Visible;
                        break;
                    }
                default:
                    {
                        this.imaMaleIcon.Visibility = Visibility.Hidden;
                        this.imaFemaleIcon.Visibility = Visibility.Hidden;
                        this.imaChildIcon.Visibility = Visibility.Hidden;
                        break;
                    }
            }
        }

        /// <summary>
        /// メッセージを表示する
        /// </summary>
        /// <param name="value">表示するメッセージ</param>
        private void SetDispMessage(string value)
        {
            // Application.DoEvents pumps pending window messages, so the new text can draw while
            // the caller keeps the UI thread busy. Other queued input can also run here, before
            // this method returns.
            lblMessage.Content = value;
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// サイズ指定の設定を行います
        /// </summary>
        /// <value>The SelectSize .</value>
        /// <returns>SizeOption</returns>
        private SizeOption SelectSize
        {
            // Checks L, then M, then S and returns the first checked one, or None if none is
            // checked. IsChecked is a nullable bool, so only a true value counts.
            get
            {
                if (this.rbnSizeL.IsChecked == true)
                    return SizeOption.SizeL;

                if (this.rbnSizeM.IsChecked == true)
                    return SizeOption.SizeM;

                if (this.rbnSizeS.IsChecked == true)
                    return SizeOption.SizeS;

                return SizeOption.None;
            }
            // Setting IsChecked to true raises the button's Checked event. Unless UnMappingEvent
            // has run first, setting this property also calls rbnSize_Checked. A value outside the
            // four cases leaves all three buttons unchanged.
            set
            {
                switch (value)
                {
                    case SizeOption.None:
                        this.rbnSizeL.IsChecked = false;
                        this.rbnSizeM.IsChecked = false;
                        this.rbnSizeS.IsChecked = false;
                        break;
                    case SizeOption.SizeL:
                        this.rbnSizeL.IsChecked = true;
                        this.rbnSizeM.IsChecked = false;
                        this.rbnSizeS.IsChecked = false;
                        break;
                    case SizeOption.SizeM:
                        this.rbnSizeL.IsChecked = false;
                        this.rbnSizeM.IsChecked = true;
                        this.rbnSizeS.IsChecked = false;
                        break;
                    case SizeOption.SizeS:
                        this.rbnSizeL.IsChecked = false;
                        this.rbnSizeM.IsChecked = false;
                        this.rbnSizeS.IsChecked = true;
                        break;
                }
            }

        }
        #region 共通機能
        /// <summary>
        /// 内部イベントコントロールのMapping解除
        /// </summary>
        private void UnMappingEvent()
        {
            // Sets the design-changing flag and detaches the Checked handlers of the size, speed,
            // tomo-count and tomo-side buttons. Removing a handler that is not attached does
            // nothing, so calling this twice in a row is harmless. The lock on _objDesigneChanging
            // makes the flag update and the detaching one step against ReMappingEvent.
            lock (_objDesigneChanging)
            {
                _bDesigneChanging = true;
                //ベッドサイズ、照射時間、撮影エリア、照射形態 
                rbnSizeL.Checked -= rbnSize_Checked;
                rbnSizeM.Checked -= rbnSize_Checked;
                rbnSizeS.Checked -= rbnSize_Checked;

                rbnSpeedFast.Checked -= rbnTime_Checked;
                rbnSpeedNomal.Checked -= rbnTime_Checked;

                rbnTomo1Pic.Checked -= rbnTomoCnt_Checked;
                rbnTomo3Pic.Checked -= rbnTomoCnt_Checked;

                rbnTomoRight.Checked -= rbnTomoLR_Checked;
                rbnTomoLeft.Checked -= rbnTomoLR_Checked;
            }
        }
        /// <summary>
        /// 内部イベントコントロールのMapping
        /// </summary>
        private void ReMappingEvent()
        {
            // Reattaches the handlers only if UnMappingEvent has set the flag. The flag is not
            // cleared here, so each call must follow exactly one UnMappingEvent call. A second
            // call would attach each handler again, and it would then run twice per Checked event.
            lock (_objDesigneChanging)
            {
                //内部かコントロール変更中フラグOFFの場合は処理無し
                if (_bDesigneChanging == true)
                {
                    //ベッドサイズ、照射時間、撮影エリア、照射形態 
                    rbnSizeL.Checked += rbnSize_Checked;
                    rbnSizeM.Checked += rbnSize_Checked;
                    rbnSizeS.Checked += rbnSize_Checked;

                    rbnSpeedFast.Checked += rbnTime_Checked;
                    rbnSpeedNomal.Checked += rbnTime_Checked;

                    rbnTomo1Pic.Checked += rbnTomoCnt_Checked;
                    rbnTomo3Pic.Checked += rbnTomoCnt_Checked;

                    rbnTomoRight.Checked += rbnTomoLR_Checked;
                    rbnTomoLeft.Checked += rbnTomoLR_Checked;
                }
            }
        }
        #endregion
    #region パブリック
        /// <summary>
        /// Gives outside code read-only access to the language index held in ComInfo.iLanguage.
        /// </summary>
        public int pub_Language
        {
            get { return ComInfo.iLanguage; }
        }
        #endregion    
        /// <summary>
        /// 撮影方法を再度選択状態になるように設定する。
        /// </summary>
        private void voi_SetSelectMode()
        {
            // pri_iSenceStat decides which groups are blocked. With 1, only the Ceph overlay is
            // shown. With 2, the Pano, Ago, Jogaku and Tomo overlays are shown and only Ceph stays
            // open. With any other value, such as the 0 set by ReTaking, the whole window is
            // enabled and all overlays are hidden. The 1 and 2 cases change overlays only, not
            // IsEnabled or the size overlays.
            if (pri_iSenceStat == 1)
            {
                rctDisabledCeph.Visibility = Visibility.Visible;
                rctDisabledAgo.Visibility = Visibility.Hidden;
                rctDisabledJogaku.Visibility = Visibility.Hidden;
                rctDisabledPano.Visibility = Visibility.Hidden;
                rctDisabledTomo.Visibility = Visibility.Hidden;
            }
            else if (pri_iSenceStat == 2)
            {
                rctDisabledPano.Visibility = Visibility.Visible;
                rctDisabledJogaku.Visibility = Visibility.Visible;
                rctDisabledAgo.Visibility = Visibility.Visible;
                rctDisabledTomo.Visibility = Visibility.Visible;
                rctDisabledCeph.Visibility = Visibility.Hidden;
            }
            else
            {
                SetWindowEnabled(true);
            }
            // -1 means no stored selection, so no button is checked and rbnChange redraws with the
            // controls as they stand. Checking a button raises its Checked event, so any handler
            // attached to it, such as the mode handler, runs as well.
            if (pri_clsCCD.pri_iSelectMode != -1)
            {
                // The stored index maps to a button: 0 Child, 1 Adault, 2 Olso, 3 YokoAgo, 4
                // ShomenAgo, 5 Jogakudo, 6 CephYoko, 7 CephYokoTan, 8 CephShomen, 9 Shukon, 10
                // Tomo. For example, 7 checks rbnCephYokoTan. Any other index, such as 11, falls
                // back to rbnAdault.
                switch (pri_clsCCD.pri_iSelectMode)
                {
                    case 0:
                        this.rbnChild.IsChecked = true;
                        break;
                    case 1:
                        this.rbnAdault.IsChecked = true;
                        break;
                    case 2:
                        this.rbnOlso.IsChecked = true;
                        break;
                    case 3:
                        this.rbnYokoAgo.IsChecked = true;
                        break;
                    case 4:
                        this.rbnShomenAgo.IsChecked = true;
                        break;
                    case 5:
                        this.rbnJogakudo.IsChecked = true;
                        break;
                    case 6:
                        this.rbnCephYoko.IsChecked = true;
                        break;
                    case 7:
                        this.rbnCephYokoTan.IsChecked = true;
                        break;
                    case 8:
                        this.rbnCephShomen.IsChecked = true;
                        break;
                    case 9:
                        this.rbnShukon.IsChecked = true;
                        break;
                    case 10:
                        this.rbnTomo.IsChecked = true;
                        break;
                    default:
                        this.rbnAdault.IsChecked = true;
                        break;
                }
            }
            rbnChange();
        }
        /// <summary>
        /// ウィンドウの使用可／不可の設定をおこないモードを変更する。
        /// </summary>
        public void voi_btEnabledSet(bool booEnabled)
        {
            // Every control set here is also set inside SetWindowEnabled with the same value, so
            // the result equals SetWindowEnabled(booEnabled), overlays included. btnReadyOn is
            // left as it is.
            this.ucDenatsu.IsEnabled = booEnabled;
            this.ucDenryu.IsEnabled = booEnabled;
            this.rbnSpeedFast.IsEnabled = booEnabled;
            this.rbnSpeedNomal.IsEnabled = booEnabled;
            this.rbnSpeedFast.IsEnabled = booEnabled;
            this.rbnSpeedNomal.IsEnabled = booEnabled;
            this.rbnTomo1Pic.IsEnabled = booEnabled;
            this.rbnTomo3Pic.IsEnabled = booEnabled;
            this.rbnTomoLeft.IsEnabled = booEnabled;
            this.rbnTomoRight.IsEnabled = booEnabled;
            if (booEnabled == true)
            {
                SetWindowEnabled(true);
            }
            else
            {
                SetWindowEnabled(false);
            }
            this.rbnSizeL.IsEnabled = booEnabled;
            this.rbnSizeM.IsEnabled = booEnabled;
            this.rbnSizeS.IsEnabled = booEnabled;
            this.btnReady.IsEnabled = booEnabled;
            this.btnReset.IsEnabled = booEnabled;
            this.btnClose.IsEnabled = booEnabled;
        }

        #endregion

        /// <summary>
        /// 再撮影
        /// </summary>
        private void ReTaking()
        {
            // Sets up a new capture. Before the device is started again, it clears the status and
            // place values, the scene state, the shot counters and g_iExpNum. pri_iSenceStat 0
            // means a later voi_SetSelectMode call enables the whole window instead of blocking a
            // group.
            int i_Stat = 0;

            pri_clsCCD.pub_lStat = 0;
            pri_clsCCD.pub_lPlace = 0;
            pri_iSenceStat = 0;

            pri_clsCCD.g_iCnt = 0;
            pri_clsCCD.g_iRealPictTime = 0;

            g_iExpNum = 0;


            pri_clsCCDdll.vTimRs();

            // vSetStat(20) runs right after the init call whatever its result. The init result is
            // checked only after that.
            i_Stat = pri_clsCCDdll.iSetDeviceInit(this);
            vSetStat(20);

            // The commands PE, PS and c1 are sent in that order. Each one is sent only if i_Stat
            // is still 0, so the first failure skips the rest and leads to the retry branch.
            if (i_Stat == 0)
            {
                pri_clsCCDdll.iSendCommandAck(this, "PE", ref i_Stat);
            }
            if (i_Stat == 0)
            {
                pri_clsCCDdll.iSendCommandAck(this, "PS", ref i_Stat);
            }
            if (i_Stat == 0)
            {
                pri_clsCCDdll.iSendCommandAck(this, "c1", ref i_Stat);
            }

            if (i_Stat == 0)
            {
                //double btnFlush点滅タイマ開始             
                tmStart.Interval = 50;
                // Success starts tmStart at a 50 ms interval and disables Ready until the timer's
                // own handling changes it.
                tmStart.Enabled = true;
                btnReady.IsEnabled = false;
            }
            else
            {
                // One retry. The thread sleeps for 3000 ms, and because this runs on the UI thread
                // the window does not respond during that time. Then the init and the full command
                // sequence run again. A failure at any step shows the message, logs it under
                // "Ceph_C_Err", closes the window and returns without starting the timer.
                System.Threading.Thread.Sleep(3000);
                i_Stat = pri_clsCCDdll.iSetDeviceInit(this);
                if (i_Stat != 0)
                {
                    tmStart.Enabled = false;
                    AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : PS/c1", "", AdrMessageBox.EnBtnFlag.OK);
                    AdrCommon.LogOutput(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : PS/c1", "Ceph_C_Err");
                    Wait.CloseWaitForm();
                    this.Close();
                    return;
                }
                // The retry checks PE apart from PS and c1, so its message and log name the exact
                // command that failed.
                pri_clsCCDdll.iSendCommandAck(this, "PE", ref i_Stat);
                if (i_Stat != 0)
                {
                    tmStart.Enabled = false;
                    AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : PE", "", AdrMessageBox.EnBtnFlag.OK);
                    AdrCommon.LogOutput(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : PE", "Ceph_C_Err");
                    this.Close();
                    return;
                }
                pri_clsCCDdll.iSendCommandAck(this, "PS", ref i_Stat);
                if (i_Stat == 0)
                {
                    pri_clsCCDdll.iSendCommandAck(this, "c1", ref i_Stat);
                }

                if (i_Stat != 0)
                {
                    AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : PS/c1", "", AdrMessageBox.EnBtnFlag.OK);
                    AdrCommon.LogOutput(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : PS/c1", "Ceph_C_Err");
                    Wait.CloseWaitForm();
                    this.Close();
                    return;
                }

                tmStart.Interval = 50;
                tmStart.Enabled = true;
                btnReady.IsEnabled = false;
            }
        }

        /// <summary>
        /// Digicephデバイスを制御するクラスから呼び出される
        /// </summary>
        /// <param name="strFileName"></param>
        /// <param name="lImgWidth"></param>
        /// <param name="lImgHeight"></param>
        /// <returns></returns>
        private bool bSaveScanFile(string strFileName, long lImgWidth, long lImgHeight)
        {
            // Called after a scan with the image file and its size. Fills a StructSavePictureInf,
            // shows the save dialog, and if the image is saved, writes the new image id into the
            // order list. The return value is the dialog's bNext and is returned whether or not
            // anything was saved.
            SavePanoImageCeph.StructSavePictureInf stSavePicInf = new SavePanoImageCeph.StructSavePictureInf();

            stSavePicInf.strDeviceId = pri_clsCCD.typDigicephInf.strDeviceId;
            // The device id comes from iDefMode. YokoAgo and ShomenAgo use the TMJ id, panoramic
            // modes the Pano id, tomo modes the Tomo id, and all others the Ceph id. The TMJ check
            // comes first, so these two modes take the TMJ id even if IsPano or IsTomo would
            // accept them.
            if ((pri_clsCCD.typDigicephInf.iDefMode == (int)enumMode.YokoAgo) || (pri_clsCCD.typDigicephInf.iDefMode == (int)enumMode.ShomenAgo)) //顎関節のみ
            {
                stSavePicInf.strDeviceId = pri_clsCCD.typDigicephInf.strDeviceIdTMJ;
            }
            else if (IsPano(pri_clsCCD.typDigicephInf.iDefMode))
            {
                stSavePicInf.strDeviceId = pri_clsCCD.typDigicephInf.strDeviceIdPano;
            }
            else if (IsTomo(pri_clsCCD.typDigicephInf.iDefMode))
            {
                stSavePicInf.strDeviceId = pri_clsCCD.typDigicephInf.strDeviceIdTomo;
            }
            else
            {
                stSavePicInf.strDeviceId = pri_clsCCD.typDigicephInf.strDeviceIdCeph;
            }
            stSavePicInf.lngResolution = 0;
            stSavePicInf.lDenoTp = SavePanoImageCeph.enImgType.IMGTYPE_PANO;
            stSavePicInf.strInputType = Convert.ToString(SavePanoImageCeph.enInputType.INPUTTYPE_ADR);
            stSavePicInf.strOutFilePath = "";
            stSavePicInf.strFileName = strFileName;

            // Panoramic and tomo images are both stored as IMGTYPE_PANO, and every other mode as
            // IMGTYPE_CEPH.
            if (IsPano(pri_clsCCD.typDigicephInf.iDefMode))
            {
                stSavePicInf.intImgType = SavePanoImageCeph.enImgType_N.IMGTYPE_PANO;
            }
            else if (IsTomo(pri_clsCCD.typDigicephInf.iDefMode))
            {
                stSavePicInf.intImgType = SavePanoImageCeph.enImgType_N.IMGTYPE_PANO;
            }
            else
            {
                stSavePicInf.intImgType = SavePanoImageCeph.enImgType_N.IMGTYPE_CEPH;
            }
            stSavePicInf.strPMode = pri_clsCCD.g_strPictCommand;

            stSavePicInf.strPOrbit = "";
            // Voltage and current come from the controls as they are at save time and are cast to
            // int.
            stSavePicInf.intVoltage = (int)ucDenatsu.Value;
            stSavePicInf.intCurrent = (int)ucDenryu.Value;
            //撮影時間
            stSavePicInf.lngApplyTime = (long)pri_clsCCD.typDigicephInf.iXrayTime;

            stSavePicInf.strDentalPos = "0";
            stSavePicInf.lRotation = 0;
            stSavePicInf.lMirror = 0;

            stSavePicInf.lSizeWidth = lImgWidth;
            stSavePicInf.lSizeHeight = lImgHeight;

            // The indicator goes back to Normal, the message line is cleared, and the window is
            // drawn at half opacity while the save dialog is open. It is set back to full opacity
            // once l_SaveMCDlg returns.
            this.SetRunningMode(RunningMode.Normal);

            var frmSaveImage = new SavePanoImageCeph();
            SetDispMessage("");
            this.Opacity = 0.5;

            // l_SaveMCDlg takes the struct by ref and fills in booSave, intImgID and bNext, which
            // are read below.
            frmSaveImage.l_SaveMCDlg(1, ref stSavePicInf, this);
            this.Opacity = 1;

            TOrderList typTempOdr = new TOrderList();

            if (stSavePicInf.booSave)
            {
                // The list must hold at least one entry, because entry 0 is read as the template
                // and an empty list throws here.
                typTempOdr = pri_typOdr[0];

                // If the current slot already has an image, a new entry is appended and
                // pri_iOrderNum moves to it. For example, with one entry whose nImgId is 55 and
                // pri_iOrderNum 0, the list grows to two entries and pri_iOrderNum becomes 1. The
                // new entry gets nOrderNo 0 and the new image id, and the first entry keeps 55.
                if (pri_typOdr[pri_iOrderNum].nImgId != 0)
                {
                    pri_typOdr.Add(pri_typOdr[0]);
                    pri_iOrderNum = pri_typOdr.Count - 1;
                    typTempOdr.nOrderNo = 0;
                    pri_typOdr[pri_iOrderNum] = typTempOdr;
                }

                // Status 4 and the saved image id are written to the current slot. The whole entry
                // is assigned back because the list is only updated through its indexer.
                typTempOdr.nStatus = 4;
                typTempOdr.nImgId = (int)stSavePicInf.intImgID;

                pri_typOdr[pri_iOrderNum] = typTempOdr;
            }
            return stSavePicInf.bNext;
        }


    #region スタート時処理
        /// <summary>
        /// スタート時の処理をおこないます。
        /// </summary>
        public int i_SenceProc1()
        {
            // Prepares a capture start. The window's IsEnabled value is saved and the window is
            // disabled while the device starts, then the saved value is put back. The device init
            // status is returned, where 0 means success.
            int i_Stat = 0;
            string strPath;
            string strAppPath = "";
            int iPlanPictTime = 0;
            bool bookEnbl = false;

            bookEnbl = IsEnabled;
            IsEnabled = false;
            strPath = AdrCommon.GetAppPath();
            // A backslash is added only when the application path does not already end in one, so
            // the file name is joined with exactly one separator.
            if (strPath.Substring(strPath.Length - 1, 1) != "\\")
            {
                strPath = strPath + "\\";
            }
            strPath = strPath + "NEO_CEPH_C.ini";

            pri_clsCCD.vMakeFilmName(ref strAppPath);

            // The planned picture count depends on the mode: 1 by default, 4 for YokoAgo, 2 for
            // ShomenAgo. For Tomo it is 8 when iTomoMode is even and 24 when it is odd; for
            // example, iTomoMode 3 gives 3 % 2 = 1 and so 24.
            iPlanPictTime = 1;
            if (pri_clsCCD.typDigicephInf.iDefMode == (int)enumMode.YokoAgo)//顎関節
            {
                iPlanPictTime = 4;
            }
            if (pri_clsCCD.typDigicephInf.iDefMode == (int)enumMode.ShomenAgo)//顎関節
            {
                iPlanPictTime = 2;
            }
            if (pri_clsCCD.typDigicephInf.iDefMode == (int)enumMode.Tomo)//4DTomo
            {
                if (pri_clsCCD.typDigicephInf.iTomoMode % 2 == 0)
                {
                    iPlanPictTime = 8;
                }
                else
                {
                    iPlanPictTime = 24;
                }
            }
            pri_clsCCD.g_iPlanPictTime = iPlanPictTime;
            pri_clsCCD.g_iRealPictTime = 0;
            // The real picture count starts at 0, except that it starts at 2 when g_iCnt is 1.
            // ReTaking resets g_iCnt to 0.
            if (pri_clsCCD.g_iCnt == 1)
            {
                pri_clsCCD.g_iRealPictTime = 2;
            }

            // i_Stat is still 0 at this point, so m_iLoadFpgaFileFlg is set to 0 on every call.
            if (i_Stat == 0)
            {
                if (i_Stat == 0)
                {
                    pri_clsCCD.m_iLoadFpgaFileFlg = 0;
                }
            }
            // This init overload also receives the selected mode and the pano mode. Its result is
            // returned unchanged once IsEnabled has been restored.
            i_Stat = pri_clsCCDdll.iSetDeviceInit(pri_clsCCD.pri_iSelectMode, pri_clsCCD.typDigicephInf.iPanoMode, this);
            IsEnabled = bookEnbl;

            return i_Stat;
        }

        #endregion
        #endregion
        #endregion
    }
}
