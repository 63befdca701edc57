/*
 * Turns a rotating dial image and four radio buttons into a selector for the values 1 to 4, each
 * sitting at a multiple of 90 degrees (1 at 0, 2 at 90, 3 at 180, 4 at 270). Dragging on the
 * canvas converts pointer positions to angles and adds the change to _nAngle. It then snaps the
 * drawn rotation to the nearest quarter turn and checks the matching radio button through
 * SetCheckProperty. RadioButton_Checked sets the angle and value from the button's name and raises
 * DialValueChanged only when the value differs from the one last recorded in DialValue. The Value
 * setter and the Loaded-time refresh follow the same snap-then-check path.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace LanvoTor
{
    /// <summary>
    /// ToothDialControl.xaml の相互作用ロジック
    /// </summary>
    public partial class ToothDialControl
    {
        /// <summary>
        /// Midpoint rounding away from zero, so a half-way angle such as 45 snaps up to 90 rather
        /// than to the even quarter 0.
        /// </summary>
        private const MidpointRounding away = MidpointRounding.AwayFromZero;
        private double DIAL_ANGLE_MAX = 360.0;
        /// <summary>
        /// Left at its default of 0.0; together with DIAL_ANGLE_MAX it bounds the accumulated angle
        /// to 0–360.
        /// </summary>
        private double DIAL_ANGLE_MIN;
        /// <summary>
        /// Value range 1 to 4 used by Angle2Value and Value2Angle; each value covers a 90-degree
        /// slice of the 360-degree range.
        /// </summary>
        private int _nMinValue = 1;
        private int _nMaxValue = 4;
        private int _nValue = 1;

        //// ドラッグ中のみ検出を行うためのフラグ
        private bool _blnIsDrg = false;

        //// ドラッグ中の前回位置を保持する変数
        private double _StartAngle = 0.0;

        //// 現在の角度を保持する変数
        private double _nAngle = 0.0;

        //// 前回選択された値
        private double DialValue;

        /// <summary>
        /// コンストラクター
        /// </summary>
        public ToothDialControl()
        {
            this.InitializeComponent();

            //// 一番最初の描画はrdoTooth1にする
            rdoTooth1.IsChecked = true;
        }

        /// <summary>
        /// Value プロパティ
        /// </summary>
        public int Value
        {
            get
            {
                return _nValue;
            }
            set
            {
                //// 角度計算してイメージ回転
                _nAngle = (value - 1) * 90;
                // Snaps to the nearest quarter turn: value 3 gives (3-1)*90 = 180, 180/90 = 2,
                // back to 180, which checks rdoTooth3. Values outside 1 to 4 give angles such as
                // 360 or -90 that match no radio button, so nothing is checked.
                _nAngle = Math.Round(_nAngle / (DIAL_ANGLE_MAX / 4.0), 0, away) * (DIAL_ANGLE_MAX / 4.0);
                // _nValue is not written here; it changes only in the drag code or in
                // RadioButton_Checked.
                imgDnatDial.RenderTransform = new RotateTransform(_nAngle);

                //// ラジオボタンのオン
                SetCheckProperty(_nAngle);
            }
        }

        //// 値が変更されたことを示すイベント処理
        public event EventHandler DialValueChanged;

        /// <summary>
        /// フォームロード
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Draws the dial from the current _nValue once the control has loaded.
            refresh();
        }

        /// <summary>
        /// マウスがキャンバスから出たとき
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">マウスイベント</param>
        private void cvsDnat_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// マウス左ボタンを放したとき
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">マウスイベント</param>
        private void cvsDnat_MouseUp(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// マウスボタンが押されたとき時の処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">マウスイベント</param>
        private void cvsDnat_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //// ドラッグ開始をする
            _blnIsDrg = true;
            // Records the pointer's angle at press time as the reference the first move measures
            // from.
            _StartAngle = Point2Angle(sender, e.GetPosition(cvsDnat));
        }

        /// <summary>
        /// マウス移動時の処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">マウスイベント</param>
        private void cvsDnat_MouseMove(object sender, MouseEventArgs e)
        {
            // A move with the left button up ends the drag, which also covers a release outside
            // the canvas, since the MouseUp and MouseLeave handlers do nothing.
            if (e.LeftButton == MouseButtonState.Released)
            {
                _blnIsDrg = false;
            }

            //// ドラッグ中でない場合は無視する
            if (_blnIsDrg == false)
            {
                return;
            }

            try
            {
                //// ドラッグ中の場合は現在マウスのある点と開始点との
                //// 角度を求め，今の角度に加算する
                double dist = Point2Angle(sender, e.GetPosition(cvsDnat)) - _StartAngle;
                // Point2Angle returns NaN when the pointer is on the vertical centre line; such
                // moves are ignored.
                if (double.IsNaN(dist) == false)
                {
                    // Folds the difference into -180..180 so crossing the 0/360 seam counts as a
                    // small step: going from 350 to 10 gives -340, then +20; going from 10 to 350
                    // gives 340, then -20.
                    if (dist > 180.0)
                    {
                        dist = -1 * (360.0 - dist);
                    }

                    if (dist < -180.0)
                    {
                        dist += 360.0;
                    }

                    //// 開始角度の更新
                    _StartAngle += dist;
                    // _StartAngle becomes the pointer angle just used, kept within 0–360, so the
                    // next move measures only the new increment.
                    if (_StartAngle > 360.0)
                    {
                        _StartAngle -= 360.0;
                    }

                    if (_StartAngle < 0)
                    {
                        _StartAngle += 360.0;
                    }

                    _nAngle = _nAngle + dist;
                    // Past either end, the accumulated angle jumps to the opposite bound rather
                    // than wrapping by the overshoot, so 0 minus 5 becomes 360.
                    if (_nAngle < DIAL_ANGLE_MIN)
                    {
                        _nAngle = DIAL_ANGLE_MAX;
                    }

                    if (_nAngle > DIAL_ANGLE_MAX)
                    {
                        _nAngle = DIAL_ANGLE_MIN;
                    }

                    // Drawing uses the snapped angle: 134 gives 134/90 = 1.49, rounded to 1, so
                    // 90; 135 gives 1.5, rounded away to 2, so 180. A result of 360 is drawn as 0
                    // so that SetCheckProperty finds rdoTooth1.
                    double angle = Math.Round(_nAngle / (DIAL_ANGLE_MAX / 4.0), 0, away) * (DIAL_ANGLE_MAX / 4.0);
                    if (angle == DIAL_ANGLE_MAX)
                    {
                        angle = 0;
                    }

                    imgDnatDial.RenderTransform = new RotateTransform(angle);

                    // The value comes from the unsnapped angle: 134 gives (int)(0.5 + 1 +
                    // 4*134/360) = (int)2.99 = 2, which matches the 90-degree snap.
                    _nValue = Angle2Value(_nAngle);
                    SetCheckProperty(angle);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Pointから角度を求めて返す
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="pos">マウスイベント</param>
        /// <returns></returns>
        private double Point2Angle(object sender, Point pos)
        {
            // dx and dy point from the pointer to the canvas centre. Traced: a point straight left
            // of the centre gives 0, above-left 45, straight right 180, below-left 315, so the
            // angle grows clockwise on screen; a point on the vertical centre line returns NaN.
            double dx = ((System.Windows.Controls.Canvas)sender).ActualWidth / 2.0 - pos.X;
            double dy = ((System.Windows.Controls.Canvas)sender).ActualHeight / 2.0 - pos.Y;
            double angle;

            //// 真上0，左90，下180，右270
            if (dx > 0)
            {
                // Math.Atan gives -90..90 degrees, so the left half keeps it, with negatives moved
                // by 360 into 270..360, and the right half adds 180 to land in 90..270.
                angle = Math.Atan(dy / dx);
                if (angle < 0)
                {
                    angle += Math.PI * 2.0;
                }
            }
            else if (dx < 0)
            {
                angle = Math.PI + Math.Atan(dy / dx);
            }
            else
            {
                return double.NaN;
            }

            return angle / Math.PI * 180.0;
        }

        /// <summary>
        /// 角度から値へ変更
        /// </summary>
        /// <param name="nAngle">角度</param>
        /// <returns></returns>
        private int Angle2Value(double nAngle)
        {
            int value = 0;

            // Maps 0–360 onto four equal slices with a half-step offset: angle 0 gives (int)1.5 =
            // 1, 90 gives (int)2.5 = 2 and 270 gives (int)4.5 = 4. The result is then clamped to
            // 1..4.
            value = (int)(0.5 + _nMinValue + ((double)_nMaxValue - _nMinValue + 1) * (nAngle - DIAL_ANGLE_MIN) / (DIAL_ANGLE_MAX - DIAL_ANGLE_MIN));

            if (value > _nMaxValue)
            {
                value = _nMaxValue;
            }
            else if (value < _nMinValue)
            {
                value = _nMinValue;
            }

            return value;
        }

        /// <summary>
        /// 値から角度へ変更
        /// </summary>
        /// <param name="Value">値</param>
        /// <returns></returns>
        private double Value2Angle(int Value)
        {
            double angle = 0.0;

            if (_nMaxValue != 0)
            {
                // Inverse of Angle2Value without the offset: value 3 gives 0 + 360 * (3-1)/4 =
                // 180. When _nMaxValue is 0 the angle stays 0.
                angle = DIAL_ANGLE_MIN + ((DIAL_ANGLE_MAX - DIAL_ANGLE_MIN) * ((Value - (double)_nMinValue) / ((double)_nMaxValue - (double)_nMinValue + 1)));

                if (angle > DIAL_ANGLE_MAX)
                {
                    angle = DIAL_ANGLE_MAX;
                }
                else if (angle < DIAL_ANGLE_MIN)
                {
                    angle = DIAL_ANGLE_MIN;
                }
            }

            return angle;
        }

        /// <summary>
        /// 描画
        /// </summary>
        private void refresh()
        {
            //// 描画
            _nAngle = Value2Angle(_nValue);
            // Snaps to a quarter turn before drawing so SetCheckProperty receives an exact 0, 90,
            // 180 or 270.
            _nAngle = Math.Round(_nAngle / (DIAL_ANGLE_MAX / 4.0), 0, away) * (DIAL_ANGLE_MAX / 4.0);
            imgDnatDial.RenderTransform = new RotateTransform(_nAngle);

            //// ラジオボタンのオン
            SetCheckProperty(_nAngle);
        }

        /// <summary>
        /// 角度から測定歯を求める
        /// </summary>
        /// <param name="Angle">角度</param>
        private void SetCheckProperty(double Angle)
        {
            // Truncates to int, so only the exact values 0, 90, 180 and 270 check a button; any
            // other angle, including 360, leaves the radio buttons as they are.
            int wNum = (int)Angle;

            switch (wNum)
            {
                case 0:
                    rdoTooth1.IsChecked = true;
                    break;
                case 90:
                    rdoTooth2.IsChecked = true;
                    break;
                case 180:
                    rdoTooth3.IsChecked = true;
                    break;
                case 270:
                    rdoTooth4.IsChecked = true;
                    break;
            }
        }

        /// <summary>
        /// ラジオボタン選択
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            //// ラジオボタンで選択したときにダイアルを合わせる
            System.Windows.Controls.RadioButton rdoButton = (System.Windows.Controls.RadioButton)sender;

            // The button's XAML name decides the angle and value; an unknown name keeps the
            // current angle and value but still redraws.
            switch (rdoButton.Name)
            {
                case "rdoTooth1":
                    _nAngle = 0.0;
                    _nValue = 1;
                    break;
                case "rdoTooth2":
                    _nAngle = 90.0;
                    _nValue = 2;
                    break;
                case "rdoTooth3":
                    _nAngle = 180.0;
                    _nValue = 3;
                    break;
                case "rdoTooth4":
                    _nAngle = 270.0;
                    _nValue = 4;
                    break;
            }

            //// 描画
            imgDnatDial.RenderTransform = new RotateTransform(_nAngle);

            // DialValue starts at 0, so the first button checked through this handler always
            // counts as a change; after that, DialValueChanged is raised only when the value
            // really differs.
            if (DialValue != _nValue)
            {
                if (DialValueChanged != null)
                {
                    //// 値が変わったことをユーザに伝えるイベント処理
                    DialValueChanged(sender, e);
                }
            }

            // Recorded after the comparison so the next check compares against the value just
            // handled.
            DialValue = _nValue;
        }
    }
}
