/*
 * Runs the startup, shutdown and top-level button handling of the capture window, which talks to
 * the X-ray unit through command exchanges and keeps its working state in the shared pri_clsCCD
 * object. CreateWindow hands out a single instance; the constructor loads INI layout data and
 * opens the database, then Window_Loaded sets option flags, runs i_frmInit and calls
 * Window_Activated once to perform the device handshake (TM0, device init, then PE/PS/c1),
 * retrying init until a time limit before starting the 50 ms tmStart timer. Mode numbers are
 * classified by range: 0–5 panorama, 6–9 cephalo, 10 tomography. Closing sends PE to the unit,
 * disconnects the database and releases TWAIN. When the first command-line argument is "2", the
 * device and database work is skipped and only the window flags are set.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Markup;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Windows.Media.TextFormatting;
using System.IO;
using System.Security.Cryptography;

using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.ComponentModel;






namespace LanvoTor
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        #region 変数

        /// <summary>
        /// Display labels indexed by mode number; slots 8 and 9 hold empty strings, so a lookup at
        /// those indexes yields no text.
        /// </summary>
        public string[] mode_str =
        {
            "C-MODE", "P-MODE", "I-MODE", "D-MODE", "PANORAMA", "TMJ4", "CEPHALO", "NonBinnig-MODE", "", "", "ZOOM-MODE"
        };

        private object _objDesigneChanging = new object();
        private Storyboard _sbdStoryboard = new Storyboard();

        //イメージ保存用フォルダ
        private cls_Filectr pri_clsFile = new cls_Filectr();
        public int[] iElecPP = new int[6];

        //オプションリストのフラグ
        private bool _bOptionPanorama = true;
        /// <summary>
        /// These option flags are set again in Window_Loaded from the device info: tomography
        /// follows imodeTomo, both cephalo flags follow lModeCefa, and btnModeChange_Click later
        /// overrides the panorama and cephalo flags when the display mode is toggled.
        /// </summary>
        private bool _bOptionGakuKansetu = true;
        private bool _bOptionGakuShomen = true;
        private bool _bOptionJyogakudo = true;
        private bool _bOptionTomography = true;
        private bool _bOptionCephalo = true;
        private bool _bOptionCephaloTan = true;
        /// <summary>
        /// Shared state holder: the methods here read device settings from its typDigicephInf and
        /// keep the selected mode, status (pub_lStat), position (pub_lPlace) and picture counters
        /// in its fields.
        /// </summary>
        public clsCCD pri_clsCCD = new clsCCD();
        /// <summary>
        /// Command channel to the unit; its pub_booLanErr flag, once true, stops key handling and
        /// stops Window_Closing from sending the PE command.
        /// </summary>
        private clsCCDdll pri_clsCCDdll = new clsCCDdll();

        private CommonInfo ComInfo = new CommonInfo();
        private ExposeInfoData ExpInfoData = new ExposeInfoData();
        private ImageInfoData ImgInfoData = new ImageInfoData();
        private PatientInfoData PttInfoData = new PatientInfoData();
        private SystemInfoData SysInfoData = new SystemInfoData();

        private ExposeInfoData PreExpInfoData_I = new ExposeInfoData();
        private ExposeInfoData PreExpInfoData_D = new ExposeInfoData();
        private ExposeInfoData PreExpInfoData_Pano = new ExposeInfoData();
        private ExposeInfoData PreExpInfoData_TMJ4 = new ExposeInfoData();
        private ExposeInfoData PreExpInfoData_Ceph = new ExposeInfoData();

        /// <summary>
        /// Used by i_frmInit to create the temporary folder; this is a separate instance from
        /// pri_clsFile, whose name differs only in letter case.
        /// </summary>
        private cls_Filectr pri_ClsFile = new cls_Filectr();

        //Rs232c受付用タイマー
        public System.Windows.Forms.Timer tmStart = new System.Windows.Forms.Timer();

        //患者生年月日関連
        private typBirthday pri_Birthday = new typBirthday();

        //プログレスバー
        private ProgressBarWindow frmBlueProgressBar = new ProgressBarWindow();

        public string[] sDoctorName = new string[6];
        private List<TOrderList> pri_typOdr = new List<TOrderList>();
        public TPatient tPtt = new TPatient();
        /// <summary>
        /// voi_PttInfoDisp reads only the first entry, and only after GetPatientTable has returned
        /// true.
        /// </summary>
        public List<TPatient> lstPtt = new List<TPatient>();
        public TDevice tDevice = new TDevice();
        public List<TDevice> lstDev = new List<TDevice>();
        private TOrderList tOrderList = new TOrderList();
        public TEnv tEnv = new TEnv();
        public List<TDevice> lstDevInf = new List<TDevice>();

        private RadioButton[] _rbnCCDModeArray = new RadioButton[11];
        private RadioButton[] _rbnFPDModeArray = new RadioButton[4];
        private int _nSelectPatientID = -1;
        private string strOrgSavePath = "";
        private string CMOS_INI = "";

        /// <summary>
        /// Window_Activated sets its frame-rate flag to false when pri_clsCCD.pri_lFPS is 300 and
        /// to true for any other value.
        /// </summary>
        private NeoPleoraSDK clsNeoPleora = new NeoPleoraSDK();
        /// <summary>
        /// A second clsCCDdll instance that Window_Loaded initialises with InitComm(this); the
        /// handshake and shutdown commands go through pri_clsCCDdll instead.
        /// </summary>
        private clsCCDdll pri_clsRsCom = new clsCCDdll();

        #endregion 変数

        #region コンストラクタ・デストラクタ

        /// <summary>
        /// MainWindowのシングルトンのインスタンスを生成する
        /// </summary>
        /// <returns>シングルトンのインスタンス</returns>
        public static MainWindow CreateWindow()
        {
            // Window_Closing sets _WindowInstance back to null, so a call after the window has
            // closed builds a new window instead of returning the closed one.
            if (_WindowInstance == null)
            {
                _WindowInstance = new MainWindow();
                return _WindowInstance;
            }
            else
                return _WindowInstance;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private MainWindow()
        {
            // InitializeComponent must run first so the named controls touched later in this
            // constructor exist.
            InitializeComponent();
            // The Tick handler is wired now, but the timer only starts once Window_Activated
            // finishes the handshake and sets a 50 ms interval.
            tmStart.Tick += new EventHandler(tmStart_Tick);


            //使用する言語を解析する 27/07/16
            GetLang();
            //Messageをセットする
            CCDSetMessage();
            SetMessage();
            // Key shortcuts are handled by MainWindow_KeyDown, which ignores input until the
            // window has been activated.
            this.KeyDown += new KeyEventHandler(MainWindow_KeyDown);


            //レイアウトに関係するINIデータ読込
            bool boo = pri_clsCCD.ReadDigiCephIniString();
            // Without the INI data the window cannot be laid out, so it reports a setup error,
            // calls Close from inside the constructor and returns, skipping the database
            // connection and every layout step below.
            if (boo == false)
            {
                AdrMessageBox.Show(strGetString((int)E_NEOERR.NeoErrSetup), "", AdrMessageBox.EnBtnFlag.OK);
                Close();
                return;
            }

            //データベース接続（画像保存画面・オーダー登録・画像登録で使う）。BD通信チェックでは使わない
            if (Environment.GetCommandLineArgs()[1] != "2" && !DataBaseAccess.DataBaseConnecting())
            {
                // Reached only when the first argument is not "2" and the connection fails; with
                // "2" the && stops before DataBaseConnecting is called, so no connection is
                // attempted.
                AdrMessageBox.ShowSmall(RES_STR_FAIL_DBOPEN, "", AdrMessageBox.EnBtnFlag.OK);
                Close();
                return;
            }

            //レイアウト整形
            grdPanoButton.Margin = new Thickness(28, 28, 36, 56);   //120-64, 30-2, 36+0, 30+26)
            // The bite-wing radio buttons and their labels are hidden from the start; nothing in
            // this code shows them again.
            rdoBW_Normal.Visibility = System.Windows.Visibility.Hidden;
            rdoBW_BiteWing.Visibility = System.Windows.Visibility.Hidden;
            lblBW_Normal.Visibility = System.Windows.Visibility.Hidden;
            lblBW_BiteWing.Visibility = System.Windows.Visibility.Hidden;

            // The selection starts at the INI default mode; i_frmInit sets it to the same value
            // again and voi_btTomoStatSet may then move it to mode 1.
            pri_clsCCD.pri_iSelectMode = pri_clsCCD.typDigicephInf.iDefMode;

            //患者情報・テクニカル情報の非表示
            PttInfoDisp.Visibility = System.Windows.Visibility.Hidden;
            ucDoctorName.Visibility = System.Windows.Visibility.Hidden;
            lblPhotographer.Visibility = System.Windows.Visibility.Hidden;

            // Runs last, after the INI data and the database connection are in place.
            CheckDataPath();
        }
        void MainWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // Shortcuts work only after Window_Activated has set pri_booActive and while no LAN
            // error is flagged; they are also dropped while the doctor-name control is disabled or
            // when the first argument is "2".
            if ((pri_booActive) && (pri_clsCCDdll.pub_booLanErr == false))
            {
                if (ucDoctorName.IsEnabled != true)
                {
                    return;
                }

                string[] strCmd = Environment.GetCommandLineArgs();
                if (strCmd[1] == "2")
                {
                    return;
                }

                // The mask test checks only the Ctrl and Alt bits, so Ctrl+Alt+Shift+T still
                // matches (Shift is masked out) while Ctrl+T alone does not; matched keys T, H, P
                // and C are all passed on to voi_SndKeyFunc.
                if ((e.Key == Key.T) & ((e.KeyboardDevice.Modifiers & (ModifierKeys.Alt | ModifierKeys.Control)) == (ModifierKeys.Alt | ModifierKeys.Control)))
                {
                    voi_SndKeyFunc(Key.T);
                }
                else if ((e.Key == Key.H) & ((e.KeyboardDevice.Modifiers & (ModifierKeys.Alt | ModifierKeys.Control)) == (ModifierKeys.Alt | ModifierKeys.Control)))
                {
                    voi_SndKeyFunc(Key.H);
                }
                else if ((e.Key == Key.P) & ((e.KeyboardDevice.Modifiers & (ModifierKeys.Alt | ModifierKeys.Control)) == (ModifierKeys.Alt | ModifierKeys.Control)))
                {
                    voi_SndKeyFunc(Key.P);
                }
                else if ((e.Key == Key.C) & ((e.KeyboardDevice.Modifiers & (ModifierKeys.Alt | ModifierKeys.Control)) == (ModifierKeys.Alt | ModifierKeys.Control)))
                {
                    voi_SndKeyFunc(Key.C);
                }
            }
        }

        /// <summary>
        /// ウィンドウの終了処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // iStat receives the result of each shutdown command but is not examined afterwards,
            // so a failed send does not stop closing.
            int iStat = 0;
            string[] strCmd = Environment.GetCommandLineArgs();

            // With argument "2" the unit was never initialised, so the frame-transfer unload and
            // the shutdown commands are skipped.
            if (strCmd[1] != "2")
            {
                //Neoﾌﾟﾚｵﾗ画像転送機能 終了
                NeoPleoraSDK.NeoPleoraSDK_Unload();

                //「PE終了」送信
                if (pri_booActive == true)
                {
                    if (pri_clsCCDdll.pub_booLanErr == false)
                    {
                        // In test mode "t0" goes out before "PE"; the timer is stopped after each
                        // send so no further Tick polling runs once the unit has been told to end.
                        if (pri_clsCCD.typDigicephInf.lModeTest == 1)
                        {
                            pri_clsCCDdll.iSendCommandAck(this, "t0", ref iStat);
                            tmStart.Enabled = false;
                        }

                        pri_clsCCDdll.iSendCommandAck(this, "PE", ref iStat);
                        tmStart.Enabled = false;
                    }
                }
            }

            // Set on both close paths (End button and any other close) before the database and
            // TWAIN are released.
            iCloseFlg = 1;

            //データベース切断
            DataBaseAccess.DataBaseDisConnecting();

            // シングルトンインスタンスの解除
            _WindowInstance = null;
            //TWAIN終了
            NEO_CEPH_CL_TWAIN_UI.DSUI_Uninitialize();
            // The TWAIN UI is uninitialised before the data source is closed.
            NEO_CEPH_CL_TWAIN_UI.DSUI_CloseDS();

            // Hides any wait dialog and the progress window that Window_Activated may have left
            // owned by this window.
            Wait.CloseWaitForm();
            frmBlueProgressBar.Hide();
        }

        //画面の「End」ボタン押下時
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            //効かない場合はタイマーを停止する
            tmStart.Enabled = false;

            //余分に撮影し
            if ((!IsTomo(pri_clsCCD.pri_iSelectMode) && (pri_clsCCD.g_iRealPictTime > 0)) || (IsTomo(pri_clsCCD.pri_iSelectMode) && (pri_clsCCD.g_iRealPictTime >= 8)))
            {
                // Reached when unsaved frames remain: any positive g_iRealPictTime outside
                // tomography, or at least 8 in tomography. Yes saves them; No asks a second
                // question, and closing is cancelled unless that one is answered Yes.
                if (AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.PanoramicMessage12), "", AdrMessageBox.EnBtnFlag.YesNo) == AdrMessageBox.EnResult.YES)
                {
                    // vSetStat stores 12 in pub_lStat and then refreshes buttons and display; the
                    // following check continues only if the status is still 12 after that refresh.
                    vSetStat(12);

                    //保存中は回転しないように
                    if (pri_clsCCD.pub_lStat == 12)
                    {
                        // Tomography frames are saved in whole blocks of iMaxFrame: 16 or more
                        // pictures save two blocks (iMaxFrame 100 gives g_iExpNum 200 and g_iCnt
                        // 2), 8 to 15 save one block; other modes leave g_iExpNum unchanged.
                        if (IsTomo(pri_clsCCD.pri_iSelectMode) && pri_clsCCD.g_iRealPictTime >= 16)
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
                            // SaveProc is started here only for tomography; every mode then waits
                            // on the same save-thread end flag.
                            SaveProc();
                        }
                        // Loops on the UI thread, rewriting the saving message, until
                        // ImageSaveThreadClass reports its thread has ended; ReConstruct runs only
                        // after that.
                        while (ImageSaveThreadClass.bThreadEndFlg == false)
                        {
                            SetDispMessage(RES_STR_MES_6);  //saving
                        }
                        ReConstruct();
                    }
                }
                else
                {
                    if (AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.PrintMessage4), "", AdrMessageBox.EnBtnFlag.YesNo) != AdrMessageBox.EnResult.YES)
                    {
                        return;
                    }
                }
                // Cleared once the user has chosen to continue, so the unsaved-frame check does
                // not fire again.
                pri_clsCCD.g_iRealPictTime = 0;
            }

            // The current mode's parameters, the default mode and the X-ray parameters are written
            // before Close, because Window_Closing itself saves none of them.
            SetParam(pri_clsCCD.i_GetMode());

            // 初期起動時の撮影モードを保存
            SaveDefMode();
            pri_clsCCD.SaveXrayParameter(pri_clsCCD.i_GetMode());

            iCloseFlg = 1;
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // When the mode/order grid is visible the window is centred and focus goes to its own
            // close button; otherwise the standard End button gets focus.
            if (grdModeOrder.Visibility == System.Windows.Visibility.Visible)
            {
                MultiDisplay.CenterizeWindow_ForNeoPremDefault(this);
                btnClose2.Focus();
            }
            else
            {
                btnClose.Focus();
            }

            OrgFileDel();

            // When imodeShukon is 0 the matching label and radio button are hidden; they are not
            // hidden again elsewhere in this code.
            if (pri_clsCCD.typDigicephInf.imodeShukon == 0)
            {
                lblShukon.Visibility = System.Windows.Visibility.Hidden;
                rbnShukon.Visibility = System.Windows.Visibility.Hidden;
            }

            // Communication is set up before i_frmInit and before Window_Activated sends the first
            // command.
            pri_clsRsCom.InitComm(this);

            boo_FilePathCheck();


            //機能ライセンスによるｵﾌﾟｼｮﾝ項目の決定
            _bOptionPanorama = true;            //パノラマ設定
            _bOptionGakuKansetu = true;         //側貌　顎関節撮影オプションは、パノラマIDと合せて非表示。@2016.10.26
            _bOptionGakuShomen = true;          //側貌設定
            _bOptionJyogakudo = true;           //咬合設定
            // The first four flags are fixed to true; tomography depends on imodeTomo being
            // exactly 1, and i_frmInit's call to voi_btTomoStatSet re-derives it from imodeTomo
            // being 0.
            if (pri_clsCCD.typDigicephInf.imodeTomo == 1)
            {
                _bOptionTomography = true;      //断層設定
            }
            else
            {
                _bOptionTomography = false; //断層設定
            }
            if (pri_clsCCD.typDigicephInf.lModeCefa == 0)
            {
                _bOptionCephalo = false;        //側貌設定無し2018.01.17
                _bOptionCephaloTan = false;
            }
            else
            {
                _bOptionCephalo = true;
                _bOptionCephaloTan = true;
            }

            //ccd表示
            _NowMode = DispMode.CCD;

            //ボタン表示
            DispModeChange(_NowMode);

            //撮影変数等初期化
            m_bCM = false;

            //モードで値切り替え
            int iMode = pri_clsCCD.i_GetMode();

            //初期化処理
            if (i_frmInit() != 0)
            {
                //起動失敗
                m_BooLoad = false;
                // A failed init leaves m_BooLoad false, shows the startup error and closes before
                // the handshake in Window_Activated is ever attempted.
                AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.NeoCephError_1003), "", AdrMessageBox.EnBtnFlag.OK);
                Close();
                return;
            }
            else
            {
                //パラメータ読み込み
                btnLoad(iMode);

                // Set only after btnLoad has applied the parameters for the current mode.
                m_BooLoad = true;

                //初期化のためにアクティブ処理を一度呼ぶ
                pri_booActive = false;

                // Maps the default mode range to a scene state, for example iDefMode 7 is in 6–9
                // so IsCeph gives 2; btnReady_Click repeats the same mapping before each exposure.
                if (IsPano(pri_clsCCD.typDigicephInf.iDefMode))
                {
                    pri_iSenceStat = 1;
                }
                else if (IsCeph(pri_clsCCD.typDigicephInf.iDefMode))
                {
                    pri_iSenceStat = 2;
                }
                else if (IsTomo(pri_clsCCD.typDigicephInf.iDefMode))
                {
                    pri_iSenceStat = 3;
                }
                else
                {
                    pri_iSenceStat = 0;
                }

                // pri_booActive was just forced to false, and Window_Activated only runs its
                // handshake branch while that flag is false, so this call performs the startup
                // handshake now.
                Window_Activated(sender, e);
            }

            // Set at the very end, after the handshake, so any earlier step runs with booClickBeep
            // still at its prior value.
            booClickBeep = true;

        }

        /// <summary>
        /// 撮影アングルの切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnModeChange_Click(object sender, RoutedEventArgs e)
        {
            // Toggles between the CCD and FPD displays; the panorama and cephalo flags go false
            // for FPD and true for CCD before DispModeChange rebuilds the buttons for the new
            // mode.
            if (_NowMode == DispMode.CCD)
            {
                _bOptionPanorama = false;   //パノラマフラグ
                _bOptionCephalo = false;    //セファロフラグ
                _NowMode = DispMode.FPD;
            }
            else
            {
                _bOptionPanorama = true;    //パノラマフラグ
                _bOptionCephalo = true;    //セファロフラグ
                _NowMode = DispMode.CCD;
            }

            DispModeChange(_NowMode);
        }

        /// <summary>
        /// 撮影準備完了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReady_Click(object sender, RoutedEventArgs e)
        {
            // Each early return leaves _readyRunnning untouched, because these guards run before
            // it is set.
            if (btnReadyOn.Visibility == System.Windows.Visibility.Visible)
            {
                return;
            }

             //computer busy with previous exposure
            if (pri_clsCCD.g_b232Recvng == true)
            {
                return;
            }
            if (pri_clsCCD.typDigicephInf.iDefMode == -1)
            {
                return;
            }

            // Guards against a second click starting another exposure while this handler is still
            // running, for example while a message box from MaxDataCheck is open.
            if (_readyRunnning)
            {
                return;
            }

            _readyRunnning = true;

            // Reference-data files are checked only outside calibration mode; on failure the guard
            // is released first so a later click can try again.
            if (!pri_booCalibModeFlag
                    && MaxDataCheck(pri_clsCCD.typDigicephInf.iDefMode) == false)
            {
                _readyRunnning = false;
                return;
            }

            pri_clsCCD.voi_ClickBeep();

            if (IsPano(pri_clsCCD.typDigicephInf.iDefMode))
            {
                pri_iSenceStat = 1;
            }
            else if (IsCeph(pri_clsCCD.typDigicephInf.iDefMode))
            {
                pri_iSenceStat = 2;
            }
            else if (IsTomo(pri_clsCCD.typDigicephInf.iDefMode))
            {
                pri_iSenceStat = 3;
            }
            else
            {
                pri_iSenceStat = 0;
            }
            // The scene state and mode are refreshed on every click because the selection may have
            // changed since startup.
            pri_clsCCD.iMode = pri_clsCCD.i_GetMode();

            //管電圧・管電流値取得
            pri_clsCCD.typDigicephInf.lVolt = ucDenatsu.Value;
            // Tube voltage and current are read from the on-screen controls just before
            // SaveDefMode and SaveXrayParameter run; voi_NumDisp performs the opposite copy.
            pri_clsCCD.typDigicephInf.lElec = ucDenryu.Value;

            // パネルにDB表示されている値を保存
            SaveDefMode();
            pri_clsCCD.SaveXrayParameter(pri_clsCCD.i_GetMode());


            // xionとの通信が終了時
            m_bUnload = false;

            //start the X-Ray ! 
            voi_StartFunc();

            // Released only after voi_StartFunc returns, so clicks made during the start sequence
            // are dropped.
            _readyRunnning = false;
        }


        /// <summary>
        /// 撮影リセットボタンクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            // No reset while a serial reception is in progress; the _resetRunnning guard below
            // likewise drops a repeat click while voi_ResetFunc runs.
            if (pri_clsCCD.g_b232Recvng == true)
            {
                return;
            }

            if (_resetRunnning)
            {
                return;
            }

            _resetRunnning = true;

            pri_clsCCD.voi_ClickBeep();

            voi_ResetFunc();

            _resetRunnning = false;
        }

        /// <summary>
        /// 撮影最大データファイル削除チェック 
        /// </summary>
        /// <param name="iCheckDefMode"></param>
        private bool MaxDataCheck(int iCheckDefMode)
        {
            // Despite its name, this ends up true only when MaxDataSearch finds both files; a mode
            // outside 0–10 keeps the initial false, so btnReady_Click stops there.
            bool boo_NotFile = false;           //Max画像ファイルが存在しない場合 TRUE

            if (IsPano(iCheckDefMode))
            {
                // パノラマ
                boo_NotFile = MaxDataSearch(pri_clsCCD.g_strMax_DataFilePath_P);
            }
            else if (IsCeph(iCheckDefMode))
            {
                // Cephalo modes pick their folder by number: 6 and 7 share the CE_LA path, 8 uses
                // CE_PA and 9 uses CE_OC.
                if ((iCheckDefMode == 6) || (iCheckDefMode == 7))       //拡張前頭面規格、拡張側貌規格の時
                {
                    // セファロ
                    boo_NotFile = MaxDataSearch(pri_clsCCD.g_strMax_DataFilePath_CE_LA);
                }
                else if (iCheckDefMode == 8)       //拡張正貌規格の時
                {
                    // セファロ
                    boo_NotFile = MaxDataSearch(pri_clsCCD.g_strMax_DataFilePath_CE_PA);
                }
                else if (iCheckDefMode == 9)       //拡張オクルー規格の時
                {
                    // セファロ
                    boo_NotFile = MaxDataSearch(pri_clsCCD.g_strMax_DataFilePath_CE_OC);
                }
            }
            else if (IsTomo(iCheckDefMode))
            {
                // 断層
                boo_NotFile = MaxDataSearch(pri_clsCCD.g_strMax_DataFilePath_TOMO);
            }

            return boo_NotFile;

        }

        private bool MaxDataSearch(string DataFilePath)
        {
            // Both files are always checked, so when both are missing two message boxes appear in
            // turn before false is returned.
            bool bResult = true;

            //１枚目
            if (File.Exists(DataFilePath + @"\0001.raw") == false)
            {
                AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.CPC07) + "\n" + DataFilePath + @"\0001.raw", "", AdrMessageBox.EnBtnFlag.OK);
                bResult = false;
            }

            //２枚目
            if (File.Exists(DataFilePath + @"\0002.raw") == false)
            {
                AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.CPC07) + "\n" + DataFilePath + @"\0002.raw", "", AdrMessageBox.EnBtnFlag.OK);
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        private int i_frmInit()
        {
            // Returned unchanged as 0; Window_Loaded treats any nonzero value as a startup
            // failure.
            int iRet = 0;

            pri_clsCCD.pri_iSelectMode = pri_clsCCD.typDigicephInf.iDefMode;  //選択モードの初期化

            //アクティブフラグ
            pri_booActive = false;

            //ステータス
            pri_clsCCD.pub_lStat = 0;
            pri_clsCCD.pub_lPlace = 0;
            pri_iSenceStat = 0;

            // The status, scene and communication flags are all cleared before any command is
            // sent, so the handshake starts from a known state.
            pub_booLanErr = false;
            booSensChging = false;
            booSubCall = false;

            pri_iRcvXonFlag = 0;                //通信最中に送られたXOFFフラグ
            pri_clsCCD.g_b232Recvng = false;    //受信中フラグ
            // Set to 1 so the FPGA file is loaded on the next pass; the field's own comment says 0
            // means already loaded.
            pri_clsCCD.m_iLoadFpgaFileFlg = 1;  //Fpgaファイル読込フラグ (1:読込実施 0:読込後以降)

            pri_strTmpDir = System.IO.Path.GetTempPath();
            // Makes sure the temp path ends with a backslash before the folder name is appended.
            if (pri_strTmpDir.Substring(pri_strTmpDir.Length - 1, 1) != "\\")
            {
                pri_strTmpDir += '\\';
            }

            // The folder name is a timestamp followed by "$"; hh is the 12-hour field, so 2 AM and
            // 2 PM both give 02. If the folder cannot be created the path is left empty.
            pri_strTmpDir = pri_strTmpDir + string.Format("{0:yyyyMMddhhmmss}", DateTime.Now) + "$";
            bool bRet = pri_ClsFile.bCreateFolder(pri_strTmpDir);
            if (bRet == false)
            {
                pri_strTmpDir = "";
            }

            //モード設定取得
            voi_SetSelectMode();

            // Voltage control range is 60–90 and current control range is 2–12, set before any
            // value is shown.
            ucDenatsu.maxValue = 90;
            ucDenatsu.minValue = 60;
            ucDenryu.maxValue = 12;
            ucDenryu.minValue = 2;
            // Must run before voi_subBtnSet, because it can move pri_iSelectMode to mode 1 when
            // tomography is off and the default mode is tomography.
            voi_btTomoStatSet();
            SetDispMessage("");
            //セレクトモードに合わせてボタンを使用禁止・可能に
            voi_subBtnSet(pri_clsCCD.pri_iSelectMode);

            //断層撮影の枚数・位置の設定
            switch (pri_clsCCD.typDigicephInf.iTomoMode)
            {
                // iTomoMode acts as two bits: the low bit sets pri_iTomoCount and the high bit
                // sets pri_iTomoPos, so 3 gives both 1; values outside 0–3 leave both unchanged.
                case 0:
                    pri_iTomoCount = 0;
                    pri_iTomoPos = 0;
                    break;
                case 1:
                    pri_iTomoCount = 1;
                    pri_iTomoPos = 0;
                    break;
                case 2:
                    pri_iTomoCount = 0;
                    pri_iTomoPos = 1;
                    break;
                case 3:
                    pri_iTomoCount = 1;
                    pri_iTomoPos = 1;
                    break;
            }

            return iRet;

        }



        //---------
        // Neo フォームの設定パラメータ処理
        //---------

        private void voi_NumDisp(int iMode)
        {
            int iWork;

            // Mode 0 shows the stored voltage; any other value shows the stored current, each cast
            // to int for the control.
            if (iMode == 0)		//**********管電圧
            {
                iWork = (int)pri_clsCCD.typDigicephInf.lVolt;
                ucDenatsu.Value = iWork;
            }
            else		//**********管電流
            {
                iWork = (int)pri_clsCCD.typDigicephInf.lElec;
                ucDenryu.Value = iWork;
            }
        }

        //=============== Patient情報表示 ==================
        private void voi_PttInfoDisp()
        {
            // Does nothing when GetPatientTable returns false; otherwise age in years and
            // remaining months come from the first patient's birthday.
            int iAge;
            int iMonth;

            //患者情報表示
            if ((GetPatientTable() == false))
            {
                return;
            }

            // 年齢計算
            AdrCommon.GetAge(lstPtt[0].dtBirthDay.Year, lstPtt[0].dtBirthDay.Month, lstPtt[0].dtBirthDay.Day, out iAge, out iMonth);

            // 患者情報表示
            SetPatientInfo(
                lstPtt[0].strDispPttId,          //患者ＩＤ
                lstPtt[0].strName,               //患者名
                lstPtt[0].strNameK,              //患者名(カタカナ)
                iAge,                            //患者年齢
                iMonth,                          //患者年齢の残り月数
                int.Parse(lstPtt[0].strSex)      //患者性別
                );
        }

        // TOMO FUNCTION STATUS SET
        private void voi_btTomoStatSet()
        {
            //TOMO機能OFFのとき
            if (pri_clsCCD.typDigicephInf.imodeTomo == 0)
            {
                // With tomography turned off, a tomography default is replaced by selection mode
                // 1, which IsPano treats as a panorama mode.
                _bOptionTomography = false; //断層設定
                if (IsTomo(pri_clsCCD.typDigicephInf.iDefMode)) //断層設定時
                {
                    pri_clsCCD.pri_iSelectMode = 1;
                }
            }
            else
            {
                _bOptionTomography = true; //断層設定
            }
        }

        public bool IsPano(int mode)
        {
            // Panorama modes are 0 through 5 inclusive; IsTMJ's 3–5 is a subset, so TMJ modes also
            // count as panorama.
            bool boo = false;

            if ((0 <= mode) && (mode <= 5))
            {
                boo = true;
            }
            else
            {
                boo = false;
            }

            return boo;
        }

        public bool IsCeph(int mode)
        {
            // Cephalo modes are 6 through 9 inclusive; IsCephSensor uses the same range.
            bool boo = false;

            if ((6 <= mode) && (mode <= 9))
            {
                boo = true;
            }
            else
            {
                boo = false;
            }

            return boo;
        }

        public bool IsTomo(int mode)
        {
            // Tomography is the single mode 10.
            bool boo = false;

            if (mode == 10)
            {
                boo = true;
            }
            else
            {
                boo = false;
            }

            return boo;
        }
        public bool IsTMJ(int mode)
        {
            // Modes 3 to 5 only, all inside the panorama range.
            bool boo = false;

            if ((3 <= mode) && (mode <= 5))
            {
                boo = true;
            }
            else
            {
                boo = false;
            }

            return boo;
        }

        public bool IsPanoSensor(int mode)
        {
            // The panorama sensor serves modes 0–5 and also tomography mode 10.
            bool boo = false;

            if (((0 <= mode) && (mode <= 5)) || (mode == 10))
            {
                boo = true;
            }
            else
            {
                boo = false;
            }

            return boo;
        }

        public bool IsCephSensor(int mode)
        {
            // Same range as IsCeph: modes 6 through 9.
            bool boo = false;

            if ((6 <= mode) && (mode <= 9))
            {
                boo = true;
            }
            else
            {
                boo = false;
            }

            return boo;
        }

        private void voi_subBtnSet(int mode)
        {
            // The enable state follows the passed mode (0–10), while the checked state follows
            // i_GetMode's index, which uses other numbers: 0–2 for normal speed, 3–5 for fast and
            // 13–16 for tomography choices.
            int iModeIdx = 0;

            iModeIdx = pri_clsCCD.i_GetMode();

            if (IsPano(mode))
            {
                // TMJ modes offer no speed or tomography choices, so all six buttons are disabled
                // and both speed buttons unchecked.
                if (IsTMJ(mode))
                {
                    rbnSpeedFast.IsEnabled = false;
                    rbnSpeedNomal.IsEnabled = false;
                    rbnTomo1Pic.IsEnabled = false;
                    rbnTomo3Pic.IsEnabled = false;
                    rbnTomoLeft.IsEnabled = false;
                    rbnTomoRight.IsEnabled = false;

                    rbnSpeedFast.IsChecked = false;
                    rbnSpeedNomal.IsChecked = false;
                }
                else
                {
                    rbnSpeedFast.IsEnabled = true;
                    rbnSpeedNomal.IsEnabled = true;
                    rbnTomo1Pic.IsEnabled = false;
                    rbnTomo3Pic.IsEnabled = false;
                    rbnTomoLeft.IsEnabled = false;
                    rbnTomoRight.IsEnabled = false;

                    // Example: index 4 falls in 3–5 and checks Fast; an index outside 0–5 clears
                    // both speed buttons.
                    if ((0 <= iModeIdx) && (iModeIdx <= 2))
                    {
                        rbnSpeedNomal.IsChecked = true;
                    }
                    else if ((3 <= iModeIdx) && (iModeIdx <= 5))
                    {
                        rbnSpeedFast.IsChecked = true;
                    }
                    else
                    {
                        rbnSpeedFast.IsChecked = false;
                        rbnSpeedNomal.IsChecked = false;
                    }
                }
            }
            else if (IsCeph(mode))
            {
                // Cephalo modes offer no speed or tomography choices.
                rbnSpeedFast.IsEnabled = false;
                rbnSpeedNomal.IsEnabled = false;
                rbnTomo1Pic.IsEnabled = false;
                rbnTomo3Pic.IsEnabled = false;
                rbnTomoLeft.IsEnabled = false;
                rbnTomoRight.IsEnabled = false;

                rbnSpeedFast.IsChecked = false;
                rbnSpeedNomal.IsChecked = false;
            }
            else if (IsTomo(mode))
            {
                rbnSpeedFast.IsEnabled = false;
                rbnSpeedNomal.IsEnabled = false;
                rbnTomo1Pic.IsEnabled = true;
                rbnTomo3Pic.IsEnabled = true;
                rbnTomoLeft.IsEnabled = true;
                rbnTomoRight.IsEnabled = true;

                rbnSpeedFast.IsChecked = false;
                rbnSpeedNomal.IsChecked = false;

                // Indexes 13–16 combine picture count and side: 13 is one picture left, 14 three
                // left, 15 one right and 16 three right; any other index leaves the tomography
                // buttons as they were.
                if (iModeIdx == 13)
                {
                    rbnTomo1Pic.IsChecked = true;
                    rbnTomo3Pic.IsChecked = false;
                    rbnTomoLeft.IsChecked = true;
                    rbnTomoRight.IsChecked = false;
                }
                else if (iModeIdx == 14)
                {
                    rbnTomo1Pic.IsChecked = false;
                    rbnTomo3Pic.IsChecked = true;
                    rbnTomoLeft.IsChecked = true;
                    rbnTomoRight.IsChecked = false;
                }
                else if (iModeIdx == 15)
                {
                    rbnTomo1Pic.IsChecked = true;
                    rbnTomo3Pic.IsChecked = false;
                    rbnTomoLeft.IsChecked = false;
                    rbnTomoRight.IsChecked = true;
                }
                else if (iModeIdx == 16)
                {
                    rbnTomo1Pic.IsChecked = false;
                    rbnTomo3Pic.IsChecked = true;
                    rbnTomoLeft.IsChecked = false;
                    rbnTomoRight.IsChecked = true;
                }
            }
        }

        /// <summary>
        /// アクティブ時の撮影モード選択処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Activated(object sender, EventArgs e)
        {

            // With argument "2" the window is marked active without any device handshake.
            if (System.Environment.GetCommandLineArgs()[1] != "2")
            {
                // Main-formがアクティブになった時(起動時)

                if (pri_booActive == false)
                {
                    // Set first so later activations skip this whole block; the handshake runs
                    // once per time the flag is false.
                    pri_booActive = true;
                    voi_btEnabledSet(false);

                    // The cursor is switched to the default arrow for the prompt and restored once
                    // OK is chosen.
                    System.Windows.Forms.Cursor objCur = System.Windows.Forms.Cursor.Current;
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                    // Cancel flags a LAN error before closing, so Window_Closing skips the PE
                    // command to the unit.
                    if (AdrMessageBox.ShowSmall(RES_STR_MES_9, "", AdrMessageBox.EnBtnFlag.OKCancel, AdrMessageBox.EnResult.OK) == AdrMessageBox.EnResult.CANCEL)
                    {
                        //ﾈｯﾄﾜｰｸ接続切断用
                        pri_clsCCDdll.pub_booLanErr = true;
                        Close();
                        return;
                    }
                    System.Windows.Forms.Cursor.Current = objCur;

                    SetDispMessage(RES_STR_MES_12);

                    //NST用CEPH/TMJ統合撮影時は放射禁止
                    if (IsTomo(pri_clsCCD.pri_iSelectMode))
                    {
                        // Recorded so the TM0 decision inside the loop knows a tomography mode was
                        // selected.
                        boo_OrderTomoMode = true;
                    }

                    // Cleared so the TM0 step in the loop runs again on this activation.
                    IsSendTMx = false;              //TMx送信完了フラグ       2017.01.20


                    l_RcvDeviceSetting();

                    // The INI data is reloaded after the device settings are received and before
                    // pri_lFPS is used for the frame-rate choice.
                    pri_clsCCD.ReloadReadDigiCephIniString();


                    if (pri_clsCCD.pri_lFPS == 300)
                    {
                        clsNeoPleora.setbFrameRate(false);
                    }
                    else
                    {
                        clsNeoPleora.setbFrameRate(true);
                    }

                    int iStat = 0;

                    // Each pass tries TM0 once, then device init, then PE/PS/c1, and exits on
                    // success. A failed init starts the progress bar, breaks once JudgTransitTime
                    // reports the retry time is used up, and otherwise resets iStat to retry.
                    while (true)
                    {
                        //■■■■ TM0送信 ■■■■
                        if ((pri_clsCCD.typDigicephInf.imodeTomo == 1)
                                && (IsSendTMx == false))
                        {
                            int iStat1 = 0;

                            // TM0 is sent when the selected mode is not tomography, or when
                            // tomography was selected and boo_TomoCephMoveChk is false; if neither
                            // holds, iStat1 stays 0 and IsSendTMx is still set without a send.
                            if (IsTomo(pri_clsCCD.pri_iSelectMode) == false
                                || (boo_OrderTomoMode == true 
                                    && boo_TomoCephMoveChk == false))
                            {
                                tmStart.Enabled = false;
                                pri_clsCCDdll.iSendCommandAck(this, "TM0", ref iStat1);
                                // A TM0 failure closes at once, with no retry, after logging and
                                // showing the command name.
                                if (iStat1 != 0)
                                {
                                    tmStart.Enabled = false;
                                    AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : TM0", "", AdrMessageBox.EnBtnFlag.OK);
                                    AdrCommon.LogOutput(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : TM0", "Ceph_C_Err");
                                    Wait.CloseWaitForm();
                                    Close();
                                    return;
                                }
                            }

                            if (iStat1 == 0)
                            {
                                IsSendTMx = true;       //TMx初回送信完了フラグ
                            }
                        }

                        //■■■■初期化処理■■■■
                        if (iStat == 0)
                        {
                            // With tomography enabled each init attempt waits one second with the
                            // timer stopped.
                            if (pri_clsCCD.typDigicephInf.imodeTomo == 1)
                            {
                                tmStart.Enabled = false;
                                Thread.Sleep(1000);
                            }

                            iStat = pri_clsCCDdll.iSetDeviceInit(this);
                        }

                        //■■■■ PE/PS/c1送信 ■■■■
                        if (iStat == 0)
                        {
                            int iStat2 = 0;

                            // PE, PS and c1 are chained: each is sent only if the previous one
                            // succeeded, and any failure closes without retry, unlike a failed
                            // init.
                            pri_clsCCDdll.iSendCommandAck(this, "PE", ref iStat2);
                            if (iStat2 == 0)
                            {
                                // X線本体ﾓｰﾄﾞ設定
                                pri_clsCCDdll.iSendCommandAck(this, "PS", ref iStat2);
                            }

                            if (iStat2 == 0)
                            {
                                pri_clsCCDdll.iSendCommandAck(this, "c1", ref iStat2);
                            }

                            if (iStat2 != 0)
                            {
                                tmStart.Enabled = false;
                                AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : PS/c1", "", AdrMessageBox.EnBtnFlag.OK);
                                AdrCommon.LogOutput(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : PS/c1", "Ceph_C_Err");
                                Wait.CloseWaitForm();
                                Close();
                                return;
                            }
                        }

                        if (iStat == 0)
                        {
                            // Status 20 is set only after init and all three commands succeed.
                            vSetStat(20);
                        }

                        if (iStat == 0)
                        {
                            break;
                        }

                        //BLUEプログレス処理
                        if (!boo_initProg)
                        {
                            // The progress window is set up once, on the first failed pass; a
                            // retry time of 30 gives an ElapsedTime of 29500.
                            boo_initProg = true;
                            dtStTime = DateTime.Now;
                            SetDispMessage("");
                            frmBlueProgressBar.Owner = this;
                            frmBlueProgressBar.ElapsedTime = pri_clsCCD.g_iInitRetryTime_Boot * 1000 - 500;
                            frmBlueProgressBar.TimerMode = true;
                        }

                        if (JudgTransitTime(dtStTime, 2, pri_clsCCD.g_iInitRetryTime_Boot))
                        {
                            frmBlueProgressBar.Hide();
                            boo_initProg = false;
                            break;
                        }
                        // iStat is reset so the next pass attempts init again; the loop can only
                        // leave through the success break or the timeout break.
                        iStat = 0;
                    }

                    if (boo_initProg == true)
                    {
                        frmBlueProgressBar.Hide();
                        boo_initProg = false;
                    }

                    // Only after a successful handshake does the 50 ms timer start running the
                    // Tick handler.
                    if (iStat == 0)
                    {
                        //運用開始
                        tmStart.Interval = 50;
                        tmStart.Enabled = true;
                    }
                    else
                    {
                        // A timeout leaves iStat nonzero; the LAN error flag set here keeps
                        // Window_Closing from sending PE and MainWindow_KeyDown from acting.
                        pri_clsCCDdll.pub_booLanErr = true;
                        tmStart.Enabled = false;
                        vErrCodeMsgBox2(iStat, strGetString((int)E_RESOURCEID.PanoramicMessage13));
                        frmBlueProgressBar.Hide();
                        Close();
                        return;
                    }
                }
            }
            else
            {
                pri_booActive = true;
            }
        }


        /// <summary>
        /// 現在のステータスを更新する
        /// </summary>
        /// <param name="lStat">設定するステータス値</param>
        public void vSetStat(long lStat)
        {
            // Logs the old and new status, then stores the new one before the dependent display
            // methods read it.
            Console.WriteLine("Stat " + pri_clsCCD.pub_lStat + " => " + lStat);
            pri_clsCCD.pub_lStat = lStat;

            // Statuses 1, 3, 4, 5, 6, 100 and 101 also reset pub_lPlace to 0; for example
            // vSetStat(20) from the handshake leaves it unchanged.
            if (lStat == 1 || lStat == 3 || lStat == 4 || lStat == 5 || lStat == 6 || lStat == 101 || lStat == 100)
            {
                pri_clsCCD.pub_lPlace = 0;
            }

            // Buttons and status display are refreshed after every change, so callers such as
            // btnClose_Click may see pub_lStat altered by these calls.
            voi_btStatSet();
            vStatDisp();
        }

        #endregion 関数

    }
}
