/*
 * Provides a dialog for choosing an image rotation angle and direction, kept as one shared window
 * instance. CreateWindow builds the window only when no instance is held, and Window_Closing
 * clears that field, so each call after a close builds a fresh window. Callers set or read Angle
 * and Direction, which map onto the ucAngle control and the two radio buttons. After the dialog
 * closes, callers read enDialogResult to tell a plain cancel from a request to open the rotation
 * settings. Most handlers pass any exception to AdrException.Process instead of letting it escape.
 */
namespace LanvoTor
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// ImageRotation.xaml に関する相互作用ロジック
    /// </summary>
    public partial class ImageRotation : Window
    {
        /// <summary>
        /// 窓口のインスタンス
        /// </summary>
        private static ImageRotation _WindowInstance;

        /// <summary>
        /// 对话框结果值
        /// </summary>
        public AdrDefine.EnDialogResult enDialogResult { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private ImageRotation()
        {
            InitializeComponent();
            // grdMain exists only after InitializeComponent; copying its declared Height and Width
            // sizes the window to the layout grid.
            this.Height = grdMain.Height;
            this.Width = grdMain.Width;
        }

        /// <summary>
        /// 窓口のインスタンスを作る
        /// </summary>
        /// <returns>窓口のインスタンス</returns>
        public static ImageRotation CreateWindow()
        {
            try
            {
                // An instance that already exists is returned as it stands, so repeated calls
                // before a close give the same window.
                if (_WindowInstance == null)
                {
                    _WindowInstance = new ImageRotation();
                }
            }
            catch (Exception err)
            {
                //異常処理
                AdrException.Process(err);
            }

            // If the constructor throws, the exception is handled above and the field stays null,
            // so the caller gets null.
            return _WindowInstance;
        }

        /// <summary>
        /// 加载后处理
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        public void WindowLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                //ダイアログのポジション
                MultiDisplay.CenterizeWindow_ForMouseContainedScreen(this);

                //焦点
                this.btnClose.Focus();
            }
            catch (Exception err)
            {
                //異常処理
                AdrException.Process(err);
            }
        }

        /// <summary>
        /// 面板的MouseLeftButtonDown事件
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        public void pthMainPanelHeader_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            try
            {
                //ウインドウ移動
                this.DragMove();
            }
            catch (Exception err)
            {
                //異常処理
                AdrException.Process(err);
            }
        }

        /// <summary>
        /// ウィンドウを閉じる
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        public void CloseWindow(object sender, RoutedEventArgs e)
        {
            try
            {
                //ボタンＮＧ
                this.DialogResult = false;
                // DialogResult can be assigned only on a window opened with ShowDialog. Otherwise
                // the setter throws, the catch handles it, and enDialogResult and Close are
                // skipped.
                this.enDialogResult = AdrDefine.EnDialogResult.Cancel;

                this.Close();
            }
            catch (Exception err)
            {
                //異常処理
                AdrException.Process(err);
            }
        }

        /// <summary>
        /// btnSetting按钮的Click事件
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        private void btnSetting_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //ボタンＮＧ
                this.DialogResult = false;

                // DialogResult is false for both this button and the close button, so
                // enDialogResult is the only value that tells the caller which one was pressed.
                this.enDialogResult = AdrDefine.EnDialogResult.ChangeImageRotationSettings;

                //窓口クローズ
                this.Close();
            }
            catch (Exception err)
            {
                //異常処理
                AdrException.Process(err);
            }
        }

        /// <summary>
        /// ウインドウのキーボードイベントを無効にする
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                //ALTキーを押しても反応しない
                if ((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) != 0)
                {
                    // Marking the event handled stops the window from processing any key pressed
                    // while Alt is held.
                    e.Handled = true;
                }
            }
            catch (Exception err)
            {
                //異常処理
                AdrException.Process(err);
            }
        }

        /// <summary>
        /// 角度のプロップ
        /// </summary>
        public int Angle
        {
            get
            {
                try
                {
                    // Reduces the stored angle into one turn, e.g. 360 gives 0 and 370 gives 10,
                    // assuming ucAngle holds a non-negative value.
                    return this.ucAngle.Value % 360;
                }
                catch (Exception err)
                {
                    //異常処理
                    AdrException.Process(err);
                }

                // Reached only when reading ucAngle threw; the caller then sees 0.
                return 0;
            }

            set
            {
                try
                {
                    // The C# remainder keeps the sign of the dividend, so -90 % 360 is -90 and
                    // adding 360 stores 270. For -360 the result is 0 + 360 = 360, which the
                    // getter reports as 0.
                    if (value < 0)
                    {
                        this.ucAngle.Value = value % 360 + 360;
                    }
                    else
                    {
                        // Non-negative angles are reduced to 0..359, e.g. 450 stores 90.
                        this.ucAngle.Value = value % 360;
                    }
                }
                catch (Exception err)
                {
                    //異常処理
                    AdrException.Process(err);
                }
            }
        }

        /// <summary>
        /// 方向のプロップ
        /// </summary>
        public EnDirection Direction
        {
            get
            {
                // IsChecked is a nullable bool, so false and null both count as counterclockwise.
                if (this.rdoRotateRight.IsChecked == true)
                {
                    return EnDirection.Clockwise;
                }
                else
                {
                    return EnDirection.Counterclockwise;
                }
            }

            set
            {
                // A value other than the two named members matches no case and leaves both radio
                // buttons as they are.
                switch (value)
                {
                    case EnDirection.Clockwise:
                        this.rdoRotateRight.IsChecked = true;
                        break;

                    case EnDirection.Counterclockwise:
                        this.rdoRotateLeft.IsChecked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// 方向
        /// </summary>
        public enum EnDirection
        {
            /// <summary>
            /// 時計回り
            /// </summary>
            Clockwise = 1,

            /// <summary>
            /// 反時計回り
            /// </summary>
            Counterclockwise = -1,
        }

        /// <summary>
        /// ウィンドウが閉じる時のイベント
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // WindowInstanceを初期化しないと、閉じた後で再度開いた際に
            // ウィンドウインスタンスを作成しないまま帰ってきてしまうために処理が停止してしまう
            _WindowInstance = null;
        }
    }
}
