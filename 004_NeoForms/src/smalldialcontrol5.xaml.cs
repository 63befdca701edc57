/*
 * Implements a five-position rotary dial with values 1 to 5 spread over 0° to 240°, whose position
 * is mirrored by five radio buttons. A left-button drag accumulates the change in pointer angle,
 * snaps the image to the nearest position and derives the value. Up and Down step the value by 1
 * through refresh. The crystal buttons check a radio button, whose Checked handler sets a fixed
 * angle and value. DialValueChanged fires when a new value differs from DialValue, the last one
 * reported.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using LanvoTor;

namespace LanvoTor {
	/// <summary>
	/// SmallDialControl5.xaml の相互作用ロジック
	/// </summary>
	public partial class SmallDialControl5 {
		const MidpointRounding away = System.MidpointRounding.AwayFromZero;


		private double DIAL_ANGLE_MIN = 0d;
		/// <summary>
		/// With five values, the positions are (240 − 0) / (5 − 1) = 60° apart.
		/// </summary>
		private double DIAL_ANGLE_MAX = 240d;

		private int _nMinValue = 1;
		private int _nMaxValue = 5;
		private int _nValue = 1;

		private bool _blnIsDrg = false;
		private double _StartAngle = 0d;
		private double _nAngle = 0d;

		/// <summary>
		/// Last value reported through DialValueChanged; it starts at 0, outside 1..5, so the first
		/// value reported always counts as a change.
		/// </summary>
		private double DialValue;

		public event EventHandler DialValueChanged;



		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SmallDialControl5() {
			InitializeComponent();

			el1.IsChecked = true;
		}

		public 	int 	Value {
			get { return _nValue; }
			set {
				if (value < _nMinValue) {
					_nValue = _nMinValue;
				} else if (value > _nMaxValue) {
					_nValue = _nMaxValue;
				} else {
					_nValue = value;
				}
				refresh();
			}
		}

		// Display All Data in Window Loading
		private void Window_Loaded(object sender, RoutedEventArgs e) {
			refresh();
		}

		// When mouse leaves this control
		private void cvsDnat_MouseLeave(object sender, MouseEventArgs e) {
		}

		// When mouse button is up in this control
		private void cvsDnat_MouseUp(object sender, MouseButtonEventArgs e) {
		}

		// When mouse button is down in this control
		private void cvsDnat_MouseDown(object sender, MouseButtonEventArgs e) {
			_blnIsDrg = true;
			_StartAngle = Point2Angle(sender, e.GetPosition(cvsDnat));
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
				// Change in pointer angle since the last processed move, folded into -180..180
				// below so that crossing 0°/360° reads as a small step, e.g. 355° to 5° gives
				// -350, then +10.
				double Angle = Point2Angle(sender, e.GetPosition(cvsDnat)) - _StartAngle;

				if (!double.IsNaN(Angle)) {

					if (Angle > 180) {
						Angle = -(360 - Angle);
					}
					if (Angle < -180) {
						Angle += 360;
					}

					_StartAngle += Angle; 

					if (_StartAngle > 360) { _StartAngle -= 360; }
					if (_StartAngle < 0) { _StartAngle += 360; }

					// The continuous angle is clamped to 0..240 and kept unsnapped so slow drags
					// can accumulate, while the image snaps to the nearest 60° step. 95° is 1.58
					// steps, rounded to 2 and drawn at 120°; a halfway 90° rounds away from zero,
					// also to 120°.
					_nAngle += Angle; 
					if (_nAngle < DIAL_ANGLE_MIN) { _nAngle = DIAL_ANGLE_MIN; }
					if (_nAngle > DIAL_ANGLE_MAX) { _nAngle = DIAL_ANGLE_MAX; }

					double NewAngle = Math.Round(_nAngle / (DIAL_ANGLE_MAX / (_nMaxValue - 1)), 0, away) * (DIAL_ANGLE_MAX / (_nMaxValue - 1));

					imgDnatDial.RenderTransform = new RotateTransform(NewAngle);
					// Angle2Value rounds the same unsnapped angle: 1 + 4 × 95 / 240 + 0.5 = 3.08,
					// truncated to 3, the value drawn at 120°.
					_nValue = Angle2Value(_nAngle);
					#endregion

					// Only a value different from the last reported one raises the event. The
					// handler's own sender and mouse arguments are passed on, not this control.
					if (DialValue != _nValue) {
						#region NeoDial2で使用
						if (DialValueChanged != null) {
							DialValueChanged(sender, e);
						}
						#endregion
					}
					DialValue = _nValue;

					SetCheckProperty(NewAngle);
					SetUpDwnEnabled();
				}

			} catch {
			}
		}

		// When pushed Up or Down Button
		private void btnUpDown_Click(object sender, RoutedEventArgs e) {

			// Steps by 1; only a stepped value still within 1..5 is redrawn and compared with
			// DialValue for the event.
			if (sender.Equals(btnUp)) {
				_nValue += 1;
			} else {
				_nValue -= 1;
			}

			if (_nValue >= _nMinValue && _nValue <= _nMaxValue) {
				refresh();
				if (DialValue != _nValue) {

					#region NeoDial2で使用
					if (DialValueChanged != null) {
						DialValueChanged(sender, e);
					}
					#endregion
				}
			}
		}

		/// <summary>
		/// Mouse座標に基づいて角度取得
		/// </summary>
		private double Point2Angle(object sender, Point pos) {
			// Vector from the pointer to the canvas centre, turned into an angle that grows
			// clockwise: 0° left of centre, 180° right, NaN directly above or below.
			double lenX = ((Canvas)sender).ActualWidth / 2 - pos.X;
			double lenY = ((Canvas)sender).ActualHeight / 2 - pos.Y;
			double retAngle;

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
		
		private int Angle2Value(double nAngle){
			int retValue = 0;

			// Adding 0.5 before truncation rounds the mapped value to the nearest integer, which
			// is then clamped.
			retValue = (int)(0.5 + (_nMinValue + (_nMaxValue - _nMinValue) * (nAngle - DIAL_ANGLE_MIN) / (DIAL_ANGLE_MAX - DIAL_ANGLE_MIN)));

			if (retValue > _nMaxValue) {
				retValue = _nMaxValue;
			} else if (retValue < _nMinValue) {
				retValue = _nMinValue;
			}
			return retValue;
		
		}

		private double Value2Angle( int Value ) {
			double retAngle = 0;

			if (_nMaxValue != 0) {
				// Inverse mapping clamped to the arc: value 3 gives 240 × (3 − 1) / (5 − 1) =
				// 120°. A maximum of 0 leaves 0°.
				retAngle = DIAL_ANGLE_MIN + (DIAL_ANGLE_MAX - DIAL_ANGLE_MIN) * (((double)Value - (double)_nMinValue) / ((double)_nMaxValue - (double)_nMinValue));
				if (retAngle > DIAL_ANGLE_MAX) {
					retAngle = DIAL_ANGLE_MAX;
				} else if (retAngle < DIAL_ANGLE_MIN) {
					retAngle = DIAL_ANGLE_MIN;
				}
			}
			return retAngle;
		}

		/// <summary>
		/// The Refresh of Dial Control
		/// </summary>
		private void refresh() {

			_nAngle = Value2Angle(_nValue);

			// Snapping to a multiple of 60° lets SetCheckProperty find an exact match, and a later
			// drag continues from this angle. Setting IsChecked on an unchecked radio button
			// raises its Checked event.
			_nAngle = Math.Round(_nAngle / (DIAL_ANGLE_MAX / (_nMaxValue - 1)), 0,away) * (DIAL_ANGLE_MAX / (_nMaxValue - 1));

			imgDnatDial.RenderTransform = new RotateTransform(_nAngle);
			SetCheckProperty(_nAngle);
			SetUpDwnEnabled();
		}

		/// <summary>
		/// Set the UDButton's Enable, Disable
		/// </summary>
		private void SetUpDwnEnabled() {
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

		// Called Checked el1 Radio Button 
		private void el1_Checked(object sender, RoutedEventArgs e) {
			// Each position handler sets a fixed angle and value pair, (0°, 1) through (240°, 5),
			// matching Value2Angle for the default range, then reports the value if it differs
			// from DialValue.
			_nAngle = 0;

			_nValue = 1;

			imgDnatDial.RenderTransform = new RotateTransform(_nAngle);
			el1.IsChecked = true;
			SetUpDwnEnabled();

			if (DialValue != _nValue) {
				#region NeoDial2で使用
				if (DialValueChanged != null) {
					DialValueChanged(sender, e);
				}
				#endregion
			}
			// DialValue is updated whether or not the event was raised, so choosing the same
			// position again reports nothing.
			DialValue = _nValue;
		}

		// Called Checked el2 Radio Button 
		private void el2_Checked(object sender, RoutedEventArgs e) {
			_nAngle = 60;

			_nValue = 2;

			imgDnatDial.RenderTransform = new RotateTransform(_nAngle);
			el2.IsChecked = true;
			SetUpDwnEnabled();

			if (DialValue != _nValue) {
				#region NeoDial2で使用
				if (DialValueChanged != null) {
					DialValueChanged(sender, e);
				}
				#endregion
			}
			DialValue = _nValue;
	
		}

		// Called Checked el3 Radio Button 
		private void el3_Checked(object sender, RoutedEventArgs e) {
			_nAngle = 120;
			_nValue = 3;

			imgDnatDial.RenderTransform = new RotateTransform(_nAngle);
			el3.IsChecked = true;
			SetUpDwnEnabled();

			if (DialValue != _nValue) {
				#region NeoDial2で使用
				if (DialValueChanged != null) {
					DialValueChanged(sender, e);
				}
				#endregion
			}
			DialValue = _nValue;
		}

		// Called Checked el4 Radio Button 
		private void el4_Checked(object sender, RoutedEventArgs e) {
			_nAngle = 180;

			_nValue = 4;

			imgDnatDial.RenderTransform = new RotateTransform(_nAngle);
			el4.IsChecked = true;
			SetUpDwnEnabled();

			if (DialValue != _nValue) {
				#region NeoDial2で使用
				if (DialValueChanged != null) {
					DialValueChanged(sender, e);
				}
				#endregion
			}
			DialValue = _nValue;
		
		}

		// Called Checked el5 Radio Button 
		private void el5_Checked(object sender, RoutedEventArgs e) {
			_nAngle = 240;

			_nValue = 5;

			imgDnatDial.RenderTransform = new RotateTransform(_nAngle);
			el5.IsChecked = true;
			SetUpDwnEnabled();

			if (DialValue != _nValue) {
				#region NeoDial2で使用
				if (DialValueChanged != null) {
					DialValueChanged(sender, e);
				}
				#endregion
			}
			DialValue = _nValue;

		}

		// Set the Checked property to Radio Buttons
		private void SetCheckProperty(double Angle) {
			int intAngle = (int)Angle;
			// The angle is truncated to an integer, and only exact multiples of 60 from 0 to 240
			// check a radio button; any other angle leaves the current selection as it is.
			switch (intAngle) {
				case 0:
					el1.IsChecked = true;
					break;
				case 60:
					el2.IsChecked = true;
					break;
				case 120:
					el3.IsChecked = true;
					break;
				case 180:
					el4.IsChecked = true;
					break;
				case 240:
					el5.IsChecked = true;
					break;
				default:
					break;
			}
		}

		// Called when pushed the BlueCrystal Button
		private void btn1_Click(object sender, RoutedEventArgs e) {
			// Clicking the current position's button does nothing; otherwise checking the radio
			// button lets its Checked event do the work.
			if (el1.IsChecked == false) {
				el1.IsChecked = true;
			}
		}

		// Called when pushed the BlueCrystal Button
		private void btn2_Click(object sender, RoutedEventArgs e) {
			if (el2.IsChecked == false) {
				el2.IsChecked = true;
			}
		}

		// Called when pushed the BlueCrystal Button
		private void btn3_Click(object sender, RoutedEventArgs e) {
			if (el3.IsChecked == false) {
				el3.IsChecked = true;
			}
		}

		// Called when pushed the BlueCrystal Button
		private void btn4_Click(object sender, RoutedEventArgs e) {
			if (el4.IsChecked == false) {
				el4.IsChecked = true;
			}
		}

		// Called when pushed the BlueCrystal Button
		private void btn5_Click(object sender, RoutedEventArgs e) {
			if (el5.IsChecked == false) {
				el5.IsChecked = true;
			}
		}
	}
}
