/*
 * Shows a single progress window that either displays values the caller sets through Max, Min and
 * Value, or, in timer mode, fills over ElapsedTime milliseconds and then hides. Turning TimerMode
 * on records the start time, sets the bar range to 0..ElapsedTime, shows the window and starts a
 * 100 ms DispatcherTimer. Each tick computes the milliseconds since the start, moves the bar, and
 * then either restarts the timer or stops it and hides the window. The timer settings are static
 * fields, so they are shared across instances and survive closing.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Forms;

namespace LanvoTor
{
    /// <summary>
    /// ProgressBarWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ProgressBarWindow : Window
    {
        // ウインドウインスタンス
        static private ProgressBarWindow WindowInstance = null;

        private DispatcherTimer _dispatchertimer = null;
        private static bool _bTimerMode = false;
        private static DateTime dtStTime = DateTime.Now;
        private static int _iElapsedTime = 0;
        private static int _iTimCnt = 0;
        /// <summary>
        /// The timer is created but not started here; only setting TimerMode to true starts it.
        /// </summary>
        public ProgressBarWindow()
        {
            InitializeComponent();
            _dispatchertimer = new DispatcherTimer();

            //タイマーインターバルを100ミリ秒間隔で起動させます。
            _dispatchertimer.Tick += new EventHandler(_dispatchertimer_Tick);
            _dispatchertimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
        }

        public static ProgressBarWindow CreateWindow()
        {
            // static のWindowを制御し、２重に開かないように対策している
            if (WindowInstance == null)
            {
                WindowInstance = new ProgressBarWindow();
                return WindowInstance;
            }
            else
                return WindowInstance;
        }

        public int Max
        {
            get { return this.ucProgressBar.MaxValue; }
            set { this.ucProgressBar.MaxValue = value; }
        }
        public int Min
        {
            get { return this.ucProgressBar.MinValue; }
            set { this.ucProgressBar.MinValue = value; }
        }
        public int Value
        {
            get { return this.ucProgressBar.Value; }
            set { this.ucProgressBar.Value = value; }
        }
        /// <summary>
        ///　タイマーモード
        /// </summary>
        public bool TimerMode
        {
            get { return _bTimerMode; }
            // ElapsedTime must be set before enabling, because it becomes the bar maximum at this
            // point. Setting false only stops the timer and leaves the window shown.
            set
            {
                _bTimerMode = value;
                if (_bTimerMode == true)
                {
                    dtStTime = System.DateTime.Now;
                    this.ucProgressBar.MinValue = 0;
                    this.ucProgressBar.MaxValue = _iElapsedTime;
                    this.ucProgressBar.Value = 0;
                    _dispatchertimer.Start();
                    this.Show();
                }
                else
                   _dispatchertimer.Stop();
            }
        }
        /// <summary>
        /// 経過時間
        /// </summary>
        public int ElapsedTime { get { return _iElapsedTime; } set { _iElapsedTime = value; } }
        private void OnStartDrag(object sender, MouseButtonEventArgs e)
        {
            try
            {
                this.DragMove();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }
        /// <summary>
        /// Clearing the instance lets CreateWindow build a new window.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                WindowInstance = null;
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            MultiDisplay.CenterizeWindow_ForMouseContainedScreen(this);
        }

        /// <summary>
        /// The timer is stopped on entry and restarted only while time remains, so ticks cannot
        /// stack up while DoEvents pumps messages.
        /// </summary>
        private void _dispatchertimer_Tick(object sender, EventArgs e)
        {
            _dispatchertimer.Stop();

            _iTimCnt++;

            int iMiliNowTime;
            DateTime iNowTime = DateTime.Now;
            // Builds a millisecond count from the day, hour, minute, second and millisecond of the
            // current time; the start time is converted the same way. For example, a start at
            // 10:00:00.000 and a tick at 10:00:01.250 on the same day give iSa = 1250.
            iMiliNowTime = iNowTime.Millisecond + System.DateTime.Now.Second * 1000 + System.DateTime.Now.Minute * 60 * 1000 + System.DateTime.Now.Hour * 60 * 60 * 1000 + System.DateTime.Now.Day * 24 * 60 * 60 * 1000;
            int iSa;
            iSa = iMiliNowTime - (dtStTime.Millisecond + dtStTime.Second * 1000 + dtStTime.Minute * 60 * 1000 + dtStTime.Hour * 60 * 60 * 1000 + dtStTime.Day * 24 * 60 * 60 * 1000);
            // Clamped so the bar never passes its maximum.
            if (iSa > this.ucProgressBar.MaxValue)
            {
                //経過時間が最大値を超えたら最大値に。
                this.ucProgressBar.Value = this.ucProgressBar.MaxValue;
            }
            else
            {
                this.ucProgressBar.Value = iSa;
            }
            

            System.Windows.Forms.Application.DoEvents();

            _iTimCnt = 0;
            // Reaching ElapsedTime ends timer mode and hides the window instead of closing it, so
            // WindowInstance stays set.
            if (iSa >= _iElapsedTime)
            {
                _dispatchertimer.Stop();
                _bTimerMode = false;

                this.Hide();
            }
            else
            {
                _dispatchertimer.Start();
            }
        }
    }
}
