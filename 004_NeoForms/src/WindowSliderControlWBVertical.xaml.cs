/*
 * An integer slider with up/down and left/right step buttons, a text box for typed entry and
 * labels for its bounds, raising ValueChanged when the committed value changes. Every input path
 * writes _nValue and then calls refresh. refresh syncs the WPF slider and the text box and updates
 * all four buttons. It fires ValueChanged only when the value differs from the last one recorded
 * and the left mouse button is not held on the slider. Releasing the mouse reads the slider
 * position back and refreshes, so a drag reports its final value then if it changed. Typed text is
 * parsed and clamped to the bounds when the box loses focus or Enter is pressed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LanvoTor
{
    /// <summary>
    /// Interaction logic for WindowSliderControlWBVertical.xaml
    /// </summary>
    public partial class WindowSliderControlWBVertical : System.Windows.Controls.UserControl
    {
        #region const

        // If last event is move, don't processs event again.
        private const int _nEventTypeMove = 0;
        private const int _nEventTypeDown = 1;
        private const int _nEventTypeUp = 2;

        #endregion

        #region field

        /// <summary>
        /// Backing delegate behind the custom ValueChanged add/remove accessors.
        /// </summary>
        private System.EventHandler ValueChangedEvent;

        private int _nValue;
        private int _nMinValue;

        /// <summary>
        /// -1 makes the constructor's refresh count as a change: _nValue 0 is written to the slider
        /// and text box and, with no subscribers yet, recorded as reported.
        /// </summary>
        private int _nOldValue = -1;
        private int _nMaxValue = 99;

        private bool _blnMouseDown = false;

        #endregion

        #region Constructor

        public WindowSliderControlWBVertical()
        {
            InitializeComponent();

            // Initial sync of slider, text box and buttons to the starting value 0.
            refresh();
        }

        #endregion

        #region property

        public int Value
        {
            get
            {
                return _nValue;
            }
            set
            {
                // Out-of-range values are ignored rather than clamped, and no event is raised.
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
                _nMinValue = value;

                this.txbMinValue.Text = _nMinValue.ToString();

                // Assigning Minimum lets WPF coerce sldValue.Value before controlBtnEnable reads
                // it; the clamp below then updates _nValue to match.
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
                _nMaxValue = value;

                this.txbMaxValue.Text = _nMaxValue.ToString();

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
                return (int)this.sldValue.LargeChange;
            }
            set
            {
                this.sldValue.LargeChange = value;
            }
        }

        #endregion

        #region function

        /// <summary>
        /// Up and Right both increment, Down and Left both decrement, and each does nothing at its
        /// bound.
        /// </summary>
        private void btnUpDown_Click(object sender, RoutedEventArgs e)
        {
            if (sender.Equals(this.btnUp))
            {
                if (_nValue < _nMaxValue)
                {
                    _nValue++;
                    refresh();
                }
            }
            if (sender.Equals(this.btnDown))
            {
                if (_nValue > _nMinValue)
                {
                    _nValue--;
                    refresh();
                }
            }
        }

        private void btnLeftRight_Click(object sender, RoutedEventArgs e)
        {
            if (sender.Equals(this.btnLeft))
            {
                if (_nValue > _nMinValue)
                {
                    _nValue--;
                    refresh();
                }
            }
            if (sender.Equals(this.btnRight))
            {
                if (_nValue < _nMaxValue)
                {
                    _nValue++;
                    refresh();
                }
            }
        }

        private void txbValue_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // Turns the input method editor off while the box has focus; any exception from
                // this is swallowed.
                System.Windows.Input.InputMethod.Current.ImeState = System.Windows.Input.InputMethodState.Off;
            }
            catch (System.Exception ex)
            {
            }
        }

        private void txbValue_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                InputValue();
            }
            catch(Exception exc)
            {
                AdrException.Process(exc);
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
            catch (Exception exc)
            {
                AdrException.Process(exc);
            }
        }

        /// <summary>
        /// Outcomes: empty text gives the minimum; unparsable text keeps the previous value;
        /// numbers beyond a bound are clamped (max 99, "150" gives 99); in-range numbers are
        /// rounded half to even ("2.5" gives 2).
        /// </summary>
        private void InputValue()
        {
            if (txbValue.Text == "")
            {
                _nValue = _nMinValue;
            }
            else
            {
                double dbTemp;
                // Double.TryParse accepts "NaN", which fails both bound comparisons and would
                // reach Convert.ToInt32, which throws on NaN; this test keeps it out.
                if (Double.TryParse(txbValue.Text, out dbTemp) && !Double.IsNaN(dbTemp))
                {
                    if (dbTemp > _nMaxValue)
                    {
                        _nValue = _nMaxValue;

                        txbValue.Text = _nValue.ToString();
                    }
                    else if (dbTemp < _nMinValue)
                    {
                        _nValue = _nMinValue;

                        txbValue.Text = _nValue.ToString();
                    }
                    else
                    {
                        _nValue = Convert.ToInt32(Convert.ToDouble(txbValue.Text));
                    }
                }
            }

            // Always rewritten from the result, so text like "abc" is replaced by the current
            // value, with the caret moved to the end.
            txbValue.Text = _nValue.ToString();
            txbValue.SelectionStart = txbValue.Text.Length;

            refresh();
        }

        public event System.EventHandler ValueChanged
        {
            add
            {
                ValueChangedEvent += value;
            }
            remove
            {
                ValueChangedEvent -= value;
            }

        }

        private void refresh()
        {
            refresh(_nEventTypeMove);
        }

        /// <summary>
        /// Every caller passes the move type, so an unchanged value returns here without touching
        /// the slider, text box or buttons.
        /// </summary>
        private void refresh(int nEventType)
        {
            if (_nOldValue == _nValue && nEventType == _nEventTypeMove)
            {
                return;
            }

            sldValue.Value = _nValue;
            txbValue.Text = _nValue.ToString();

            controlBtnEnable();

            if (_nOldValue != _nValue)
            {
                // If last event is not move
                if (ValueChangedEvent != null && nEventType == _nEventTypeMove && _blnMouseDown == false)
                {
                    ValueChangedEvent(this, System.EventArgs.Empty);
                }

                // Recorded even when the event was suppressed by a held mouse button, so that
                // value won't be reported again later.
                _nOldValue = _nValue;
            }
        }

        private void controlBtnEnable()
        {
            // Up/Right are disabled at the maximum and Down/Left at the minimum, judged from the
            // slider's own coerced value.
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
            _blnMouseDown = false;
            // Reads the dragged position back (rounded half to even) and refreshes with the mouse
            // flag cleared, so a value changed by the drag raises ValueChanged now.
            int nTemp = Convert.ToInt32(sldValue.Value);

            _nValue = nTemp;

            refresh();
        }
    }
}
