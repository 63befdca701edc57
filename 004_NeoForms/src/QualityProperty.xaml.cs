/*
 * A single-instance dialog in which the user picks a quality level on the ucQualityValue control,
 * converted into a stored quality number. CreateWindow returns the one live window, and closing
 * clears the static reference so the next call builds a new one. The Setting button multiplies the
 * control's value by ten, enforces a minimum of 1 and closes the window. Callers read nQuality
 * afterwards.
 */
using System;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace LanvoTor
{
    /// <summary>
    /// QualityProperty.xaml
    /// </summary>
    public partial class QualityProperty : Window
    {
        #region 单例模式

        /// <summary>
        /// Shared by CreateWindow and Window_Closing; non-null only while a window is open.
        /// </summary>
        private static QualityProperty _WindowInstance = null;

        private AdrDefine.EnDialogResult _enDialogResult;

        private Int32 _nQuality;

        public Int32 nQuality
        {
            get
            {
                return _nQuality;
            }
            set
            {
                _nQuality = value;
            }
        }

        private QualityProperty()
        {
            this.InitializeComponent();
            // Sizes the window to the main grid's Height and Width as laid out in XAML.
            this.Height = this.grdMain.Height;
            this.Width = this.grdMain.Width;
        }

        public static QualityProperty CreateWindow()
        {
            if (_WindowInstance == null)
            {
                _WindowInstance = new QualityProperty();
                return _WindowInstance;
            }
            else
            {
                return _WindowInstance;
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // A closed WPF window can't be shown again, so without this reset CreateWindow would
            // keep returning an unusable instance.
            _WindowInstance = null;
        }

        #endregion

        #region Set/Get

        public AdrDefine.EnDialogResult enDialogResult
        {
            get { return _enDialogResult; }
            set { _enDialogResult = value; }
        }

        #endregion

        private void pthMainPanelHeader_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                if ((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) != 0)//鍵盤上的Alt按下了
                {
                    // Any keystroke with Alt held is marked handled and goes no further.
                    e.Handled = true;
                }
            }
            catch (Exception exc)
            {
                AdrException.Process(exc);
            }
        }
        private void Setting_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Example: a control value of 7 gives 70; a value of 0 or less gives 1, so the
                // stored quality is never below 1.
                _nQuality = ucQualityValue.Value * 10;
                if (_nQuality <= 0)
                {
                    _nQuality = 1;
                }
                this.Close();
            }
            catch (Exception exc)
            {
                AdrException.Process(exc);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Setting.Focus();
        }
    }

}
