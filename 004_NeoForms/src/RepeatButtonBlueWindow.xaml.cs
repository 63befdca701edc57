/*
 * A WPF numeric up/down control keeps a double between a minimum and a maximum, and the user
 * changes it with the up/down buttons, the Up/Down arrow keys or by typing into the text box. Each
 * change path updates _nValue and then calls refresh, which writes the value back into the text
 * box, updates which buttons are enabled and raises ValueChanged only when the value differs from
 * the last one reported. Setting MinValue or MaxValue recomputes the buttons and pulls an
 * out-of-range value to the new bound.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Input;

namespace LanvoTor
{
    /// <summary>
    /// Interaction logic for RepeatButtonBlueWindow.xaml
    /// </summary>
    public partial class RepeatButtonBlueWindow : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Last value reported through ValueChanged, compared in refresh to suppress repeat
        /// notifications; starting at -1 means a first refresh with 0 still raises the event.
        /// </summary>
        private double _nOldValue = -1;
        private double _nValue;
        private double _nMinValue = 0;
        private double _nMaxValue = 99;
        /// <summary>
        /// Amount added or subtracted per button click or arrow key press.
        /// </summary>
        private double _nKizami = 1;

        public RepeatButtonBlueWindow()
        {
            InitializeComponent();
        }

        public double Value
        {
            // Values outside the range are ignored without error, e.g. with range 0 to 99, setting
            // 150 keeps the old value and raises nothing.
            set { if ((value <= _nMaxValue) && (value >= _nMinValue)) { _nValue = value; refresh(); } }
            get { return _nValue; }
        }

        public double MinValue
        {
            // Buttons are recomputed before any clamp so they reflect the new bound even when the
            // value stays.
            set { _nMinValue = value; controlBtnEnable(); if (_nValue < _nMinValue) {_nValue = _nMinValue; refresh();} }
            get { return _nMinValue; }
        }
        public double MaxValue
        {
            set { _nMaxValue = value; controlBtnEnable(); if (_nMaxValue < _nValue) { _nValue = _nMaxValue; refresh();} }
            get { return _nMaxValue; }
        }

        public double Kizami
        {
            set { _nKizami = value;}
            get { return _nKizami; }
        }

        public event System.EventHandler TextChanged;
        private void txbValue_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Empty text falls back to the minimum, which refresh then writes back into the box.
            if (txbValue.Text == "")
            {
                _nValue = this._nMinValue;
            }
            else
            {
                double nValue;
                // Unparsable or out-of-range text leaves _nValue unchanged, so refresh below
                // restores the last accepted number, e.g. typing 150 with maximum 99.
                if ((Double.TryParse(txbValue.Text, out nValue)) && !(Convert.ToDouble(txbValue.Text) > _nMaxValue) && !(Convert.ToDouble(txbValue.Text) < _nMinValue))
                {
                    _nValue = Convert.ToDouble(txbValue.Text);
                }
            }
            // Puts the caret at the end of the rewritten text.
            txbValue.SelectionStart = txbValue.Text.Length;
            this.refresh();
            // Forwarded with the text box as sender, even when the input was rejected.
            if (TextChanged != null) TextChanged(sender, e);
        }
        private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Up:
                    if (_nValue < this._nMaxValue)
                    {
                        _nValue += _nKizami;
                        this.refresh();
                    }
                    // Marked handled even at a bound, so the arrow key never reaches the text box.
                    e.Handled = true;
                    break;
                case Key.Down:
                    if (_nValue > this._nMinValue)
                    {
                        _nValue -= _nKizami;
                        this.refresh();
                    }
                    e.Handled = true;
                    break;
            }
        }
        private void btnUpDown_Click(object sender, RoutedEventArgs e)
        {
            // One handler serves both buttons; the sender tells which was clicked.
            if ((sender.Equals(btnUp)) && ( _nValue < this._nMaxValue))
            {
                _nValue += _nKizami;
                this.refresh();
            }
            if ((sender.Equals(btnDown)) && (_nValue > this._nMinValue))
            {
                _nValue -= _nKizami;
                this.refresh();
            }
        }
        public event System.EventHandler ValueChanged;

        private void refresh()
        {
            this.txbValue.Text = this._nValue.ToString();
            // An unchanged value skips both the button update and the event.
            if (_nOldValue == this._nValue) return;
            controlBtnEnable();
            if (_nOldValue != this._nValue) { if (ValueChanged != null) ValueChanged(this, EventArgs.Empty); _nOldValue = this._nValue; }
        }

        private void controlBtnEnable()
        {
            // Each button is disabled once the value reaches its bound.
            if (_nValue >= this._nMaxValue) this.btnUp.IsEnabled = false;
            else btnUp.IsEnabled = true;
            if (_nValue <= this._nMinValue) this.btnDown.IsEnabled = false;
            else btnDown.IsEnabled = true;
        }
        private void UserControl_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
