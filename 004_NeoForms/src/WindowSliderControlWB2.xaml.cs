/*
 * Implements an integer picker control in which a Slider, a text box, up/down buttons and
 * left/right buttons all edit one value. The value is held in _nValue and bounded by MinValue and
 * MaxValue, which are 0 and 99 by default. Each path writes _nValue first and then calls refresh,
 * which copies the value to the slider and text box, sets which buttons are enabled, and raises
 * ValueChanged when the value differs from the last one it recorded. While the left mouse button
 * is held on the slider, the event is held back; releasing the button raises it. Typed text is
 * parsed and clamped only when the box loses focus or Return is pressed, and
 * SliderToTextConverterWB2 drops the fraction of a bound double.
 */
namespace LanvoTor
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;


    /// <summary>
    /// ユーザー コントロール WindowSliderControlWB.xamlの相互作用ロジック
    /// </summary>
    public partial class WindowSliderControlWB2 : UserControl
    {
        /// <summary>
        /// WindowSliderControlWB クラスの新しいインスタンスを初期化します。
        /// </summary>
        public WindowSliderControlWB2()
        {
            InitializeComponent();
            // Here _nOldValue is -1 and _nValue is 0, so refresh runs in full: the slider and text
            // show 0 and the buttons are set. No event fires because nothing has subscribed yet.
            refresh();
        }

        # region css変数
        /// <summary>
        /// Last value that refresh reported. Starting at -1, outside the default range, keeps the
        /// first refresh from returning early.
        /// </summary>
        private int _nOldValue = -1;
        private int _nValue;
        private int _nMinValue = 0;
        private int _nMaxValue = 99;

        /// <summary>
        /// 当前值来的改变
        /// </summary>
        private bool _blnMouseDown = false;
        #endregion

        #region プロパティ
        /// <summary>
        /// 値
        /// </summary>
        public int Value
        {
            get
            {
                return _nValue;
            }
            set
            {
                // Out-of-range values are ignored rather than clamped, e.g. with 0..99, setting
                // 150 leaves the value as it was.
                if (value <= _nMaxValue && value >= _nMinValue)
                {
                    _nValue = value;
                    refresh();
                }
            }
        }

        /// <summary>
        /// 最小値
        /// </summary>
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
                // The slider coerces its own Value into its range, so controlBtnEnable, which
                // reads the slider, sees the new bound before _nValue is corrected below.
                this.sldValue.Minimum = _nMinValue;
                //按钮控制
                controlBtnEnable();
                if (_nValue < _nMinValue)
                {
                    // Raising the minimum above the current value pulls the value up, and refresh
                    // reports it through ValueChanged.
                    _nValue = _nMinValue;
                    refresh();
                }
            }
        }

        /// <summary>
        /// 最大値
        /// </summary>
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
                this.sldValue.Maximum = _nMaxValue;
                //按钮控制
                this.controlBtnEnable();
                if (_nMaxValue < _nValue)
                {
                    // Lowering the maximum below the current value pulls it down, e.g. a value of
                    // 80 with MaxValue set to 50 gives 50.
                    _nValue = _nMaxValue;
                    refresh();
                }
            }
        }
        #endregion

        #region Slider操作
        /// <summary>
        /// アップ、ダウンボタンイベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">RoutedEventArgs</param>
        private void btnUpDown_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //アップボタン
                if (sender.Equals(this.btnUp))
                {
                    // At the maximum the click does nothing, and controlBtnEnable also disables
                    // the button there.
                    if (this._nValue < this._nMaxValue)
                    {
                        this._nValue++;
                        refresh();
                    }
                }

                //ダウンボタン
                if (sender.Equals(this.btnDown))
                {
                    if (this._nValue > this._nMinValue)
                    {
                        this._nValue--;
                        refresh();
                    }
                }
            }
            catch (Exception err)
            {
                //異常処理
                AdrException.Process(err);
            }
        }

        /// <summary>
        /// ←、→ボタンイベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">RoutedEventArgs</param>
        private void btnLeftRight_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //左ボタン
                if (sender.Equals(this.btnLeft))
                {
                    // Left and right each step by one, like down and up, so both button pairs
                    // change the same value.
                    if (this._nValue > this._nMinValue)
                    {
                        this._nValue--;
                        refresh();
                    }
                }

                //右ボタン
                if (sender.Equals(this.btnRight))
                {
                    if (this._nValue < this._nMaxValue)
                    {
                        this._nValue++;
                        refresh();
                    }
                }
            }
            catch (Exception err)
            {
                //異常処理
                AdrException.Process(err);
            }
        }

        /// <summary>
        /// Slider　事件
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">MouseEventArgs</param>
        private void ucSliderControl_Move(object sender, MouseEventArgs e)
        {
            try
            {
                // Runs on each mouse move over the control; refresh's early return means moves
                // that leave the integer unchanged update nothing. Convert.ToInt32 rounds half to
                // even, e.g. 2.5 gives 2 and 3.5 gives 4.
                _nValue = Convert.ToInt32(this.sldValue.Value);
                refresh();
            }
            catch (Exception err)
            {
                //異常処理
                AdrException.Process(err);
            }
        }
        #endregion

        #region event事件
        /// <summary>
        /// 値が変更された際に、発生する
        /// </summary>
        public event EventHandler ValueChanged;
        #endregion

        #region 共通処理
        /// <summary>
        /// 内容整形
        /// </summary>
        private void refresh()
        {
            //前回値と今回値一緒場合、 何も操作しない
            if (_nOldValue == _nValue)
            {
                // Returning here skips the display update and the event alike.
                return;
            }

            //当前值
            this.sldValue.Value = _nValue;
            // The text is rewritten from the integer, so after a refresh it shows a whole number.
            this.txbValue.Text = _nValue.ToString();

            //按钮控制
            controlBtnEnable();

            //今回値とし
            if (_nOldValue != _nValue)
            {
                // During a drag the event is held back but _nOldValue still moves on, so the
                // mouse-up handler is what tells listeners the final value.
                if (this.ValueChanged != null && !_blnMouseDown)
                {
                    this.ValueChanged(this, new EventArgs());
                }

                _nOldValue = _nValue;
            }
        }

        /// <summary>
        /// 値が最大値、最小値の場合、ボタンコントロール
        /// </summary>
        private void controlBtnEnable()
        {
            //値が最大場合、アップ・右ボタン不活性
            if (this.sldValue.Value >= this.sldValue.Maximum)
            {
                // Reads the slider's own Value and Maximum rather than _nValue, so it reflects
                // _nValue only after refresh has written it to the slider.
                this.btnUp.IsEnabled = false;
                this.btnRight.IsEnabled = false;
            }
            else
            {
                this.btnUp.IsEnabled = true;
                this.btnRight.IsEnabled = true;
            }
            //値が最小場合、ダン・左ボタン不活性
            if (this.sldValue.Value <= this.sldValue.Minimum)
            {
                // Down and left share one enabled state, as do up and right, because each pair
                // moves the value the same way.
                this.btnDown.IsEnabled = false;
                this.btnLeft.IsEnabled = false;
            }
            else
            {
                this.btnDown.IsEnabled = true;
                this.btnLeft.IsEnabled = true;
            }
        }

        private void txbValue_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // Leaving the text box commits what was typed.
                InputValue();
            }
            catch (Exception err)
            {
                //異常処理
                AdrException.Process(err);
            }
        }

        private void txbValue_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only Return commits; other keys edit the text as usual.
                if (e.Key == Key.Return)
                {
                    InputValue();
                }
            }
            catch (Exception err)
            {
                //異常処理
                AdrException.Process(err);
            }
        }

        /// <summary>
        /// 窗宽 窗位 的 逻辑判定 
        /// </summary>
        private void InputValue()
        {
            // Empty text resets the value to the minimum.
            if (this.txbValue.Text == "")
            {
                _nValue = _nMinValue;
            }
            else
            {
                double dDblValue = 0;
                // Text that does not parse leaves _nValue unchanged, and the write below puts the
                // current value back, e.g. typing abc restores the previous number. Parsing uses
                // the current culture.
                if (double.TryParse(this.txbValue.Text, out dDblValue) && !double.IsNaN(dDblValue))
                {
                    if (dDblValue > _nMaxValue)
                    {
                        _nValue = _nMaxValue;
                        this.txbValue.Text = _nValue.ToString();
                    }
                    else if (dDblValue < _nMinValue)
                    {
                        _nValue = _nMinValue;
                        this.txbValue.Text = _nValue.ToString();
                    }
                    else
                    {
                        // Text in range is parsed again and rounded half to even, e.g. 12.6 gives
                        // 13 and 12.5 gives 12.
                        _nValue = Convert.ToInt32(Convert.ToDouble(this.txbValue.Text));
                    }
                }
            }
            // Writing the integer back normalises the box, e.g. 12.6 is shown as 13. Moving the
            // caret to the end lets typing continue after it.
            this.txbValue.Text = _nValue.ToString();
            this.txbValue.SelectionStart = this.txbValue.Text.Length;
            // refresh raises ValueChanged only if the committed value differs from the last one
            // reported.
            refresh();
        }

        private void sldValue_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Held while the left button is down on the slider, so refresh does not raise
                // ValueChanged during a drag.
                _blnMouseDown = true;
            }
            catch (Exception err)
            {
                //異常処理
                AdrException.Process(err);
            }
        }

        private void sldValue_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                _blnMouseDown = false;
            }
            catch (Exception err)
            {
                //異常処理
                AdrException.Process(err);
            }
            // Raised on each mouse-up over the slider, even when the drag or click left the value
            // unchanged. It sits outside the try, so handler exceptions propagate.
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, new EventArgs());
            }
        }
        #endregion
    }

    [ValueConversion(typeof(double), typeof(string))]
    public class SliderToTextConverterWB2 : IValueConverter
    {
        /// <summary>
        /// 数値変換
        /// </summary>
        /// <param name="value">sourceの値</param>
        /// <param name="targetType">targetの型</param>
        /// <param name="parameter">パラメータ</param>
        /// <param name="culture">カルチャ情報</param>
        /// <returns>変換値</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed double or the cast throws. Casting to int truncates toward
            // zero, e.g. 42.9 gives 42 and -3.7 gives -3, and the result is returned as a double.
            double dTemp = (double)value;
            //小数点の切り捨て機能
            int nTemp = (int)dTemp;
            return (double)nTemp;
        }

        /// <summary>
        /// 数値変換
        /// </summary>
        /// <param name="value">targetの値</param>
        /// <param name="targetType">sourceの型</param>
        /// <param name="parameter">パラメータ</param>
        /// <param name="culture">カルチャ情報</param>
        /// <returns>変換値</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Values from the target pass back unchanged.
            return value;
        }
    }
}
