/*
 * A horizontal slider with left and right step buttons that holds an integer value and its allowed
 * range. Each setter and each input handler writes the backing fields and then calls refresh.
 * Refresh pushes the value and range into the slider and enables or disables the buttons at the
 * ends of the range.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LanvoTor
{
    /// <summary>
    /// SliderControl.xaml の相互作用ロジック
    /// </summary>
    public partial class SliderControl : UserControl
    {
        private int _nValue = 0;

        private int _nMaxValue = 100;

        private int _nMinValue = 0;

        public SliderControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 値
        /// </summary>
        public int Value
        {
            get { return _nValue; }
            set {
                // Out-of-range values are clamped rather than rejected; with a range of 0–100,
                // setting 150 stores 100.
                if (value < _nMinValue)
                {
                    _nValue = _nMinValue;
                }
                else if (value > _nMaxValue)
                {
                    _nValue = _nMaxValue;
                }
                else
                {
                    _nValue = value;
                }
                refresh();
            }
        }

        /// <summary>
        /// 値の最大値
        /// </summary>
        public int MaxValue
        {
            get { return _nMaxValue; }
            set
            {
                // Changing a bound does not re-clamp the current value; refresh only passes the
                // new limits to the slider.
                _nMaxValue = value;
                refresh();
            }
        }

        /// <summary>
        /// 値の最小値
        /// </summary>
        public int MinValue
        {
            get { return _nMinValue; }
            set
            {
                _nMinValue = value;
                refresh();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e) // Handles MyBase.Loaded
        {
        }

        private void btnLeftRight_Click(object sender, RoutedEventArgs e) // Handles btnRight.Click, btnLeft.Click
        {
            // Each click moves one unit, and only while the value is inside the range, so the
            // value never steps past a bound.
            if (sender.Equals(btnRight))
            {
                if (_nValue < _nMaxValue)
                {
                    _nValue++;
                    refresh();
                }
            }

            if (sender.Equals(btnLeft))
            {
                if (_nValue > _nMinValue)
                {
                    _nValue--;
                    refresh();
                }
            }
        }

        private void sldValue_Move(object sender, MouseEventArgs e) // Handles sldValue.MouseDown, sldValue.MouseUp, sldValue.MouseLeave, sldValue.MouseMove
        {
            // Reads the slider's position back on each mouse event. Convert.ToInt32 rounds halves
            // to even, so 2.5 becomes 2 and 3.5 becomes 4.
            _nValue = Convert.ToInt32(sldValue.Value);
            refresh();
        }

        /// <summary>
        /// 画面を更新
        /// </summary>
        private void refresh()
        {
            // The button states are decided from the slider's own Value and range after the
            // assignments, so they match what the slider shows.
            sldValue.Value = _nValue;
            sldValue.Maximum = _nMaxValue;
            sldValue.Minimum = _nMinValue;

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
    }
}
