/*
 * An integer slider control that keeps one value inside a minimum and maximum (0 to 99 by default)
 * and shows it in a slider, a text box and four step buttons. Property setters, button clicks,
 * typed input and slider release each update _nValue and then call refresh. refresh copies the
 * value to the slider and the text box, enables or disables the buttons, and raises ValueChanged
 * when the value differs from the last one recorded. The converter below cuts slider doubles to
 * whole numbers.
 */
using System;
using System.Collections;// IEnumerator
using System.Collections.Generic;
using System.Runtime.InteropServices;//외부 모듈 연결 (API)
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Globalization; // ValueConversion
  

namespace LanvoTor
{
	/// <summary>
	/// WindowSliderControlWB.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class WindowSliderControlWB : UserControl
	{

		private int _nValue;
		private int _nMinValue;
		private int _nMaxValue = 99;
        /// <summary>
        /// Starting at -1 makes the constructor's first refresh see a change from _nValue 0, so the
        /// slider and text get set; ValueChanged has no handlers yet at that point, so no event is
        /// raised.
        /// </summary>
        private int _nOldValue = -1;
		private bool _blnMouseDown = false;

		public WindowSliderControlWB()
		{
			this.InitializeComponent();

            refresh();
		}

        public int Value
        {
            get 
            { 
                return _nValue; }
            set 
            {  
                // Values outside the range are ignored rather than clamped; with MaxValue 99,
                // setting 150 leaves the value as it was.
                if ( _nMaxValue >= value && value >= _nMinValue )
                {
                    _nValue			= value;
                    refresh();
                }
                
            }
        }
        
        
		public int MinValue
		{
			get 
            { 
                return _nMinValue; 
            }
			set
			{ 
                _nMinValue				= value;
				this.txbMinValue.Text	= _nMinValue.ToString(); 				
				sldValue.Minimum		= (double)_nMinValue;
                // Button states come from the slider's own Value, Minimum and Maximum, not from
                // _nValue.
                controlBtnEnable();
                // Raising the minimum above the current value pulls the value up, and refresh then
                // reports the change through ValueChanged.
                if (_nValue < _nMinValue)
                {
                    _nValue = _nMinValue;
                    refresh();
                }
                    
            }
		}

		public int MaxValue
		{
			get 
            { 
                return _nMaxValue; 
			}
			set 
            { 
                _nMaxValue				= value;
				this.txbMaxValue.Text	= _nMaxValue.ToString(); 				
				sldValue.Maximum		= (double)_nMaxValue;
                controlBtnEnable();

                // Lowering the maximum below the current value pulls the value down to the new
                // maximum.
                if (_nMaxValue < _nValue)
                {
                    _nValue = _nMaxValue;
                    refresh();
                }
            }
		}

		public int SliderLargeChange
		{
			get{ return (int)sldValue.LargeChange; }
			set{ sldValue.LargeChange = (double)value; }
		}

		#region ## 이벤트 초기화 ##
		#region ● Value 값 변경 이벤트 : public event System.EventHandler ValueChanged ##
		public event EventHandler ValueChanged;
		#endregion ● Value 값 변경 이벤트 ##
		#endregion ## 이벤트 초기화 ##

		#region ## Private 이벤트 핸들러 ##
		/// <summary>
		/// 위아래 버튼 클릭 시 이벤트
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnUpDown_Click(object sender, RoutedEventArgs e)
		{

			// The bound checks stop a click at the limits, so the value never steps past MinValue
			// or MaxValue.
			if (sender.Equals(btnUp) && _nValue < _nMaxValue)
			{
                _nValue++;
				refresh();
			}

			if (sender.Equals(btnDown)&& _nValue > _nMinValue)
			{
                _nValue--;
				refresh();
			}
		}

		/// <summary>
		/// 좌우 버튼 클릭 시 이벤트
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnLeftRight_Click(object sender, RoutedEventArgs e)
		{

			if (sender.Equals(btnLeft) && _nValue > _nMinValue)
			{
                _nValue--;
				refresh();
			}

			if (sender.Equals(btnRight)&& _nValue < _nMaxValue)
			{
                _nValue++;
				refresh();
			}
		}

		/// <summary>
		/// 값 입력란에 포커스가 오면 IME 끄기
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txbValue_GotFocus(object sender, RoutedEventArgs e)
		{
			try
			{
                System.Windows.Input.InputMethod.Current.ImeState = System.Windows.Input.InputMethodState.Off;
			}
			catch (Exception)
			{
			}
		}

		private void txbValue_LostFocus(object sender, RoutedEventArgs e)
		{
			try
			{
				InputValue();
			}
			catch(Exception ex)
			{
				AdrException.Process(ex);
			}
		}

		private void txbValue_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.Key == Key.Return)
				{
					InputValue();
				}
			}
			catch (Exception ex)
			{
				AdrException.Process(ex);
			}
		}
		#endregion ## Private 이벤트 핸들러 ##

		#region ## 사용자 컨트롤(SliderControl) 함수 ##

		/// <summary>
		/// Slider Control Refresh
		/// </summary>
		private void refresh()
		{
			refresh(EventType.Move);
		}

		

		private void refresh(EventType et)
		{
			// Only a Move refresh returns early when nothing changed; other EventType values still
			// resync the slider and text but never raise ValueChanged.
			if (_nOldValue == _nValue && et == EventType.Move)
			{
				return;
			}
			sldValue.Value = (double)_nValue;
			txbValue.Text  = _nValue.ToString();
			controlBtnEnable();
			// _nOldValue advances even when the event is held back by _blnMouseDown, so a later
			// refresh with the same value reports nothing.
			if (_nOldValue != _nValue)
			{
				if (ValueChanged != null && et == EventType.Move && !_blnMouseDown)
				{
					ValueChanged(this, EventArgs.Empty);
				}
				
				_nOldValue = _nValue;
			}
			
		}

		/// <summary>
		/// 값이 Max, Min 값 일때 버튼 비활성화
		/// </summary>
		private void controlBtnEnable()
		{
			// For example, with Minimum 0 and Value 0 the down and left buttons are disabled,
			// while up and right stay enabled.
			if (sldValue.Value >= sldValue.Maximum)
			{
				btnUp.IsEnabled = false;
				btnRight.IsEnabled = false;
			}
			else
			{
				btnUp.IsEnabled = true;
				btnRight.IsEnabled = true;
			}

			if (sldValue.Value <= sldValue.Minimum)
			{
				btnDown.IsEnabled = false;
				btnLeft.IsEnabled = false;
			}
			else
			{
				btnDown.IsEnabled = true;
				btnLeft.IsEnabled = true;
			}
		}
		#endregion ## 사용자 컨트롤(SliderControl) 함수 ##

		/// <summary>
		/// 값을 직접 입력 하였을 때, 값 확인
		/// </summary>
		/// <returns></returns>
		private void InputValue()
		{
			// Empty text resets the value to the minimum, and text that does not parse keeps the
			// previous value, which is written back into the box.
			if (txbValue.Text == string.Empty)
			{
				_nValue					= _nMinValue;
			}
			else
			{
				double dbOut;

				if (Double.TryParse(txbValue.Text, out dbOut) == true && !Double.IsNaN(dbOut))
				{
					// Typed numbers are clamped; with a range of 0 to 99, typing 250 gives 99 and
					// typing -3 gives 0.
					if (dbOut > _nMaxValue)
					{
						_nValue				= _nMaxValue;
						txbValue.Text		= _nValue.ToString();
					}
					else if (dbOut < _nMinValue)
					{
						_nValue				= _nMinValue;
						txbValue.Text		= _nValue.ToString();
					}
					else
					{
						// Convert.ToInt32 rounds to the nearest integer with ties going to even,
						// so 12.6 gives 13 and 12.5 gives 12.
						_nValue				= Convert.ToInt32(Convert.ToDouble(txbValue.Text));
					}
				}
			}
			txbValue.Text			= _nValue.ToString();
			// Moves the caret to the end of the rewritten text.
			txbValue.SelectionStart	= txbValue.Text.Length;
			refresh();
		}

		/// <summary>
		/// Slider Mouse Down Handler 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void sldValue_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			_blnMouseDown = true;
		}

		/// <summary>
		/// Slider Mouse Up Handler 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void sldValue_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// The flag is cleared before refresh so that the final position can raise
			// ValueChanged.
			_blnMouseDown = false;
			// The slider's double is rounded the same way as typed input, so 5.6 becomes 6.
			int nIndex = Convert.ToInt32(sldValue.Value);
			_nValue = nIndex;
			refresh();
		}

		private enum EventType
		{
			Move,
			Down,
			Up
		}
	}

	/// <summary>
	/// SliderToTextConverterWB.  
	/// Truncates the double value of the Slider control to a whole number.  
	/// </summary>  
	[ValueConversion(typeof(double), typeof(string))]
	public class SliderToTextConverterWB : IValueConverter {

		/// <summary>
		/// The cast to int truncates toward zero: 7.9 becomes 7 and -2.5 becomes -2, returned as a
		/// double.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {

			double dblValue = (double)value;
			int nValue = (int)dblValue;
			return (double)nValue;
		}

		/// <summary>
		/// ConvertBack passes the value through unchanged.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {

			return value;
		}
	}
}
