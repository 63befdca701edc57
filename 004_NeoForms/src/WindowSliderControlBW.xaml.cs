/*
 * Holds an integer in a range and shows it through a slider, a text box, min and max labels and
 * four step buttons. The properties, step buttons, ucSliderControl handlers and text entry write
 * _nValue and then call refresh. refresh copies the value to the slider and text box, updates
 * which step buttons are enabled, and raises ValueChanged. refresh raises the event only for Move
 * updates, only while the left button is not held on the slider, and only when the value differs
 * from the last one pushed. Releasing the button on the slider raises ValueChanged separately.
 * SliderToTextConverterBW truncates a slider double for binding.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace LanvoTor
{
    /// <summary>
    /// WindowSliderControlBW.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class WindowSliderControlBW : UserControl
    {
        private int _nValue = 0;
        private int _nMinValue = 0;
        private int _nMaxValue = 99;

        /// <summary>
        /// True while the left button is held on the slider; refresh raises no ValueChanged while
        /// it is set.
        /// </summary>
        private bool _blnMouseDown = false;

        public WindowSliderControlBW()
        {
            this.InitializeComponent();
            // _nOldValue starts at -1, so this first refresh pushes 0 to the slider and text box
            // and records it; no handler can be attached yet, so nothing is raised.
            refresh();
        }

        public int Value
        {
            get { return _nValue; }
            set
            {
                // Out-of-range values are ignored silently and the display is left as it is.
                if (value <= _nMaxValue && value >= _nMinValue)
                {
                    _nValue = value;
                    refresh();
                }
            }
        }
        public int MinValue
        {
            get { return _nMinValue; }
            set
            {
                _nMinValue = value;
                
                txbMinValue.Text = _nMinValue.ToString();
                // Setting the slider minimum lets the slider coerce its own value upward before
                // controlBtnEnable reads it.
                sldValue.Minimum = _nMinValue;
                controlBtnEnable();
                // Raising the minimum above the value pulls the value up: a value of 5 with a new
                // minimum of 10 becomes 10.
                if (_nValue < _nMinValue)
                {
                    _nValue = _nMinValue;
                    refresh();
                }
                
            }
        }
        public int MaxValue
        {
            get { return _nMaxValue; }
            set
            {
                _nMaxValue = value;
                txbMaxValue.Text = _nMaxValue.ToString();
                sldValue.Maximum = _nMaxValue;
                controlBtnEnable();
                // Lowering the maximum below the value pulls the value down to the new maximum.
                if (_nMaxValue < _nValue)
                {
                    _nValue = _nMaxValue;
                    refresh();
                }
            }
        }
        public int SliderLargeChange
        {
            get { return (int)sldValue.LargeChange; }
            // Passed straight to the slider, where it is the step for page moves such as clicks on
            // the track.
            set { sldValue.LargeChange = value; }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            
        }

        private void btnUpDown_Click(object sender, RoutedEventArgs e)
        {
            // Up and Right add 1 and Down and Left subtract 1, each only while the value stays in
            // range.
            if (sender.Equals(btnUp))
            {
                if (_nValue < _nMaxValue)
                {
                    _nValue += 1;
                    refresh();
                }
            }
            if (sender.Equals(btnDown))
            {
                if (_nValue > _nMinValue)
                {
                    _nValue -= 1;
                    refresh();
                }
            }

        }

        private void btnLeftRight_Click(object sender, RoutedEventArgs e)
        {
            if (sender.Equals(btnLeft))
            {
                if (_nValue > _nMinValue)
                {
                    _nValue -= 1;
                    refresh();
                }
            }
            if (sender.Equals(btnRight))
            {
                if (_nValue < _nMaxValue)
                {
                    _nValue += 1;
                    refresh();
                }
            }
        }

        private void ucSliderControl_Move(object sender, MouseEventArgs e)
        {
            // Convert.ToInt32 rounds the slider's double to the nearest integer, with halves going
            // to even.
            _nValue = Convert.ToInt32(sldValue.Value);
            refresh();
        }

        private void ucSliderControl_Up(object sender, MouseEventArgs e)
        {
            _nValue = Convert.ToInt32(sldValue.Value);
            // An Up refresh syncs the display and records _nOldValue without raising ValueChanged.
            refresh(EventType.Up);
        }

        private void txbValue_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // Turns the input method off so digits go straight in; any failure is ignored.
                InputMethod.Current.ImeState = InputMethodState.Off;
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
            catch (Exception)
            {
            }
        }

        private void txbValue_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Return)
                {
                    InputValue();
                }
            }
            catch (Exception)
            {
            }
        }

        private void InputValue()
        {
            // An empty box resets the value to the minimum.
            if (txbValue.Text == "")
            {
                _nValue = _nMinValue;
            }
            else
            {
                double temp;
                // Out-of-range numbers clamp to the nearest bound, so with a maximum of 99, "150"
                // gives 99. Text that does not parse leaves the value as it was, and the
                // assignment after this branch writes that value back over the text.
                if (double.TryParse(txbValue.Text, out temp) && !double.IsNaN(temp))
                {
                    if (temp > _nMaxValue)
                    {
                        _nValue = _nMaxValue;
                        txbValue.Text = _nValue.ToString();
                    }
                    else if (temp < _nMinValue)
                    {
                        _nValue = _nMinValue;
                        txbValue.Text = _nValue.ToString();
                    }
                    else
                    {
                        // In-range text is rounded to the nearest value, with halves going to
                        // even: "12.5" gives 12 and "13.5" gives 14.
                        _nValue = Convert.ToInt32(Convert.ToDouble(txbValue.Text));
                    }
                }
            }
            txbValue.Text = _nValue.ToString();
            // Puts the caret at the end of the rewritten text.
            txbValue.SelectionStart = txbValue.Text.Length;
            refresh();
        }

        #region Value Changed Event..................................................

        /// <summary>
        /// Move updates may raise ValueChanged; Up updates only sync the display.
        /// </summary>
        private enum EventType { Move, Down, Up }
        private event EventHandler valueChanged;
        public event EventHandler ValueChanged
        {
            add { valueChanged += value; }
            remove { valueChanged -= value; }
        }

        /// <summary>
        /// Last value pushed by refresh; the starting -1 makes the first refresh run.
        /// </summary>
        private int _nOldValue = -1;
        private void refresh()
        {
            refresh(EventType.Move);
        }

        private void refresh(EventType et)
        {
            // A Move with no change skips everything, while other update kinds always resync the
            // display.
            if ((_nOldValue == _nValue) && (et == EventType.Move)) return;
            sldValue.Value = _nValue;
            txbValue.Text = _nValue.ToString();
            controlBtnEnable();

            if (_nOldValue != _nValue)
            {                
                // _nOldValue is updated even when no event is raised, so a change made during a
                // drag is not reported by a later Move.
                if (valueChanged != null && et == EventType.Move && _blnMouseDown == false)
                {                    
                    valueChanged(this, EventArgs.Empty);
                }
                _nOldValue = _nValue;
            }
        }

        private void controlBtnEnable()
        {
            // Reads the slider's own value and bounds, so it must run after sldValue.Value is set.
            // At the maximum it disables Up and Right, and at the minimum it disables Down and
            // Left.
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
        #endregion

        private void sldValue_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _blnMouseDown = true;
        }

        private void sldValue_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Raised on every release while there are handlers, even if the value did not change.
            // It sets _nValue without calling refresh, so the text box and _nOldValue catch up
            // only at the next refresh.
            _blnMouseDown = false;
            if (valueChanged != null)
            {
                _nValue = Convert.ToInt32(sldValue.Value);                
                valueChanged(this, EventArgs.Empty);
                
            }
        }      
    }



    [ValueConversion(typeof(double), typeof(String))]
    public class SliderToTextConverterBW : IValueConverter
    {
        /// <summary>
        /// Truncates toward zero and returns a double, so 42.9 gives 42.0 and -3.7 gives -3.0; the
        /// value must be a boxed double or the cast throws.
        /// </summary>
        public object Convert(object value, System.Type targetType,
                object parameter, System.Globalization.CultureInfo culture)
        {
            double d = (double)value;
            int ivalue = (int)d;
            return (double)ivalue;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, 
                System.Globalization.CultureInfo culture)
        {
            // Passes the value back unchanged.
            return value;
        }
    }
}
