/*
 * A small progress bar control that keeps integer minimum, maximum and current values and copies
 * them to the bar element and a percentage text. Every setter ends in refresh, so the bar and the
 * text are recomputed after each change, whichever property changed.
 */
using System;
using System.Windows;
using System.Windows.Controls;


namespace LanvoTor
{
    /// <summary>
    /// BlueProgressBarSmall.xaml の相互作用ロジック
    /// </summary>
    public partial class BlueProgressBarSmall : UserControl
    {
        int _nMaxValue = 100;
        int _nValue;
        int _nMinValue;

        bool _bProgressFlg;

        public BlueProgressBarSmall()
        {
            InitializeComponent();
            refresh();
        }

        public int MaxValue
        {
            set { this._nMaxValue = value; refresh(); }
            get { return this._nMaxValue; }
        }

        public int MinValue
        {
            set { this._nMinValue = value; refresh(); }
            get { return this._nMinValue; }
        }

        public int Value
        {
            set
            {
                // A value outside the current min..max is dropped and the old value is kept, but
                // refresh still runs so a new min or max takes effect.
                if (value <= this._nMaxValue && value >= this._nMinValue) this._nValue = value;

                refresh();
            }
            get { return this._nValue; }
        }



        private void refresh()
        {
            this.bar.Maximum = (double)this._nMaxValue;
            this.bar.Minimum = (double)this._nMinValue;

            // With the flag set, the bar is stepped down to a multiple of 4, e.g. 47 shows as 44;
            // the percentage text below still uses the exact value.
            if (this._bProgressFlg)
                this.bar.Value = (double)(this._nValue - this._nValue % 4);
            else
                this.bar.Value = (double)this._nValue;


            double range = (double)this._nMaxValue - (double)this._nMinValue;
            // The percentage is relative to the minimum, e.g. min 0, max 200, value 50 gives 25; a
            // zero range shows 0 instead of dividing by zero.
            this.txbPer.Text = Convert.ToString(range != 0 ? Convert.ToInt32(((double)this._nValue - (double)this._nMinValue) / range * 100) : 0);
        }
    }
}
