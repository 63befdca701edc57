/*
 * Lets the user pick an integer between MinValue and MaxValue through a slider, a text box, and
 * up/down and left/right step buttons, all kept in step with _nValue. Each change goes through
 * refresh, which pushes the value to the slider and the text box, enables or disables the step
 * buttons and raises ValueChanged. While the left button is held on the slider, refresh holds back
 * ValueChanged, and the release raises it once. SliderToTextConverterBWSmall truncates a slider
 * double to a whole number for bindings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;


namespace LanvoTor
{
    /// <summary>
    /// WindowSliderControlBWSmall.xaml の相互作用ロジック
    /// </summary>
    public partial class WindowSliderControlBWSmall : UserControl
    {
        private int _nValue;
        private int _nMinValue;

        /// <summary>
        /// -1 differs from the starting value 0, so the first refresh, called from the constructor,
        /// always goes through and updates the controls.
        /// </summary>
        private int _nOldValue = -1;
        /// <summary>
        /// With these defaults the range is 0..99 until MinValue or MaxValue is set.
        /// </summary>
        private int _nMaxValue=99;
        /// <summary>
        /// True between a left button press and its release on the slider; while it is set, refresh
        /// skips ValueChanged.
        /// </summary>
        private bool _blnMouseDown;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WindowSliderControlBWSmall()
        {
            InitializeComponent();
            refresh();
        }
        public int Value
        {
            get
            {
                return _nValue;
            }
            set
            {
                // Out-of-range values are ignored rather than clamped, so with the default range,
                // setting 150 leaves Value unchanged.
                if (value <= _nMaxValue && value >= _nMinValue)
                {
                    _nValue = value;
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
                // Raising the minimum above the current value pulls the value up to it; for
                // example, setting 10 while Value is 5 gives 10.
                _nMinValue = value;
                txbMinValue.Text = _nMinValue.ToString();
                sldValue.Minimum = _nMinValue;
                controlBtnEnable();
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
                // Lowering the maximum below the current value pulls the value down to it; for
                // example, setting 50 while Value is 80 gives 50.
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
            get
            {
                return (int)sldValue.LargeChange;
            }
            set
            {
                sldValue.LargeChange = value;
            }
        }
        /// <summary>
        /// Window Loadedイベント
        /// </summary>
        /// <param name="sender">イベント引数</param>
        /// <param name="e">ルーテッドイベント</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void btnUpDown_Click(object sender, RoutedEventArgs e)
        {
            // Each step button moves the value by one and does nothing at the bounds; refresh also
            // disables the buttons at the ends.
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
            // Reads the slider position on each mouse move and rounds it to an integer; while the
            // mouse is down, ValueChanged is held back, so dragging only updates the text and the
            // buttons.
            _nValue = Convert.ToInt32(sldValue.Value);
            refresh();
        }

        private void txbValue_TextChanged(object sender, TextChangedEventArgs e)
        {
        }


        /// <summary>
        /// 値が変更されたときに発生するイベントです。
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Returns early when nothing changed since the last refresh, so repeated calls do no
        /// redraw and raise no event. _nOldValue is updated even while the mouse is down, so a
        /// value reached by dragging is not raised here again; the mouse-up handler raises it
        /// instead.
        /// </summary>
        private void refresh()
        {
            //フィルタをかけるのは、同じ描画メソッドを呼ぶと、処理が遅くなるから
            if (_nOldValue == _nValue)
                return;
            sldValue.Value = _nValue;
            txbValue.Text = _nValue.ToString();
            controlBtnEnable();

            if (_nOldValue != _nValue)
            {
                if (ValueChanged != null && _blnMouseDown == false)
                {
                    ValueChanged(this, EventArgs.Empty);
                }
                _nOldValue = _nValue;
            }
        }

        private void controlBtnEnable()
        {
            // Reads the slider's own Value, Minimum and Maximum, so it must run after those are
            // set. At the top the up and right buttons are disabled; at the bottom the down and
            // left buttons are.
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

        private void txbValue_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if(e.Key == System.Windows.Input.Key.Return)
            {
                InputValue();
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
                double dwValue;
                // Text that does not parse keeps the previous value, and the line after this block
                // rewrites the box with it; for example, with a maximum of 99, typing 150 gives
                // 99.
                if (double.TryParse(txbValue.Text, out dwValue) && !double.IsNaN(dwValue))
                {
                    if (dwValue > _nMaxValue)
                    {
                        _nValue = _nMaxValue;
                        txbValue.Text = _nValue.ToString();
                    }
                    else if (dwValue < _nMinValue)
                    {
                        _nValue = _nMinValue;
                        txbValue.Text = _nValue.ToString();
                    }
                    else
                    {
                        // Convert.ToInt32 rounds a tie to the nearest even integer, so 2.5 becomes
                        // 2 and 3.5 becomes 4.
                        _nValue = Convert.ToInt32(dwValue);
                    }
                }
            }
            txbValue.Text = _nValue.ToString();
            // Puts the caret at the end of the rewritten text.
            txbValue.SelectionStart = txbValue.Text.Length;
            refresh();
        }

        private void sldValue_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _blnMouseDown = false;
            // Raises ValueChanged on every release, even when the value did not change during the
            // press.
            if (ValueChanged != null )
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }

        private void sldValue_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _blnMouseDown = true;
        }
    }
    /// <summary>
    /// スライダー値を整数値に切り捨てるコンバータ
    /// </summary>
    [ValueConversion(typeof(double), typeof(string))]
    public class SliderToTextConverterBWSmall : IValueConverter
    {
        #region IValueConverter メンバ

        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Casting to int truncates toward zero, so 3.9 becomes 3 and -2.7 becomes -2; the
            // result is returned as a double.
            double dblValue = (double)value;
            int nValue = (int)dblValue;
            return (double)nValue;

        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Passes the value back unchanged.
            return value;
        }

        #endregion
    }
}
