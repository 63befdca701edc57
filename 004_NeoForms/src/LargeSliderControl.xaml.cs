/*
 * A horizontal integer slider with a step button on each side and labels for its bounds, raising
 * ValueChanged when the committed value changes. Every input path writes _nValue and then calls
 * refresh: the Value setter, bound changes, the left/right buttons and the public mouse-move
 * handler. refresh pushes the value to the WPF slider, updates button enablement and fires
 * ValueChanged only when the value differs from the last one recorded. While the left mouse button
 * is held on the slider, the event is suppressed, and releasing the button raises ValueChanged
 * unconditionally. As a result, a drag ends with a single notification.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LanvoTor
{
    /// <summary>
    /// Interaction logic for LargeSliderControl.xaml
    /// </summary>
    public partial class LargeSliderControl : System.Windows.Controls.UserControl
    {
        #region field

        /// <summary>
        /// Backing delegate behind the custom ValueChanged add/remove accessors.
        /// </summary>
        private System.EventHandler ValueChangedEvent;

        private int _nValue;
        private int _nMinValue;

        /// <summary>
        /// Last value recorded as reported; -1 makes the first refresh with any value of 0 or more
        /// count as a change.
        /// </summary>
        private int _nOldValue = -1;
        /// <summary>
        /// With _nMinValue starting at 0, the range is 0..99 until bounds are set.
        /// </summary>
        private int _nMaxValue = 99;

        private bool _blnMouseDown = false;

        #endregion

        public LargeSliderControl()
        {
            InitializeComponent();
        }

        #region property

        public int Value
        {
            get
            {
                return _nValue;
            }
            set
            {
                // Out-of-range values are ignored, not clamped: with bounds 0..99, setting 150
                // leaves Value unchanged and raises nothing.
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

                // Assigning Minimum lets WPF coerce sldValue.Value into range before
                // controlBtnEnable reads it.
                sldValue.Minimum = _nMinValue;

                controlBtnEnable();

                // Example: value 3, MinValue set to 5, so _nValue becomes 5 and refresh raises
                // ValueChanged because 5 differs from the recorded 3.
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

        public bool SetStyle
        {
            get 
            {
                // True only for the BlueSliderWB resource, and any other style reads false;
                // FindResource throws if a key can't be resolved.
                if (sldValue.Style == (System.Windows.Style)FindResource("BlueSliderWB"))
                {
                    return true;
                }

                return false; 

            }
            set 
            {
                if (value == true)
                {
                    sldValue.Style = (System.Windows.Style)FindResource("BlueSliderWB");
                }
                else
                {
                    sldValue.Style = (System.Windows.Style)FindResource("BlueSliderBW");
                }
            }
        }
        #endregion

        #region function

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void btnLeftRight_Click(object sender, RoutedEventArgs e)
        {
            // One handler for both arrow buttons; each steps by one and does nothing at its bound.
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

        public void ucSliderControl_Move(object sender, MouseEventArgs e)
        {
            // Convert.ToInt32 rounds half to even, so a slider position of 4.5 gives 4 and 5.5
            // gives 6.
            _nValue = Convert.ToInt32(sldValue.Value);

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
            sldValue.Value = _nValue;

            controlBtnEnable();

            if (_nOldValue != _nValue)
            {
                // Suppressed while the mouse is held, yet _nOldValue is still updated below, so
                // changes made during a drag count as reported and aren't raised again by a later
                // refresh.
                if (ValueChangedEvent != null && !_blnMouseDown)
                {
                    ValueChangedEvent(this, System.EventArgs.Empty);
                }

                _nOldValue = _nValue;
            }
        }

        /// <summary>
        /// Reads the WPF slider's own value and bounds rather than the fields, so coercion applied
        /// by the slider is reflected.
        /// </summary>
        private void controlBtnEnable()
        {
            if (sldValue.Value >= sldValue.Maximum)
            {
                btnRight.IsEnabled = false;
            }
            else
            {
                btnRight.IsEnabled = true;
            }

            if (sldValue.Value <= sldValue.Minimum)
            {
                btnLeft.IsEnabled = false;
            }
            else
            {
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

            // Raised on every left-button release over the slider, even when the value didn't
            // change.
            if (ValueChangedEvent != null)
            {
                ValueChangedEvent(this, System.EventArgs.Empty);
            }
        }
    }
}
