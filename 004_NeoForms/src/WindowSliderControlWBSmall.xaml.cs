/*
 * An integer picker that keeps a slider, a text box and up/down/left/right step buttons showing
 * the same value within a minimum and maximum. Every change, whether from a button, a slider drag,
 * typed text or a property setter, updates the shared value field and then goes through refresh,
 * which pushes the value to the slider and text box, re-enables the buttons and raises
 * ValueChanged. ValueChanged is held back while the left mouse button is down on the slider and
 * raised on release. The converter turns slider doubles into whole numbers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Controls.Primitives;

namespace LanvoTor
{
    /// <summary>
    /// WindowSliderControlWBSmall.xaml の相互作用ロジック
    /// </summary>
    public partial class WindowSliderControlWBSmall : UserControl
    {
        private int _nValue = 0;
        /// <summary>
        /// Last value pushed to the controls and reported; the -1 start makes the constructor's
        /// refresh differ from 0 and fill the slider and text box.
        /// </summary>
        private int _nOldValue = -1;
        private int _nMaxValue = 99;
        private int _nMinValue = 0;
        /// <summary>
        /// True between left mouse down and up on the slider; while set, refresh updates the
        /// controls but raises no ValueChanged.
        /// </summary>
        private bool _blnMouseDown = false;

        public WindowSliderControlWBSmall()
        {
            InitializeComponent();

            refresh();
        }

        public int Value
        {
            get { return _nValue; }
            set
            {
                // Values outside the range are ignored with no error, so the value stays as it
                // was.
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
                // Setting the slider Minimum lets WPF coerce the slider Value into range first, so
                // controlBtnEnable below already sees the coerced value.
                sldValue.Minimum = _nMinValue;
                controlBtnEnable();
                // Pulls the value up to a raised minimum, for example from 3 to 5 when MinValue
                // becomes 5.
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

                if (_nMaxValue < _nValue)
                {
                    _nValue = _nMaxValue;
                    refresh();
                }

            }
        }

        public int SliderLargeChange
        {
            // The slider holds a double, so the cast drops any fraction.
            get { return (int)sldValue.LargeChange; }
            set
            {
                sldValue.LargeChange = value;
            }

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }


        private void btnUpDown_Click(object sender, RoutedEventArgs e)
        {

            if (sender.Equals(btnUp))
            {

                if (_nValue < _nMaxValue)
                {
                    _nValue += 1;
                    refresh();
                }
            }
            else if (sender.Equals(btnDown))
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
            else if (sender.Equals(btnRight))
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
            // Convert.ToInt32 rounds half to even, so a slider value of 2.5 gives 2 and 3.5 gives
            // 4.
            _nValue = Convert.ToInt32(sldValue.Value);
            refresh();
 
        }

        private void txbValue_TextChanged(object sender, TextChangedEventArgs e)
        {


        }


        public event System.EventHandler ValueChanged;

        private void refresh()
        {

            // Skipping an unchanged value avoids rewriting the text box and raising ValueChanged
            // again.
            if (_nOldValue == _nValue)
            {
                return;
            }
            
            sldValue.Value = _nValue;
            txbValue.Text = _nValue.ToString();

     
            controlBtnEnable();

            if (_nOldValue != _nValue)
            {
                // During a drag only the controls follow the slider; the release handler reports
                // the final value once.
                if ((ValueChanged != null) && (_blnMouseDown==false))
                {
                    ValueChanged(this, EventArgs.Empty);
                }
                _nOldValue = _nValue;
            }       
        }

        private void controlBtnEnable()
        {
            // Compares the slider's own bounds rather than the fields, so it depends on sldValue
            // having been updated first.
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

        private void txbValue_LostFocus(object sender, RoutedEventArgs e)
        {
            InputValue();

        }

        private void txbValue_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                InputValue();
            }
        }

        private void InputValue()
        {
            double tmp;
            // An empty box resets the value to the minimum.
            if (txbValue.Text =="")
            {
                _nValue = _nMinValue;
            }
            else if (double.TryParse(txbValue.Text, out tmp) == true && !double.IsNaN(tmp))
            {
                // Checking tmp against int.MaxValue first keeps Convert.ToInt32 from overflowing
                // on huge or infinite input; with max 99, typing 150 gives 99.
                if (tmp > int.MaxValue || Convert.ToInt32(Convert.ToDouble(txbValue.Text)) > _nMaxValue)
                {
                    _nValue = _nMaxValue;
                    txbValue.Text = _nValue.ToString();
                }
                else
                    if (tmp < int.MinValue || Convert.ToInt32(Convert.ToDouble(txbValue.Text)) < _nMinValue)
                    {
                        _nValue = _nMinValue;
                        txbValue.Text = _nValue.ToString();
                    }
                    else
                    {
                        // Fractions round half to even, so 3.5 becomes 4 and 2.5 becomes 2.
                        _nValue = Convert.ToInt32(Convert.ToDouble(txbValue.Text));
                    }
            }
            // For text that fails to parse, or is NaN, the value is left unchanged and this line
            // puts the current value back in the box.
            txbValue.Text = _nValue.ToString();
            // Moves the caret to the end of the rewritten text.
            txbValue.SelectionStart = Convert.ToString(txbValue.Text).Length; 

            refresh();
        }

        private void sldValue_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _blnMouseDown = true;
        }

        private void sldValue_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _blnMouseDown = false;
            // Fires even if the drag left the value unchanged.
            if ((ValueChanged != null))
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }

    }


    [ValueConversion(typeof(double), typeof(string))]
    public class SliderToTextConverterWBSmall : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double dbl = (double)value;
            // The cast truncates toward zero: 3.7 becomes 3 and -3.7 becomes -3, returned as a
            // double.
            int nval = (int)dbl;
            return (double)nval;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Passes the value back unchanged.
            return value;
        }
    }


    public class ClickArgs : EventArgs
    {
        private string _key;
        /// <summary>
        /// Only the string k is kept; it is read back through key.
        /// </summary>
        public ClickArgs(EventArgs ea, string k)
        {
            this._key = k;
        }

        public string key
        {
            get { return _key; }
        }
    }
}
