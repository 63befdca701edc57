/*
 * A rotary dial whose 0–270 degree turn maps linearly onto an integer range, with up and down
 * buttons for single steps. Dragging converts the pointer position into an angle around the canvas
 * centre and adds the change to the running dial angle, which is clamped. The dial angle becomes
 * the value, and DialValueChanged is raised only when the value differs from the last one
 * reported. refresh runs the other way: it turns the value into a snapped angle, redraws the image
 * and updates the buttons.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace LanvoTor
{
    /// <summary>
    /// SmallDialControl500.xaml の相互作用ロジック
    /// </summary>
    public partial class SmallDialControl500 : UserControl
    {
        /// <summary>
        /// Halfway cases in the snapping below round away from zero instead of to even.
        /// </summary>
        private const MidpointRounding away = MidpointRounding.AwayFromZero;
        /// <summary>
        /// ダイアルの角度の最小値
        /// </summary>
        private double DIAL_ANGLE_MIN = 0;
        /// <summary>
        /// ダイアルの角度の最大値
        /// </summary>
        private double DIAL_ANGLE_MAX = 270;
        /// <summary>
        /// 値の最小値
        /// </summary>
        private int _nMinValue = 0;
        /// <summary>
        /// 値の最大値
        /// </summary>
        private int _nMaxValue = 500;
        /// <summary>
        /// 値
        /// </summary>
        private int _nValue = 0;
        /// <summary>
        /// ダイアルをドラック中かどうか
        /// </summary>
        private bool _blnIsDrg = false;
        /// <summary>
        /// ドラック開始角度
        /// </summary>
        private double _StartAngle = 0;
        /// <summary>
        /// 現在の角度
        /// </summary>
        private double _nAngle = 0;
        /// <summary>
        /// ダイアルの値
        /// </summary>
        private double DialValue;
        /// <summary>
        /// 値が変わったときに発生するイベント
        /// </summary>
        public event EventHandler DialValueChanged;

        public SmallDialControl500()
        {
            InitializeComponent();
        }

        public int maxValue
        {
            get { return _nMaxValue; }
            set {
                _nMaxValue = value;
                txbMaxValue.Text = _nMaxValue.ToString();
            }
        }

        public int minValue
        {
            get { return _nMinValue; }
            set {
                _nMinValue = value;
                txbMinValue.Text = _nMinValue.ToString();
            }
        }

        public int Value
        {
            get { return _nValue; }
            set {
                if (value < _nMinValue)
                {
                    _nValue = _nMinValue;
                }
                else if (value > _nMaxValue)
                {
                    _nValue = _nMaxValue;
                }
                else
                {
                    _nValue = value;
                }
                refresh();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e) // Handles MyBase.Loaded
        {
            refresh();
        }

        private void cvsDnat_MouseLeave(object sender, MouseEventArgs e) // Handles cvsDnat.MouseLeave
        {
        }

        private void cvsDnat_MouseUp(object sender, MouseButtonEventArgs e) // Handles cvsDnat.MouseUp
        {
        }

        /// <summary>
        /// The drag starts here, and the pointer angle becomes the reference that MouseMove
        /// measures each change against.
        /// </summary>
        private void cvsDnat_MouseDown(object sender, MouseButtonEventArgs e) // Handles cvsDnat.MouseDown
        {
            _blnIsDrg = true;
            _StartAngle = Point2Angle(sender, e.GetPosition(cvsDnat));
        }

        private void cvsDnat_MouseMove(object sender, MouseEventArgs e) // Handles cvsDnat.MouseMove
        {

            // A move with the left button up ends the drag, which covers a release that happened
            // outside the canvas.
            if (e.LeftButton == MouseButtonState.Released)
            {
                _blnIsDrg = false;
            }

            if (_blnIsDrg == false)
            {
                return;
            }

            try
            {
                double nAngle = Point2Angle(sender, e.GetPosition(cvsDnat)) - _StartAngle;

                if (double.IsNaN(nAngle) == false)
                {
                    // Folds the change into the range -180 to 180, so crossing the 0/360 seam from
                    // 359 to 1 gives +2 instead of -358.
                    if (nAngle > 180)
                    {
                        nAngle = -1 * (360 - nAngle);
                    }
                    if (nAngle < -180)
                    {
                        nAngle = nAngle + 360;
                    }

                    // The reference follows the pointer, so the next move measures only its own
                    // change; it is kept within 0–360.
                    _StartAngle = _StartAngle + nAngle;
                    if (_StartAngle > 360)
                    {
                        _StartAngle = _StartAngle - 360;
                    }
                    if (_StartAngle < 0)
                    {
                        _StartAngle = _StartAngle + 360;
                    }

                    // The dial angle builds up from the changes and stops at the ends, so turning
                    // past 270 does not wrap back to 0.
                    _nAngle = _nAngle + nAngle;

                    if (_nAngle < DIAL_ANGLE_MIN)
                    {
                        _nAngle = DIAL_ANGLE_MIN;
                    }
                    if (_nAngle > DIAL_ANGLE_MAX)
                    {
                        _nAngle = DIAL_ANGLE_MAX;
                    }

                    // The displayed rotation snaps to steps of 270/(max-1) degrees, which is about
                    // 0.541 for the default maximum of 500.
                    double angle = Math.Round(_nAngle / (DIAL_ANGLE_MAX / (_nMaxValue - 1)), 0, away) * (DIAL_ANGLE_MAX / (_nMaxValue - 1));
                    imgDnatDial.RenderTransform = new RotateTransform(angle);

                    // The value comes from the unsnapped angle: at 135 degrees with range 0–500,
                    // 0.5+250 truncates to 250.
                    this._nValue = Angle2Value(_nAngle);
                    txbValue.Text = _nValue.ToString();

                    // 値が変わったとき
                    if ((DialValue != _nValue) && DialValueChanged != null)
                    {
                        // メイン画面のイベントを発生
                        DialValueChanged(sender, e);
                    }
                    // Recording the reported value here means that later moves within the same
                    // value raise no further event.
                    DialValue = _nValue;

                    SetUpDwnEnabled();
                }
            }
            catch
            {
                // マウスの移動が公開領域より遠くて取得できないだけ
            }
        }

        /// <summary>
        /// Clicking changes the value by one; the up and down buttons are disabled at the ends by
        /// SetUpDwnEnabled.
        /// </summary>
        private void btnUpDown_Click(object sender, RoutedEventArgs e) // Handles btnUp.Click, btnDwn.Click
        {
            if (sender.Equals(btnUp))
            {
                _nValue++;
            }
            else
            {
                _nValue--;
            }
            // The redraw and the event happen only when the stepped value is within the range.
            if (_nValue >= _nMinValue && _nValue <= _nMaxValue)
            {
                refresh();

                // 値が変わったとき
                if ((DialValue != _nValue) && DialValueChanged != null)
                {
                    // メイン画面のイベントを発生
                    DialValueChanged(sender, e);
                }
                DialValue = _nValue;

            }
        }

        /// <summary>
        /// 座標から角度を取得
        /// </summary>
        /// <param name="sender">Canvasパネル</param>
        /// <param name="pos">座標</param>
        /// <returns>角度</returns>
        private double Point2Angle(object sender, Point pos)
        {
            // 原点位置を求める(キャンパスの中央)
            double dx = ((Canvas)sender).ActualWidth / 2 - pos.X;
            double dy = ((Canvas)sender).ActualHeight / 2 - pos.Y;

            double nAngle;

            // Converts the vector with atan and fixes its quadrant, giving 0 for a point left of
            // centre and 180 for one right of it, with the angle increasing clockwise on screen,
            // as WPF rotation does.
            if (dx > 0)
            {
                nAngle = Math.Atan(dy / dx);
                if (nAngle < 0)
                {
                    nAngle = nAngle + 2 * Math.PI;
                }
            }
            else if (dx < 0)
            {
                nAngle = Math.PI + Math.Atan(dy / dx);
            }
            else
            {
                // A point straight above or below the centre has no defined slope; NaN tells
                // MouseMove to ignore that position.
                return double.NaN;
            }

            return nAngle / Math.PI * 180;
        }

        /// <summary>
        /// 角度から値を取得
        /// </summary>
        /// <param name="nAngle">角度</param>
        /// <returns>値</returns>
        private int Angle2Value(double nAngle)
        {
            int nValue = 0;
            // Adding 0.5 before the int cast rounds to the nearest value for the non-negative
            // results here.
            nValue = (int)(0.5 + _nMinValue + (_nMaxValue - _nMinValue) * (nAngle - DIAL_ANGLE_MIN) / (DIAL_ANGLE_MAX - DIAL_ANGLE_MIN));

            if (nValue > _nMaxValue)
            {
                nValue = _nMaxValue;
            }
            else if (nValue < _nMinValue)
            {
                nValue = _nMinValue;
            }

            return nValue;
        }

        /// <summary>
        /// 値から角度を取得
        /// </summary>
        /// <param name="Value">値</param>
        /// <returns>角度</returns>
        private double Value2Angle(int Value)
        {
            double nAngle = 0;

            if (_nMaxValue != 0)
            {
                // Maps the value linearly onto 0–270: value 100 of 0–500 gives 54 degrees.
                nAngle = DIAL_ANGLE_MIN + (DIAL_ANGLE_MAX - DIAL_ANGLE_MIN) * ((Value - _nMinValue) / (_nMaxValue - (double)_nMinValue));
                if (nAngle > DIAL_ANGLE_MAX)
                {
                    nAngle = DIAL_ANGLE_MAX;
                }
                else if (nAngle < DIAL_ANGLE_MIN)
                {
                    nAngle = DIAL_ANGLE_MIN;
                }
            }

            return nAngle;
        }

        /// <summary>
        /// 画面を更新
        /// </summary>
        private void refresh()
        {
            txbValue.Text = _nValue.ToString();
            _nAngle = Value2Angle(_nValue);
            // Snaps to the same step grid as dragging: 54 degrees becomes step 100 of 270/499,
            // about 54.11 degrees.
            _nAngle = Math.Round(_nAngle / (DIAL_ANGLE_MAX / (_nMaxValue - 1)), 0, away) * (DIAL_ANGLE_MAX / (_nMaxValue - 1));

            imgDnatDial.RenderTransform = new RotateTransform(_nAngle);

            SetUpDwnEnabled();
        }
        /// <summary>
        /// 矢印ボタンの活性を設定する
        /// </summary>
        private void SetUpDwnEnabled()
        {
            // Checked in order, so when the minimum and maximum are equal the first branch applies
            // and only the down button is disabled.
            if (this._nValue <= this._nMinValue)
            {
                this.btnDwn.IsEnabled = false;
                this.btnUp.IsEnabled = true;
            }
            else if (this._nValue >= this._nMaxValue)
            {
                this.btnUp.IsEnabled = false;
                this.btnDwn.IsEnabled = true;
            }
            else
            {
                this.btnDwn.IsEnabled = true;
                this.btnUp.IsEnabled = true;
            }
        }
    }
}
