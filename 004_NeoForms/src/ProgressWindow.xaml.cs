/*
 * Shows one modeless progress window through static members that all work on a single static
 * instance. Show builds a new window, sets its message from AdrCommon.GetLangMessage, resets the
 * bar to run from 0 to max and shows it. CountUp then steps the bar and pumps pending messages so
 * it repaints while the caller keeps the UI thread busy. Hide closes the window, and the Closed
 * handler clears the static reference. After that, the static members do nothing, and the getters
 * return 0, until Show is called again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace LanvoTor
{
    /// <summary>
    /// ProgressWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ProgressWindow : Window
    {
        /// <summary>
        /// The window the static members act on, or null when none is open.
        /// </summary>
        private static ProgressWindow _me;

        private ProgressWindow() { InitializeComponent(); }

        private static bool Create()
        {
            bool blRtn = false;

            // Construction errors go to AdrException.Process and come back as false, not as an
            // exception.
            try {
                _me = new ProgressWindow();
                blRtn = true;
            } catch (Exception Ex) { AdrException.Process(Ex); }
            return blRtn;
        }

		/// <summary>
		/// Progress window を開く
		/// </summary>
		/// <param name="MsgId">表示するメッセージ</param>
		/// <param name="max">ProgressBar の Max値　（開始時は 0 で 始める）</param>
		/// <returns>true=No Error／false=Error</returns>
		public static bool Show(string MsgId, int max)
		{
			return Show(MsgId, max, null);
		}
		/// <summary>
		/// Progress window を開く
		/// </summary>
		/// <param name="MsgId">表示するメッセージ</param>
		/// <param name="max">ProgressBar の Max値　（開始時は 0 で 始める）</param>
		/// <param name="w">オーナーウィンドウ</param>
		/// <returns>true=No Error／false=Error</returns>
		public static bool Show(string MsgId, int max, Window w)
		{
			if (Create() == false) return false;

			// A null owner leaves the window unowned.
			_me.Owner = w == null ? null : w;

			_me.lblMsg.Content = AdrCommon.GetLangMessage(MsgId);
			_me.ucProgressBar.MaxValue = max;
			_me.ucProgressBar.MinValue = 0;
			_me.ucProgressBar.Value = 0;

			// Show is modeless, so the method returns at once and the caller goes on with its
			// work.
			_me.Show();
			return true;
		}

		public static void Hide()
		{
			if (_me != null) _me.Close();
		}

        public static void CountUp()
        {
            // Stops at MaxValue: with max 3, four calls leave Value at 3.
            if (_me != null && _me.ucProgressBar.Value < _me.ucProgressBar.MaxValue) {
                _me.ucProgressBar.Value ++;
                // Lets the bar repaint even while the caller holds the UI thread.
                System.Windows.Forms.Application.DoEvents();
            }
        }

        public static int Max
        {
			get
			{
				// Like the other accessors, returns 0 when no window is open.
				if (_me != null)
					return _me.ucProgressBar.MaxValue;
				else
					return 0;
			}
            set
			{
				if (_me != null)
					_me.ucProgressBar.MaxValue = value;
			}
        }

        public static int Min
        {
			get
			{
				if (_me != null)
					return _me.ucProgressBar.MinValue;
				else
					return 0;
			}
            set
			{
				if (_me != null)
					_me.ucProgressBar.MinValue = value;
			}
        }

        public static int Value
        {
			get
			{
				if (_me != null)
					return _me.ucProgressBar.Value;
				else
					return 0;
			}
            set
			{
				if (_me != null)
					_me.ucProgressBar.Value = value;
			}
        }

        private void OnStartDrag(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Moves the window while the mouse button is held. Errors from DragMove go to
                // AdrException.Process.
                DragMove();
            }
            catch (Exception Ex) { AdrException.Process(Ex); }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //画面中央に
            MultiDisplay.CenterizeWindow_ForMouseContainedScreen(_me);
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            try
            {
                //スタティックを解放する
                 _me = null;
            }
            catch (Exception Ex) { AdrException.Process(Ex); }
        }
    }
}
