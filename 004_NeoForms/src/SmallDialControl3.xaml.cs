/*
 * A three-position dial control that the user can turn by dragging on a canvas, by stepping with
 * up and down buttons, or by checking one of three position toggles. Each path updates the shared
 * value and angle fields, rotates the dial image, and keeps the toggles and the button states in
 * step with them. DialValue holds the last value reported, and DialValueChanged is raised only
 * when a new value differs from it. The Value setter and refresh redraw from the value but raise
 * no event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace LanvoTor
{
    /// <summary>
    /// SmallDialControl3.xaml の相互作用ロジック
    /// </summary>
    public partial class SmallDialControl3 : UserControl
    {
        /// <summary>
        /// Raised with the sender and arguments of whichever input caused the change, so handlers
        /// should read Value rather than the event arguments.
        /// </summary>
        public event EventHandler DialValueChanged;

        public SmallDialControl3()
        {
            InitializeComponent();

            // 起動時のダイアル状態
            this.rect1.IsChecked = true;
        }

        /// <summary>
        /// The dial turns through 0 to 180 degrees, and rounding with AwayFromZero snaps a halfway
        /// angle to the upper position.
        /// </summary>
        private const MidpointRounding away = MidpointRounding.AwayFromZero;
        double DIAL_ANGLE_MIN = 0.0;                // No.11 Dial Angle Min
        double DIAL_ANGLE_MAX = 180.0;              // No.12 Dial Angle Max

        int _nMinValue = 1;
        int _nMaxValue = 3;
        int _nValue = 1;

        /// <summary>
        /// _blnIsDrg marks an active drag, _StartAngle is the last pointer angle kept within 0 to
        /// 360, and _nAngle is the accumulated dial angle, clamped to the dial range.
        /// </summary>
        bool _blnIsDrg;
        double _StartAngle;
        double _nAngle = 0;

        /// <summary>
        /// Starts at 0, which lies below the value range, so the first value set by an input that
        /// compares against it counts as a change.
        /// </summary>
        double DialValue;

        /// <summary>
        /// Out-of-range input is clamped to the nearest limit rather than being rejected.
        /// </summary>
        public int Value
        {
            set
            {
                if (value < _nMinValue) this._nValue = _nMinValue;
                else if (value > _nMaxValue) this._nValue = _nMaxValue;
                else this._nValue = value;

                refresh();
            }
            get { return this._nValue; }
        }

        /// <summary>
        /// ロード完了時に呼ばれる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            refresh();
        }

        private void cvsDnat_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void cvsDnat_MouseUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void cvsDnat_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this._blnIsDrg = true;
            // Point2Angle casts the sender to Canvas, so this handler must be attached to a
            // Canvas.
            _StartAngle = Point2Angle(sender, e.GetPosition(cvsDnat));
        }

        private void cvsDnat_MouseMove(object sender, MouseEventArgs e)
        {
            // The mouse-up and mouse-leave handlers do nothing, so a drag ends here, once a move
            // arrives with the left button up.
            if (e.LeftButton == MouseButtonState.Released) this._blnIsDrg = false;   // ドラッグ中でないのにドラッグ中になっていたら解除

            if (!this._blnIsDrg) return; //ドラッグ中でないならここで中止



            try
            {

                double nDiff = Point2Angle(sender, e.GetPosition(cvsDnat)) - _StartAngle;

                if (double.IsNaN(nDiff)) return; // マウス位置がダイアルの中央にあったら何もしない

                // This takes the shorter way around the circle: moving from 350 to 10 gives -340,
                // which becomes +20, and moving from 10 to 350 gives +340, which becomes -20.
                if (nDiff > 180) nDiff = -1 * (360 - nDiff); // 逆方向に180°以上動いたということなので、反対方向に動いていたと考える
                if (nDiff < -180) nDiff = 360 + nDiff; // プラス方向に180°以上動いたということなので、反対方向に動いていたと考える


                _StartAngle += nDiff; // 前回位置から移動した分の角度量を足す

                if (_StartAngle > 360) _StartAngle -= 360; // 360と0°は同じ位置だが、計算誤差で見かけが2話重になることを防ぐため、
                if (_StartAngle < 0) _StartAngle += 360;   // 前回位置は360以内に収める


                _nAngle += nDiff; // ダイアルの現在位置は前回位置から移動した分の角度量を足す


                if (_nAngle < DIAL_ANGLE_MIN) _nAngle = DIAL_ANGLE_MIN; //ダイアルの角度を範囲内に収める
                if (_nAngle > DIAL_ANGLE_MAX) _nAngle = DIAL_ANGLE_MAX;


                // The drawn angle snaps to steps of DIAL_ANGLE_MAX/(_nMaxValue-1), which is 90 for
                // a max of 3: 100 gives 1.11, which rounds to 90, and 135 gives 1.5, which rounds
                // to 180.
                double nAngleValued = Math.Round(_nAngle / (DIAL_ANGLE_MAX / (_nMaxValue - 1)), 0, away) * (DIAL_ANGLE_MAX / (_nMaxValue - 1)); // 設定値の位置にダイアルを持って行く

                this.imgDnatDial.RenderTransform = new RotateTransform(nAngleValued); // ダイアルを回転させる



                // The value is computed from the unsnapped angle, but it agrees with the snap: 100
                // gives 2 and 135 gives 3.
                _nValue = Angle2Value(_nAngle); // ダイアル角度から設定値を計算し、その設定値に変化があったらイベント発生

                //ダイアル設定値が変わったときのみイベント発生
                if (DialValue != _nValue)
                {
                    //登録されているときのみイベント発生
                    if (DialValueChanged != null)
                    {
                        DialValueChanged(sender, e);
                    }
                }

                // This is recorded on every move, so the event fires once per change of value and
                // not once per mouse move.
                DialValue = _nValue;


                SetCheckProperty(nAngleValued);

                SetUpDwnEnabled();
            }
            catch
            {
                
            }


        }


        /// <summary>
        /// 上下ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpDown_Click(object sender, RoutedEventArgs e)
        {
            // Any sender other than btnUp steps the value down.
            if (sender.Equals(this.btnUp))
                _nValue += 1;
            else
                _nValue -= 1;


            // An out-of-range step skips the redraw and the event, but _nValue keeps the stepped
            // number; the buttons at each limit are normally disabled by SetUpDwnEnabled.
            if (_nValue >= _nMinValue && _nValue <= _nMaxValue)
            {
                refresh();

                if (DialValue != _nValue)
                {
                    if (DialValueChanged != null)
                    {
                        DialValueChanged(sender, e);
                    }
                }
            }

        }


        /// <summary>
        /// The angle is measured around the canvas centre from its left side, in degrees: a point
        /// left of the centre gives 0, one above it gives 90, one to the right gives 180, and
        /// points below it give 180 to 360. This matches the clockwise direction of
        /// RotateTransform.
        /// </summary>
        private double Point2Angle(object sender, Point pos)
        {
            double cx = ((Canvas)sender).ActualWidth / 2.0;
            double cy = ((Canvas)sender).ActualHeight / 2.0;
            double x = cx - pos.X;
            double y = cy - pos.Y;
            double angle;

            if (x > 0) // 中央より左
            {
                angle = Math.Atan(y / x);
                if (angle < 0) angle = Math.PI * 2 + angle; // 180°から360°の回転であることを表す。 0°～180°の場合はマイナスの値になる
            }
            else if (x < 0) // 中央より右
            {
                angle =0 + Math.PI + Math.Atan(y / x); // 符号の関係で上記とは計算式が異なる。結果0°～180°の値
            }
            else // 中央真上財真下
            {
                // Any point with x exactly on the vertical centre line, not only the centre, gives
                // NaN, which the move handler ignores.
                return double.NaN; // ラジアン値だが中心はNaNと返す
            }


            return angle / Math.PI * 180; // 角度を360度単位に直して返す
        }

        private int Angle2Value(double nAngle)
        {
            int value = 0;

            // Adding 0.5 before the truncation rounds to the nearest value, e.g. 100 degrees gives
            // 0.5 + 1 + 2*100/180 = 2.61, which truncates to 2.
            value = (int)(0.5 + _nMinValue + (((_nMaxValue - _nMinValue)) * (nAngle - DIAL_ANGLE_MIN)) / (DIAL_ANGLE_MAX - DIAL_ANGLE_MIN));

            if (value > _nMaxValue) value = _nMaxValue;
            else if (value < _nMinValue) value = _nMinValue;


            return value;
        }

        private double Value2Angle(int Value)
        {
            double nRet = 0;


            // With a zero maximum the method returns 0 degrees without computing anything;
            // otherwise value 2 in the range 1..3 maps to 0 + 180*1/2 = 90.
            if (_nMaxValue != 0)
            {
                nRet = DIAL_ANGLE_MIN + ((DIAL_ANGLE_MAX - DIAL_ANGLE_MIN) * (Value - _nMinValue)) / (_nMaxValue - _nMinValue);

                if (nRet > DIAL_ANGLE_MAX) nRet = DIAL_ANGLE_MAX;
                else if (nRet < DIAL_ANGLE_MIN) nRet = DIAL_ANGLE_MIN;
            }

            return nRet;
        }


        /// <summary>
        /// ダイアル角度と文字列を一致させる
        /// </summary>
        private void refresh()
        {
            // The value is converted to an angle and then snapped to the same steps that the drag
            // uses, so a redraw from Value lands on a toggle position.
            _nAngle = Value2Angle(_nValue);


            _nAngle = Math.Round(_nAngle / (DIAL_ANGLE_MAX / (_nMaxValue - 1)), 0, away) * (DIAL_ANGLE_MAX / (_nMaxValue - 1));

            this.imgDnatDial.RenderTransform = new RotateTransform(_nAngle);


            SetCheckProperty(_nAngle);

            SetUpDwnEnabled();
        }

        private void SetUpDwnEnabled()
        {
            // At each limit, only the button that would move the value out of range is disabled.
            if (_nValue <= _nMinValue)
            {
                this.btnDwn.IsEnabled = false;
                this.btnUp.IsEnabled = true;                
            }
            else if (_nValue >= _nMaxValue)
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

        private void rect3_Checked(object sender, RoutedEventArgs e)
        {
            // Each toggle handler hard-codes its angle and value, with 0/1, 90/2 and 180/3, and so
            // assumes the default range of 1 to 3.
            this._nAngle = 180;
            this._nValue = 3;

            this.imgDnatDial.RenderTransform = new RotateTransform(_nAngle);

            this.rect3.IsChecked = true;

            SetUpDwnEnabled();

            // The event is raised only if the value differs from the last reported one, and
            // DialValue is updated afterwards.
            if ((DialValue != _nValue) && (DialValueChanged != null)) DialValueChanged(sender, e);

            DialValue = _nValue;
        }

        private void rect2_Checked(object sender, RoutedEventArgs e)
        {
            this._nAngle = 90;
            this._nValue = 2;

            this.imgDnatDial.RenderTransform = new RotateTransform(_nAngle);

            this.rect2.IsChecked = true;

            SetUpDwnEnabled();

            if ((DialValue != _nValue) && (DialValueChanged != null)) DialValueChanged(sender, e);

            DialValue = _nValue;
        }

        private void rect1_Checked(object sender, RoutedEventArgs e)
        {
            this._nAngle = 0;
            this._nValue = 1;

            this.imgDnatDial.RenderTransform = new RotateTransform(_nAngle);

            this.rect1.IsChecked = true;


            SetUpDwnEnabled();

            if ((DialValue != _nValue) && (DialValueChanged != null)) DialValueChanged(sender, e);

            DialValue = _nValue;
        }

        private void SetCheckProperty(double Angle)
        {
            // Casting to int truncates the angle, and only exactly 0, 90 or 180 selects a toggle,
            // so any other angle leaves the current selection unchanged.
            int ia = (int)Angle;

            switch (ia)
            {
                case 0:
                    this.rect1.IsChecked = true;
                    break;
                case 90:
                    this.rect2.IsChecked = true;
                    break;
                case 180:
                    this.rect3.IsChecked = true;
                    break;
                default :
                    break;
            }
        }
    }
}
