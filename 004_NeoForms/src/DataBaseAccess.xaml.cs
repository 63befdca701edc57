/*
 * Builds four WPF pieces: a single wait window that runs the database connection, a thumbnail tile
 * control, a bounded integer slider control, and a converter for slider values. DataBaseConnecting
 * drops any existing connection and starts WorkerStaticDBConnect on a background thread, which
 * retries once per second and reports through static fields shared with the UI thread: the connect
 * state, the failure count and the cancel flag. The UI thread polls these fields while pumping
 * messages with DoEvents. If the retry budget runs out, it shows the wait window and restarts the
 * worker until the connection opens or Cancel is pressed. The two controls keep their stored
 * values and their visual parts in step, and they raise their own events.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace LanvoTor{

    #region ======================　イベント　========================
    public partial class DataBaseAccess: Window{

        #region ---------------------　変数宣言　---------------------

        /// <summary>
        /// Shared single window. CreateWindow fills it and Window_Closing clears it, so at most one
        /// wait window exists through CreateWindow.
        /// </summary>
        private static DataBaseAccess _WindowInstance;
        private AdrDefine.EnDialogResult _enDialogResult;
        /// <summary>
        /// The Cancel button and DataBaseConnecting both set this flag. The worker thread reads it,
        /// so it is static and not tied to a window instance.
        /// </summary>
        private static bool _blnCancel;//中断フラグ

        /// <summary>
        /// Written by the worker thread and polled by DataBaseConnecting. Close means no result
        /// yet, or the last attempt failed for a reason other than bad credentials.
        /// </summary>
        private enum EnConnectState{Close,//初期値(未接続)
                                            Open,//接続完了
                                            InvalidIdPassword,//IDかパスワードが無効
        }

        /// <summary>
        /// DataBaseConnecting resets this to Close at the start of each call. Only the worker moves
        /// it to Open or InvalidIdPassword, and it returns right after doing so.
        /// </summary>
        private static EnConnectState _enConnectState;
        /// <summary>
        /// The worker adds one after each failed attempt that is not a credentials error. The first
        /// phase compares it with DataBaseRetry. The second phase resets it to 0 on each loop pass
        /// and treats a non-zero value as a new failure.
        /// </summary>
        private static int _nConnectCnt;
        #endregion

        #region ---------------------　コンストラクタ　---------------------

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private DataBaseAccess(){
            InitializeComponent();
            // The window takes the size given to grdMain in the layout.
            Height = grdMain.Height;
            Width = grdMain.Width;
            _blnCancel = false;
        }
        /// <summary>
        /// Returns the open window if there is one; otherwise builds a new one. The constructor is
        /// private, so this is the only way to get an instance.
        /// </summary>
        public static DataBaseAccess CreateWindow(){
            if (_WindowInstance == null){
                _WindowInstance = new DataBaseAccess();
                return _WindowInstance;
            }else {
                return _WindowInstance;
            }
        }
        #endregion

        #region ---------------------　デストラクタ　---------------------

        /// <summary>
        /// Clearing the field lets the next CreateWindow build a fresh window, because WPF does not
        /// allow a closed window to be shown again.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e){
            _WindowInstance = null;
        }
        #endregion

        #region ---------------------　プロパティ　---------------------

        /// <summary>
        /// ダイアログ結果のセットOK/Cancel
        /// </summary>
        public AdrDefine.EnDialogResult enDialogResult{
            get { return _enDialogResult; }
            set { _enDialogResult = value; }
        }
        #endregion

        #region ---------------------　イベント　---------------------
        private void Border_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            // DragMove moves the window while the left mouse button stays pressed.
            this.DragMove();
        }

        private void btnCancel_Click(object sender,RoutedEventArgs e){
            try{
                // Only raises the flag. The worker stops after its current Connect call returns,
                // and the second-phase loop in DataBaseConnecting sees the flag and closes the
                // window.
                _blnCancel = true;
            }catch(Exception ex){
                AdrException.Process(ex);}
        }

        /// <summary>
        /// 中断フラグ取得(ボタンで中止した場合に中断フラグを取得)
        /// </summary>
        public bool IsCancel() {
            // Reads the static flag, so it shows any cancel since the last reset, whichever
            // instance set it.
            return _blnCancel;
        }
        
        /// <summary>
        /// Windowロード時
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e){
            try{
                // Centres the window, then puts keyboard focus on Cancel so a key press activates
                // it.
                MultiDisplay.CenterizeWindow_ForNeoPremDefault(this);
                btnCancel.Focus();
            }catch(Exception ex){
                AdrException.Process(ex);}
        }

        #endregion

        /// <summary>
        /// データベース接続スレッド
        /// </summary>
        private static void WorkerStaticDBConnect() {
            // Each pass makes one blocking Connect call with the ini credentials. A success or a
            // credentials error records the state and ends the thread. Any other result checks the
            // cancel flag, counts the failure and sleeps 1000 ms. For example, two failures and
            // then Ok leave the count 2 higher and set Open after about 2 seconds.
            while (true) {
                //１秒ごとにデータベース接続を試みる
                AdrDb.Result enResult = AdrDb.Connect(AdrIni.System.DatabaseDb, 
                                                    AdrIni.System.DatabaseUser, AdrIni.System.DatabasePassword);
                if (enResult == AdrDb.Result.Ok) {//接続成功
                    _enConnectState = EnConnectState.Open;
                    return;
                } else if (enResult == AdrDb.Result.InvalidIdPassword) {//接続失敗
                    _enConnectState = EnConnectState.InvalidIdPassword;
                    return;
                } else {
                    // The cancel flag is read only after a failed attempt, so a Connect call
                    // already in progress always runs to its end.
                    if (_blnCancel) {//中断キーが押された場合
                        return;
                    }
                    _nConnectCnt++;
                    System.Threading.Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// キー押下時(Altキーとの組み合わせは処理済みとする)
        /// </summary>
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e){
            try{
                // Any key pressed while Alt is held is marked handled, so later routed handlers
                // skip it.
                if ((e.KeyboardDevice.Modifiers & System.Windows.Input.ModifierKeys.Alt) != 0){
                    e.Handled = true;
                }
            }catch(Exception ex){
                AdrException.Process(ex);}
        }

        /// <summary>
        /// データベースへの接続
        /// </summary>
        public static bool DataBaseConnecting() {
            // Set only in the second phase, when the wait window is shown.
            DataBaseAccess _wndExecute = null;

            //データベース切断
            AdrDb.Disconnect();
            // Resetting the state and the flag before the worker starts keeps an Open or cancel
            // left over from an earlier call from ending this call at once.
            _enConnectState = EnConnectState.Close;
            _blnCancel = false;

            //データベース接続スレッドの生成
            System.Threading.Thread threadDB
                                                = new System.Threading.Thread(new System.Threading.ThreadStart(
                                                    WorkerStaticDBConnect));
            //データベース接続スレッド起動
            threadDB.Start();
            
            // First phase, with no window: the UI thread spins while pumping messages until the
            // worker's failure count reaches DataBaseRetry. For example, a setting of 3 ends the
            // spin after the third failed attempt, about 3 seconds in, unless the state changes
            // first.
            while (_nConnectCnt < Convert.ToInt32(AdrIni.Param.DataBaseRetry)) {
                System.Windows.Forms.Application.DoEvents();
                if (_enConnectState == EnConnectState.Open) {
                    // On success the worker has already returned, so no thread is left running.
                    return true;//常駐プログラムに限らず汎用的にここで即時reurnする
                } else if (_enConnectState == EnConnectState.InvalidIdPassword) {
                    // Bad credentials show the message keyed by this id and end without the retry
                    // window.
                    AdrMessageBox.ShowSmall("LangMsg0911", "", AdrMessageBox.EnBtnFlag.Ok);
                    return false;
                }
            }

            //１秒待機完了時点でデータベースアクセス失敗していたら接続待ち画面を出す
            System.Threading.Thread.Sleep(1000);

            //データベース接続スレッドが生存しているか
            while (threadDB.IsAlive) {
                // Retries are used up. Raising the flag makes the worker stop after its current
                // attempt, and the loop checks each second until the thread ends. If that last
                // attempt succeeded, the state stays Open and the second phase finds it on its
                // first pass.
                _blnCancel = true;//スレッドはまだ動いていて接続完了していないからスレッドを止める
                System.Threading.Thread.Sleep(1000);
            }
            // Cleared so the restarted worker and the loop below do not take this internal stop
            // for a user cancel.
            _blnCancel = false;
            threadDB = null;

            // The finally block sets AdrDb.IsLogOutput back to true on every way out of the second
            // phase, exceptions included.
            try {
                //データベース接続スレッドの生成
                _nConnectCnt = 0;
                // Reuses the wait window if one is already open.
                _wndExecute = CreateWindow();
                _wndExecute.Show();
                // Second worker: it runs until it connects, hits a credentials error, or sees the
                // cancel flag after a failure.
                threadDB = new System.Threading.Thread(new System.Threading.ThreadStart(
                                                    WorkerStaticDBConnect));
                //データベース接続スレッド起動
                threadDB.Start();

                // The loop ends when the state is Open or when the cancel flag is set.
                while (true) {
                    //データベース接続成功
                    if (_enConnectState == EnConnectState.Open) {
                        _wndExecute.Close();
                        break;
                    }
                    //中断キーが押された
                    if (_blnCancel) {
                        _wndExecute.Close();
                        // Pumps messages until the worker has finished its current attempt and
                        // returned, so no connection thread outlives this call.
                        while (threadDB.ThreadState != System.Threading.ThreadState.Stopped) {
                            System.Windows.Forms.Application.DoEvents();
                        }
                        return false;
                    }
                    System.Windows.Forms.Application.DoEvents();
                    // After the worker records a failed retry, database logging is switched off
                    // and stays off until the finally block. The count is reset on each pass, so
                    // only failures since the last pass are seen.
                    if (_nConnectCnt > 0) {
                        AdrDb.IsLogOutput = false;
                    }
                    _nConnectCnt = 0;
                }
                threadDB.Abort();
                threadDB = null;
                return true;
            } finally {
                AdrDb.IsLogOutput = true;
            }
        }

        /// <summary>
        /// データベースへの切断
        /// </summary>
        public static bool DataBaseDisConnecting() {
            // True only when AdrDb.Disconnect reports Ok; any other result gives false.
            if (AdrDb.Disconnect() == AdrDb.Result.Ok) {
                return true;
            }
            return false;
        }
    }

    public partial class SampleImageInfoControl: UserControl{

        #region ---------------------　定数＆変数宣言　---------------------


        private string _strImagePath;
        private bool _blnCheck;
        /// <summary>
        /// Patient and image ids stay -1 until a caller assigns them.
        /// </summary>
        private int _nPatientID = -1;
        private int _nImgId = -1;
        /// <summary>
        /// Index is also copied into rbnOrangeFrame.Tag, so handlers that get the radio button as
        /// sender can read it.
        /// </summary>
        private int _nIndex;   


        #endregion


        /// <summary>
        /// サムネイル表示非表示を.xamlに記載されているstyleで変更する
        /// </summary>
        public Visibility ThumbnailVisibility {
            // Write-only. It switches the thumbnail grid between shown and hidden.
            set { grdThumb.Visibility = value; }
        }

        #region ---------------------　コンストラクタ　---------------------

        public SampleImageInfoControl(){
            this.InitializeComponent();
        }

        #endregion
        #region ---------------------　プロパティ　---------------------
        
        /// <summary>
        /// 画像種類プロパティ
        /// </summary>
        public AdrDb.EnImgType ImageType {
            // Each known type shows the shadow and exactly one badge at opacity 1 and sets the
            // other badges to 0. Any other value hides the shadow and every badge. Changing
            // opacity instead of Visibility keeps each badge's layout space.
            set {
                switch (value) {
                    case AdrDb.EnImgType.PanoramaImg://パノラマ
                        imgShadow.Opacity = 1;
                        imgPanorama.Opacity = 1;
                        imgDental.Opacity = 0;
                        imgOral.Opacity = 0;
                        imgCephalo.Opacity = 0;
                        imgMovie.Opacity = 0;
                        imgIpscanner.Opacity = 0;
                        imgFree.Opacity = 0;
                        imgCt.Opacity = 0;
                        break;
                    case AdrDb.EnImgType.DentalImg://デンタル
                        imgShadow.Opacity = 1;
                        imgPanorama.Opacity = 0;
                        imgDental.Opacity = 1;
                        imgOral.Opacity = 0;
                        imgCephalo.Opacity = 0;
                        imgMovie.Opacity = 0;
                        imgIpscanner.Opacity = 0;
                        imgFree.Opacity = 0;
                        imgCt.Opacity = 0;
                        break;
                    case AdrDb.EnImgType.OralImg://口内(カラー)
                        imgShadow.Opacity = 1;
                        imgPanorama.Opacity = 0;
                        imgDental.Opacity = 0;
                        imgOral.Opacity = 1;
                        imgCephalo.Opacity = 0;
                        imgMovie.Opacity = 0;
                        imgIpscanner.Opacity = 0;
                        imgFree.Opacity = 0;
                        imgCt.Opacity = 0;
                        break;
                    case AdrDb.EnImgType.CephaloImg://セファロ
                        imgShadow.Opacity = 1;
                        imgPanorama.Opacity = 0;
                        imgDental.Opacity = 0;
                        imgOral.Opacity = 0;
                        imgCephalo.Opacity = 1;
                        imgMovie.Opacity = 0;
                        imgIpscanner.Opacity = 0;
                        imgFree.Opacity = 0;
                        imgCt.Opacity = 0;
                        break;
                    case AdrDb.EnImgType.MovieImg://動画
                        imgShadow.Opacity = 1;
                        imgPanorama.Opacity = 0;
                        imgDental.Opacity = 0;
                        imgOral.Opacity = 0;
                        imgCephalo.Opacity = 0;
                        imgMovie.Opacity = 1;
                        imgIpscanner.Opacity = 0;
                        imgFree.Opacity = 0;
                        imgCt.Opacity = 0;
                        break;
                    case AdrDb.EnImgType.IpscannerImg://IPスキャナCT画像
                        imgShadow.Opacity = 1;
                        imgPanorama.Opacity = 0;
                        imgDental.Opacity = 0;
                        imgOral.Opacity = 0;
                        imgCephalo.Opacity = 0;
                        imgMovie.Opacity = 0;
                        imgIpscanner.Opacity = 1;
                        imgFree.Opacity = 0;
                        imgCt.Opacity = 0;
                        break;
                    case AdrDb.EnImgType.FreeImg://フリー画像
                        imgShadow.Opacity = 1;
                        imgPanorama.Opacity = 0;
                        imgDental.Opacity = 0;
                        imgOral.Opacity = 0;
                        imgCephalo.Opacity = 0;
                        imgMovie.Opacity = 0;
                        imgIpscanner.Opacity = 0;
                        imgFree.Opacity = 1;
                        imgCt.Opacity = 0;
                        break;
                    case AdrDb.EnImgType.NattyoCtImg://natty CT
                        imgShadow.Opacity = 1;
                        imgPanorama.Opacity = 0;
                        imgDental.Opacity = 0;
                        imgOral.Opacity = 0;
                        imgCephalo.Opacity = 0;
                        imgMovie.Opacity = 0;
                        imgIpscanner.Opacity = 0;
                        imgFree.Opacity = 0;
                        imgCt.Opacity = 1;
                        break;
                    default:
                        imgShadow.Opacity = 0;
                        imgPanorama.Opacity = 0;
                        imgDental.Opacity = 0;
                        imgOral.Opacity = 0;
                        imgCephalo.Opacity = 0;
                        imgMovie.Opacity = 0;
                        imgIpscanner.Opacity = 0;
                        imgFree.Opacity = 0;
                        imgCt.Opacity = 0;
                        break;
                }
            }
        }
        /// <summary>
        /// サムネイル画像のパス(ファイルが無い場合は×画像を表示する)
        /// </summary>
        public string SourceImagePath {
            get {
                return _strImagePath;
            }
            set {
                // A null path clears the image and the stored path.
                if (value == null) {
                    imgThumbnail.Source = null;
                    _strImagePath = value;
                } else {
                    // The old image is cleared before the new source is chosen.
                    imgThumbnail.Source = null;
                    _strImagePath = value;
                    // A path to an existing file is loaded through AdrCommon.SetImageSource. A
                    // missing file or an empty string falls back to the packaged x.png resource.
                    if (System.IO.File.Exists(_strImagePath)) {
                        AdrCommon.SetImageSource(imgThumbnail, _strImagePath);
                    } else {
                        imgThumbnail.Source = new BitmapImage(new System.Uri("/NeoResource;component/Resource/x.png", System.UriKind.Relative));
                    }
                }
            }
        }
        /// <summary>
        /// オレンジ枠の選択チェックボックス
        /// </summary>
        public bool IsChecked {
            get { return _blnCheck; }
            set {
                // The getter returns the field, not the check box. The two stay in step only
                // through this setter and rbnOrangeFrame_Click.
                chkOrangeCheck.IsChecked = value;
                _blnCheck = value;
            }
        }
        /// <summary>
        /// 前回選択画像
        /// </summary>
        public bool LastSelect {
            // Reads the radio button's checked state directly; there is no backing field.
            get { return rbnOrangeFrame.IsChecked.Value; }
            set { rbnOrangeFrame.IsChecked = value; }
        }
        /// <summary>
        /// 患者ＩＤ
        /// </summary>
        public int PatientID {
            get { return _nPatientID; }
            set { _nPatientID = value; }
        }
        /// <summary>
        /// 画像ＩＤ
        /// </summary>
        public int ImgID {
            get { return _nImgId; }
            set { _nImgId = value; }
        }
        /// <summary>
        /// インデックス(ラジオボタンから取得できる)
        /// </summary>
        public int Index{ 
            get { return _nIndex; }
            set {
                _nIndex = value;
                rbnOrangeFrame.Tag = value;
            }
        }
        /// <summary>
        /// ボリュームラベル（CTの場合のみ表示）
        /// </summary>
        public string VolumeLabel {
            set {
                // Null or empty collapses the label; any other text shows it. The content is set
                // in both cases.
                if(value == "" || value == null){
                    lblVolLabel.Visibility = System.Windows.Visibility.Collapsed;
                }else{
                    lblVolLabel.Visibility = System.Windows.Visibility.Visible;
                }
                lblVolLabel.Content = value;
            }
        }
        /// <summary>
        /// 備考テキストボックス（設定された項目に応じて表示）
        /// </summary>
        public string Note {
            set {
                // Null or empty collapses the note box; any other text shows it. The text is set
                // in both cases.
                if(value == "" || value == null){
                    txtNote.Visibility = System.Windows.Visibility.Collapsed;
                }else {
                    txtNote.Visibility = System.Windows.Visibility.Visible;
                }
                txtNote.Text = value;
            }
        }

        #endregion

        #region ---------------------　イベント　---------------------

        private void UserControl_Loaded(object sender, RoutedEventArgs e) { }


        /// <summary>チェックボタンがクリックされた時のイベント</summary>
        public event EventHandler ClickUc;
        /// <summary>
        /// A click on the frame flips the check box and the stored flag. Then ClickUc is raised
        /// with the radio button as sender, so subscribers can read its Tag index.
        /// </summary>
        private void rbnOrangeFrame_Click(object sender, RoutedEventArgs e){

            if (chkOrangeCheck.IsChecked.Value){
                //チェックを未チェックにする
                chkOrangeCheck.IsChecked = false;
                _blnCheck = false;
            }
            else{
                //オレンジ枠を付加する
                chkOrangeCheck.IsChecked = true;
                _blnCheck = true;
            }

            if (ClickUc != null){
                ClickUc(sender, e);
            }
        }
        /// <summary>ダブルクリックされた時のイベント</summary>
        public event EventHandler MouseDoubleClickUc;
        private void rbnOrangeFrame_MouseDoubleClick(object sender,System.Windows.Input.MouseButtonEventArgs e){

            // Double clicks with the right button are ignored; any other button raises
            // MouseDoubleClickUc.
            if(e.ChangedButton == System.Windows.Input.MouseButton.Right){
                return;
            }

            if(MouseDoubleClickUc != null){
                MouseDoubleClickUc(sender,e);
            }
        }


        #endregion
    }


    public partial class WindowSliderControl: System.Windows.Controls.UserControl{

        #region ---------------------　変数宣言　---------------------
        /// <summary>
        /// Starts at -1, so the refresh in the constructor sees a change from the initial value 0
        /// and writes 0 into the slider and the text box.
        /// </summary>
        private int _nOldValue = -1;
        private int _nValue;
        /// <summary>
        /// The default range is 0 to 99. Button enabling reads the slider's own Minimum and
        /// Maximum, which follow these fields only after MinValue or MaxValue is set.
        /// </summary>
        private int _nMaxValue = 99;
        private int _nMinValue;
        #endregion
        #region ---------------------　コンストラクタ　---------------------

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WindowSliderControl() {
            InitializeComponent();
            refresh();
        }
        #endregion
        #region ---------------------　プロパティ　---------------------

        public int Value{
            get { return _nValue; }
            set {
                // Values outside the range are dropped silently and the current value is kept.
                if(value <= _nMaxValue && value >= _nMinValue){
                    _nValue = value;
                    refresh();
                }
            }
        }

        public int MinValue{
            get { return _nMinValue; }
            set {
                // The new minimum is not checked against MaxValue. If the current value falls
                // below it, the value is clamped: with the value at 3, setting MinValue to 5 moves
                // it to 5 and raises ValueChanged.
                _nMinValue = value;
                txbMinValue.Text = _nMinValue.ToString();
                sldValue.Minimum = _nMinValue;
                controlBtnEnable();
                if(_nValue < _nMinValue) {
                    _nValue = _nMinValue;
                    refresh();
                }
            }
        }
        public int MaxValue{
            get { return _nMaxValue; }
            set {
                // Updates the label, the slider maximum and the buttons, then clamps: with the
                // value at 50, setting MaxValue to 40 moves it to 40 and raises ValueChanged.
                _nMaxValue = value;
                txbMaxValue.Text = _nMaxValue.ToString();
                sldValue.Maximum = _nMaxValue;
                controlBtnEnable();
                if(_nMaxValue < _nValue) {
                    _nValue = _nMaxValue;
                    refresh();
                }
            }
        }

        #endregion
        #region ---------------------　イベント　---------------------

        private void Window_Loaded(object sender, RoutedEventArgs e) { }

        private void btnUpDown_Click(object sender, RoutedEventArgs e) {

            // Up and Right add 1 only below the maximum; Down and Left subtract 1 only above the
            // minimum. A sender that matches no button changes nothing.
            if(sender.Equals(btnUp) && _nValue < _nMaxValue){
                _nValue++;
                refresh();
            }
            if (sender.Equals(btnDown) && _nValue > _nMinValue){
                _nValue--;
                refresh();
            }
        }

        private void btnLeftRight_Click(object sender, RoutedEventArgs e) {
            if (sender.Equals(btnLeft) && _nValue > _nMinValue) {
                _nValue--;
                refresh();
            }
            if (sender.Equals(btnRight) && _nValue < _nMaxValue) {
                _nValue++;
                refresh();
            }
        }

        private void ucSliderControl_Move(object sender, System.Windows.Input.MouseEventArgs e) {
            // Runs on mouse move. Convert.ToInt32 rounds halves to even, so 2.5 gives 2. Refresh
            // returns early if the value is unchanged, so plain mouse movement raises no event.
            _nValue = Convert.ToInt32(sldValue.Value);
            refresh();
        }

        private void txbValue_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e) {

            // Clearing the text resets the value to the minimum. The box is refilled only if that
            // changes the value.
            if(txbValue.Text == ""){
                _nValue = _nMinValue;
            }else{
                double dblTemp;
                // Text is accepted only if it parses in the current culture and its rounded value
                // is in range. "12.5" rounds half to even and gives 12. Invalid or out-of-range
                // text leaves the value unchanged, and refresh then returns early, so the typed
                // text stays.
                if((double.TryParse(txbValue.Text, out dblTemp)) && 
                            Math.Round(dblTemp) <= _nMaxValue &&
                            Math.Round(dblTemp) >= _nMinValue){
                    _nValue = Convert.ToInt32(Convert.ToDouble(txbValue.Text));
                }
            }
            //カーソルを末端に送る
            txbValue.SelectionStart = txbValue.Text.Length;
            refresh();
        }
        /// <summary>値を変更した時に呼ばれるイベント</summary>
        public event EventHandler ValueChanged;

        #endregion
        #region ---------------------　メソッド　---------------------

        /// <summary>
        /// メソッド：値の反映を行い、VauleChangedを呼ぶ
        /// </summary>
        private void refresh() {
            // The early return skips the work when nothing changed.
            if(_nOldValue == _nValue) {
                return;
            }
            //反映
            sldValue.Value = _nValue;
            // Setting the text raises TextChanged, which calls refresh again before _nOldValue is
            // updated. That inner call raises ValueChanged and records the value, so the second
            // check below keeps the outer call from raising it twice.
            txbValue.Text = _nValue.ToString();

            //ボタン制御
            controlBtnEnable();

            if (_nOldValue != _nValue) {
                if (ValueChanged != null) {
                    ValueChanged(this, EventArgs.Empty);
                }
                _nOldValue = _nValue;
            }
        }
        /// <summary>
        /// ボタン制御
        /// </summary>
        private void controlBtnEnable() {
            // Up and Right are disabled at the slider maximum; Down and Left at the slider
            // minimum.
            if(sldValue.Value >= sldValue.Maximum) {
                btnUp.IsEnabled = false;
                btnRight.IsEnabled = false;
            } else {
                btnUp.IsEnabled = true;
                btnRight.IsEnabled = true;
            }

            if (sldValue.Value <= sldValue.Minimum) {
                btnDown.IsEnabled = false;
                btnLeft.IsEnabled = false;
            } else {
                btnDown.IsEnabled = true;
                btnLeft.IsEnabled = true;
            }
        }
        #endregion
    }

    [System.Windows.Data.ValueConversion(typeof(double), typeof(string))]
    public class SliderToTextConverter:System.Windows.Data.IValueConverter {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {

            double dblValue = (double)value;
            // Expects a boxed double. The int cast truncates toward zero, so 3.9 gives 3.0 and
            // -2.7 gives -2.0, and the result is returned as a double.
            int nValue = (int)dblValue;

            return (double)nValue;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // Passes the value back unchanged.
            return value;
        }
    }
    #endregion
}
