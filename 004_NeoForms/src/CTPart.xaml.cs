/*
 * Shows a dialog for picking a capture mode. Callers get the one open instance from CreateWindow,
 * set ModeSelect and the visibility and check properties before it loads, then read enDialogResult
 * and strModeSelect back after it closes. Window_Loaded pushes ModeSelect into the uclDMode
 * control, and the I-mode radio buttons write their label into strModeSelect when checked. The
 * Update and Close buttons each store a result and close the window, and the header lets the user
 * drag it.
 */
using System.Windows;

namespace LanvoTor
{
    /// <summary>
    /// CTPart.xaml の相互作用ロジック
    /// </summary>
    public partial class CTPart : Window
    {
        /// <summary>
        /// Holds the one live dialog; the Closed handler clears it, so a closed window is never
        /// handed out again.
        /// </summary>
        private static CTPart WindowInstance;
        /// <summary>
        /// アプリケーションコードで撮影モードを参照するための変数
        /// </summary>
        private string _strModeSelect;
        /// <summary>
        /// Read only in Window_Loaded, so a value set after the window has loaded does not reach
        /// uclDMode.
        /// </summary>
        private DModeControl.EPosition _ModeSelect;
        /// <summary>
        /// Changes only when the Update or Close button is clicked, so closing the window any other
        /// way leaves it at whatever it held.
        /// </summary>
        private AdrDefine.EnDialogResult _enDialogResult;

        /// <summary>
        /// ダイアログ結果 true:更新する, false:更新しない
        /// </summary>
        public AdrDefine.EnDialogResult enDialogResult
        {
            get { return _enDialogResult; }
            set { _enDialogResult = value; }
        }

        /// <summary>
        /// ModeSelect外部参照(取得は、ダイアログが開いている状態でしか取れない)
        /// </summary>
        public string strModeSelect
        {
            get { return _strModeSelect; }
            set { _strModeSelect = value; }
        }

        /// <summary>
        /// ModeSelect
        /// </summary>
        public DModeControl.EPosition ModeSelect
        {
            get { return _ModeSelect; }
            set { _ModeSelect = value; }
        }
        /// <summary>
        /// Dモード表示制御
        /// </summary>
        public Visibility canDModeCheck
        {
            set { uclDMode.Visibility = value; }
        }
        /// <summary>
        /// Iモード表示制御
        /// </summary>
        public Visibility canIModeCheck
        {
            set { canImode.Visibility = value; }
        }
        /// <summary>
        /// These three setters write straight to the I-mode radio buttons and have no getters, so
        /// the choice is read back through strModeSelect instead.
        /// </summary>
        public bool rbnRightIModeCheck
        {
            set { rbnIModeR.IsChecked = value; }
        }
        public bool rbnFrontIModeCheck
        {
            set { rbnIModeC.IsChecked = value; }
        }
        public bool rbnLeftIModeCheck
        {
            set { rbnIModeL.IsChecked = value; }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CTPart()
        {
            InitializeComponent();
            // Esc時の誤削除防止
            btnClose.Focus();
        }

        /// <summary>
        /// Returns the existing window if one is open; otherwise creates one and hooks Closed to
        /// reset WindowInstance, so the next call after closing builds a fresh dialog whose fields
        /// start at their defaults.
        /// </summary>
        public static CTPart CreateWindow()
        {
            if (WindowInstance == null)
            {
                WindowInstance = new CTPart();
                WindowInstance.Closed += (s, e) => WindowInstance = null;
                return WindowInstance;
            }
            else
            {
                return WindowInstance;
            }
        }

        /// <summary>
        /// Windows Loadイベント
        /// </summary>
        /// <param name="sender">イベント引数</param>
        /// <param name="e">ルーテッドイベント</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Centers on the screen holding the mouse, then clears uclDMode before enabling TMJ
            // and the label and applying the preset position.
            MultiDisplay.CenterizeWindow_ForMouseContainedScreen(this);

            uclDMode.ReleaseCheck();
            uclDMode.EnableTMJ = true;
            uclDMode.LblSelect = true;
            uclDMode.Position = _ModeSelect;
        }

        /// <summary>
        /// Windowにてのキーダウンイベント 
        /// altキーが押された場合のみ、Handledをtrue
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                // Any key pressed while Alt is held is marked handled, so later handlers of this
                // routed event do not receive it.
                if (0 != (e.KeyboardDevice.Modifiers & System.Windows.Input.ModifierKeys.Alt))
                {
                        //Altキーだったら、Handledをtrue
                        e.Handled = true;
                }
            }
            catch (System.Exception exception)
            {
                //エラー処理
                AdrException.Process(exception);
            }
        }

        /// <summary>
        /// ダイアログのドラッグ開始
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void pthMainPanelHeader_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            try
            {
                // DragMove works only while the left mouse button is down; any exception it throws
                // goes to AdrException.Process instead of escaping the handler.
                this.DragMove();
            }
            catch (System.Exception exception)
            {
                //エラー処理
                AdrException.Process(exception);
            }
        }

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            _enDialogResult = AdrDefine.EnDialogResult.UPDATE;
            Close();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            _enDialogResult = AdrDefine.EnDialogResult.CANCEL;
            Close();
        }

        /// <summary>
        /// Maps the checked I-mode radio button to its label; a sender that is none of the three
        /// leaves strModeSelect unchanged.
        /// </summary>
        private void rbnPictureMode_Checked(object sender, RoutedEventArgs e)
        {
            if (sender == rbnIModeL)
            {
                _strModeSelect = "左";
            }
            else if (sender == rbnIModeC)
            {
                _strModeSelect = "前歯部";
            }
            else if (sender == rbnIModeR)
            {
                _strModeSelect = "右";
            }
        }
    }
}
