/*
 * Shows a modal wait window with a message on its own STA thread, so the calling thread can keep
 * working while the window stays responsive. ShowWaitForm starts that thread and blocks until the
 * window signals _startEvent from Loaded or its first Activated. CloseWaitForm marshals Close onto
 * the window's thread, waits for Closing to set _endEvent, joins the thread, and clears the static
 * state. The two calls must be paired. A second ShowWaitForm returns without effect while a form
 * is up. CreateWindow is a separate path that keeps a single cached instance in WindowInstance.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Threading;

namespace LanvoTor
{
    /// <summary>
    /// Wait2.xaml の相互作用ロジック
    /// </summary>
    public partial class Wait2 : Window
    {
        /// <summary>
        /// Defines the delegate type to be used with a Invoke method of any
        /// control.
        /// </summary>
        private delegate void SetDelegate();

        /// <summary>
        /// Cache used by CreateWindow. Window_Closing sets it back to null, so the next call builds
        /// a new window.
        /// </summary>
        static Wait2 WindowInstance = null;

        public Wait2()
        {
            InitializeComponent();
            // Sizes the window to the Height and Width declared on grdMain.
            this.Height = grdMain.Height;
            this.Width = grdMain.Width;
        }

        public static Wait2 CreateWindow()
        {
            if (WindowInstance == null)
            {
                WindowInstance = new Wait2();
                return WindowInstance;
            }
            else
                return WindowInstance;
        }

        public string Message
        {
            set
            {
                txbMes.Text = value;
            }
        }

        private static Wait2 _frmWait = null;
        private static Thread _show = null;
        private static ManualResetEvent _startEvent;
        private static ManualResetEvent _endEvent;

        public static void ShowWaitForm(string strMessage)
        {
            // Delegates with a time of 0.
            ShowWaitForm(strMessage, 0);
        }

        public static void ShowWaitForm(string strMessage, int time)
        {
            if (_frmWait != null)
            {
                return;
            }

            _startEvent = new ManualResetEvent(false);
            _endEvent = new ManualResetEvent(false);
            // WPF windows need an STA thread with their own dispatcher. ShowDialog on this thread
            // runs that dispatcher until the window closes.
            _show = new Thread(WaitMessage);
            _show.SetApartmentState(ApartmentState.STA);
            _show.Start(strMessage);
            // Blocks until Loaded or Activated fires. After that, _frmWait is already assigned, so
            // CloseWaitForm can find it.
            _startEvent.WaitOne();
        }

        public static void CloseWaitForm()
        {
            if (_frmWait == null)
            {
                return;
            }
            // Runs Close synchronously on the window's own thread.
            _frmWait.CloseForm();
            // Waits for Window_Closing to signal, then for the thread to end after ShowDialog
            // returns.
            _endEvent.WaitOne();
            _show.Join();
            // Clearing these allows the next ShowWaitForm to create a fresh window and thread.
            _frmWait = null;
            _show = null;
        }

        private void Window_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Lets the window be dragged by pressing anywhere on it. Any exception DragMove
                // throws is passed to AdrException.Process.
                DragMove();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            // Unsubscribes itself, so only the first activation signals the start event.
            Activated -= new EventHandler(Window_Activated);

            // Signal main thread to continue
            if (_startEvent != null)
                _startEvent.Set();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                WindowInstance = null;
                // Signal main thread to continue
                if (_endEvent != null)
                    _endEvent.Set();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                // Marks any key pressed with Alt held as handled, so the window does not act on
                // Alt key combinations.
                if ((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) != 0)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private static void WaitMessage(object objMessage)
        {
            // Runs on the worker thread. The window and its message text are created there because
            // a WPF window belongs to the thread that creates it.
            _frmWait = new Wait2();
            // The incoming string is passed through AdrCommon.GetLangMessage before it is
            // displayed.
            _frmWait.Message = AdrCommon.GetLangMessage((string)objMessage);
            _frmWait.Loaded += (s, e) =>
            {
                // Signal main thread to continue
                if (_startEvent != null)
                    _startEvent.Set();
            };
            _frmWait.ShowDialog();
        }

        /// <summary>
        /// メッセージを閉じるメソッド
        /// </summary>
        private void CloseForm()
        {
            // Close must run on the thread that owns the window. Invoke queues it there and waits
            // for it to finish.
            Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (SetDelegate)InvokeCloseForm);
        }

        private void InvokeCloseForm()
        {
            _frmWait.Close();
        }

    }
}
