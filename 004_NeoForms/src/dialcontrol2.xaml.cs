/*
 * Implements a rotary dial whose integer value runs from a minimum to a maximum (60 to 99 by
 * default) over 0° to 270° of image rotation, with 0 also accepted as an off value. A left-button
 * drag turns the dial by the change in pointer angle around the canvas centre, and the Up and Down
 * buttons step the value by 2. Both paths redraw and raise ValueChanged when the value differs
 * from the last one reported. Setting Value redraws silently, and Zero parks the value at 0 and
 * later restores it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace LanvoTor {
	/// <summary>
	/// DialControl2.xaml の相互作用ロジック
	/// </summary>
	public partial class DialControl2 {
		#region NeoDial2で使用
		private const double DIAL_ANGLE_MIN = 0d;							// Minimum angle of dial control
		private const double DIAL_ANGLE_MAX = 270d;						    // Maximum angle of dial control
        /// <summary>
        /// Last value reported through ValueChanged; -1 lies outside the default range, so the
        /// first value reported always counts as a change.
        /// </summary>
        private int _nOldValue = -1;                                        // The old value of Dinal Control before Calculated
		private int _nMinValue = 60;										// The minimum value of Dinal Control

        private int _nMaxValue = 99;										// The maximum value of Dinal Control
		#endregion

		private int _nValue = 0;											// The value of Dinal Control
		private bool _blnIsDrg = false;                                     // Mouse status on Dial Control
		private double _StartAngle = 0d;									// Angle of Dial Control before Mouse Moved  
		/// <summary>
		/// Accumulated rotation in degrees, clamped to the 0..270 arc; the image is rotated by it.
		/// </summary>
		private double _nAngle = 0d;										// Angle of Dial Control after Mouse Moved

		private bool _blnZeroMode = false;									// Zero Mode
		private int _nOriginalValue = 0;									// Zero Mode用 基のValue

		public event EventHandler ValueChanged;                             // Value changed event to NeoDial2
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DialControl2()
        {
			InitializeComponent();
		}

		/// <summary>
		/// Header Textの設定、取得
		/// </summary>
		public 	string 	headerText {
			get { return this.txbHeader.Text; }
			set {
				this.txbHeader.Text = value;
			}
		}
		/// <summary>
		/// Footer Textの設定、取得
		/// </summary>
		public 	string 	footerText {
			get { return this.txbFooter.Text; }
			set {
				this.txbFooter.Text = value;
			}
		}
		/// <summary>
		/// 枠内のmax値
		/// </summary>
		public 	int 	maxValue {
			get { return this._nMaxValue; }
			set { this._nMaxValue = value; }
		}
		/// <summary>
		/// 枠内のmin値
		/// </summary>
		public 	int 	minValue {
			get { return this._nMinValue; }
			set { this._nMinValue = value; }
		}

		/// <summary>
		/// Diaの値
		/// </summary>
		public 	int 	Value {
			get { return _nValue; }
			set {
				// 0 bypasses the range as the off value; anything else is clamped, e.g. 50 becomes
				// 60 and 120 becomes 99 with the defaults. refresh leaves _nOldValue untouched, so
				// no event is raised here.
				if (value == 0) {
					_nValue = 0;

				} else if (value < _nMinValue) {
					_nValue = _nMinValue;
				} else if (value > _nMaxValue) {
					_nValue = _nMaxValue;
				} else {
					_nValue = value;
				}
				refresh();
			}
		}

		/// <summary>
		/// ０モード
		/// </summary>
		public bool Zero {
			get { return _blnZeroMode; }
			set {
				this._blnZeroMode = value;
				// Switching on saves the current value and shows 0; switching off restores it.
				// refreshBeep then raises ValueChanged if the shown value changed.
				if (value == true) {
					imgDnatDial.RenderTransform = new RotateTransform(0);
					this._nOriginalValue = this._nValue;
					this._nValue = 0; 
				} else {
					this._nValue = this._nOriginalValue;
				}
			   refreshBeep();
			}
		}


		/// <summary>
		/// ダイヤル表示切替
		/// </summary>
		public void SetDialVisibility(Visibility vVisibility) {
			elpBrush2.Visibility = vVisibility;
			grdMaruTotsu.Visibility = vVisibility;
			btnUp.Visibility = vVisibility;
			btnDwn.Visibility = vVisibility;
			grdDnat.Visibility = vVisibility;
		}

		#region Event
		// Display All Data in Window Loading
		private void Window_Loaded(object sender, RoutedEventArgs e) {
		}

		// When mouse button is down in this control
		private void cvsDnat_MouseDown(object sender, MouseButtonEventArgs e) {
			_blnIsDrg = true;
			// Point2Angle gives NaN for a pointer exactly on the vertical centre line, so 0 is
			// used instead.
			_StartAngle = Point2Angle(sender, e.GetPosition(cvsDnat));
			if (double.IsNaN(_StartAngle)) {
				_StartAngle = 0;
			}
		}
		
		// When mouse is moving in this control
		private void cvsDnat_MouseMove(object sender, MouseEventArgs e) {
			if (e.LeftButton != MouseButtonState.Pressed) {
				_blnIsDrg = false;
			}

			if (!_blnIsDrg) {
				return;
			}

			try {
				#region 原因：渡したPoint2Angleのpointは一つ前のMouseMoveイベントの値がうつっている
				double temp = Point2Angle(sender, e.GetPosition(cvsDnat));

				if (!double.IsNaN(temp)) {
					#region イベントをまたぐときの計算
					// Change since the last processed move, folded into -180..180 so that crossing
					// the 0/360 seam is not read as a near full turn: 350° to 10° gives -340,
					// which becomes +20.
					double Angle = temp - _StartAngle;

					if (Angle > 180) {
						Angle = -(360 - Angle);
					}
					if (Angle < -180) {
						Angle += 360;
					}

					_StartAngle += Angle;
					#endregion

					//0～360度以外に行った場合の補正
					if (_StartAngle > 360) { _StartAngle -= 360; }
					if (_StartAngle < 0) { _StartAngle += 360; }
				
 
					_nAngle += Angle;
					if (_nAngle < DIAL_ANGLE_MIN) { _nAngle = DIAL_ANGLE_MIN; }
					if (_nAngle > DIAL_ANGLE_MAX) { _nAngle = DIAL_ANGLE_MAX; }
					#endregion

					imgDnatDial.RenderTransform = new RotateTransform(_nAngle);

					_nValue = Angle2Value(_nAngle);

					txbValue.Text = _nValue.ToString();

					SetUpDwnEnabled();

					if (_nOldValue != _nValue) {
						if (ValueChanged != null) {
							ValueChanged(this, EventArgs.Empty);
						}
						_nOldValue = _nValue;
					}
				}
			} catch {
			}
		}
		
		// When pushed Up or Down Button
		private void btnUpDown_Click(object sender, RoutedEventArgs e) {

			// Each click steps by 2, matching the even values a drag produces, then the value is
			// clamped into range. From the 0 off value both buttons land on the minimum, e.g. 0 −
			// 2 = −2 becomes 60.
			if (sender.Equals(btnUp)) {

				this._nValue += 2;

			} else {

				this._nValue -= 2;
			}

			if (_nValue < _nMinValue) {
				_nValue = _nMinValue;
			} else if (_nValue > _nMaxValue) {
				_nValue = _nMaxValue;
			}

			if (this._nValue >= this._nMinValue && this._nValue <= this._nMaxValue) {
				refreshBeep();
			}
		}
		#endregion

		/// <summary>
		/// Mouse座標に基づいて角度取得
		/// </summary>
		private double Point2Angle(object sender, Point pos) {
			// Vector from the pointer to the canvas centre. Because screen y grows downward, the
			// result grows clockwise from 0° at the left of centre: 45° up-left, 135° up-right,
			// 180° right, 315° down-left.
			double lenX = ((Canvas)sender).ActualWidth / 2 - pos.X;
			double lenY = ((Canvas)sender).ActualHeight / 2 - pos.Y;
			double retAngle = 0;

			if (lenX > 0) {
				retAngle = Math.Atan(lenY / lenX);
				if (retAngle < 0) {
					retAngle += 2 * Math.PI;
				}
			} else if (lenX < 0) {
				retAngle = Math.PI + Math.Atan(lenY / lenX);
			} else {
				return double.NaN;
			}

			return (retAngle / Math.PI) * 180d;
		}
		
		private 	int 	Angle2Value(double nAngle){

			int retValue = 0;

			// Linear angle-to-value mapping, truncated, with odd results lowered to the even value
			// below. With 60..99, 135° gives 60 + 39 × 135 / 270 = 79.5, truncated to 79 and
			// returned as 78.
			retValue = (int)(_nMinValue + (_nMaxValue - _nMinValue) * (nAngle - DIAL_ANGLE_MIN) / DIAL_ANGLE_MAX);
			if (retValue > _nMaxValue) {
				retValue = _nMaxValue;
			} else if (retValue < _nMinValue) {
				retValue = _nMinValue;
			} else if (retValue % 2 == 1) {
				retValue -= 1;
			}

			return retValue;
		
		}

		private double Value2Angle(int Value)
		{
			double retAngle = 0;

			if (_nMaxValue != 0) {
				// Inverse mapping without the even rounding, clamped to the arc. Value 80 gives
				// 270 × 20 / 39 ≈ 138.5°, and the 0 off value gives a negative angle that is
				// clamped to 0°.
				retAngle = DIAL_ANGLE_MIN + DIAL_ANGLE_MAX * (((double)Value - (double)_nMinValue) / ((double)_nMaxValue - (double)_nMinValue));
				if (retAngle > DIAL_ANGLE_MAX) {
					retAngle = DIAL_ANGLE_MAX;
				} else if (retAngle < DIAL_ANGLE_MIN) {
					retAngle = DIAL_ANGLE_MIN;
				}
			}
			return retAngle;
		}

        /// <summary>
		/// Refresh of Dial Control
		/// </summary>
		private void refresh() {

			txbValue.Text = _nValue.ToString();

			// Resetting _nAngle from the value makes a later drag continue from the position
			// shown.
			_nAngle = Value2Angle(_nValue);

			imgDnatDial.RenderTransform = new RotateTransform(_nAngle);
		
			SetUpDwnEnabled();
		}

		private void refreshBeep() {

			txbValue.Text = _nValue.ToString();

			_nAngle = Value2Angle(_nValue);

			imgDnatDial.RenderTransform = new RotateTransform(_nAngle);

			SetUpDwnEnabled();

			if (_nOldValue != _nValue) {

                if (ValueChanged != null) {
                    ValueChanged(this, EventArgs.Empty);
                }

				_nOldValue = _nValue;
			}
		}

		/// <summary>
		/// Set the UDButton's Enable, Disable
		/// </summary>
		private void SetUpDwnEnabled() {
			// At or below the minimum, including the 0 off value, only Up is enabled; at or above
			// the maximum, only Down.
			if (_nValue <= _nMinValue) {
				btnDwn.IsEnabled = false;
				btnUp.IsEnabled = true;
			} else if (_nValue >= _nMaxValue) {
				btnUp.IsEnabled = false;
				btnDwn.IsEnabled = true;
			} else {
				btnDwn.IsEnabled = true;
				btnUp.IsEnabled = true;
			}
		}

	}
}
