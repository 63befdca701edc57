/*
 * Lets the user pick an integer between MinValue and MaxValue (0 to 99 by default). Input can come
 * from a slider, up/down/left/right step buttons, or a text box. Every path writes _nValue and
 * then calls refresh, which copies the value to the slider and text box, enables or disables the
 * buttons, and raises ValueChanged. ValueChanged fires only when the value differs from _nOldValue
 * and the slider is not being dragged. During a drag, the slider moves freely and its value is
 * read back only on mouse-up. Out-of-range values are ignored through Value and clamped when
 * typed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LanvoTor
{
    /// <summary>
    /// コード内色値を使用 縦バー用。コントロールボタンが片寄るので注意
    /// </summary>
    public partial class WindowSliderControlBWVertical : UserControl
    {
        /// <summary>
        /// Starts at -1, which differs from any value in the default 0 to 99 range. The
        /// constructor's refresh therefore always fills the controls instead of returning early.
        /// </summary>
        private int _nOldValue = -1;		//古いWW
        private int _nValue ;		//WW
        private int _nMinValue;		//最小WW
        private int _nMaxValue = 99;		//最大WW
        /// <summary>
        /// Set in PreviewMouseLeftButtonDown and cleared on button-up. While it is true, refresh
        /// does not raise ValueChanged.
        /// </summary>
        private bool _blnMouseDown;     //スライドバーのドラッグ中

        /// <summary>
        /// WLSに変更があったらON
        /// </summary>
        public event EventHandler ValueChanged;


        /// <summary>
        /// initialize
        /// </summary>
        public WindowSliderControlBWVertical()
        {
            InitializeComponent();
            // Pushes the initial value of 0 into the slider and text box. ValueChanged cannot fire
            // yet because no handler is attached.
            refresh();
        }

        /// <summary>
        /// 現在のWW
        /// </summary>
        public int Value
        {
            get
            {
                return _nValue;
            }
            set
            {
                // A value outside the range is silently dropped, leaving the current value in
                // place. For example, 120 is ignored when MaxValue is 99.
                if (value <= _nMaxValue && value >= _nMinValue)
                {
                    _nValue = value;
                    refresh();
                }
            }
        }

        /// <summary>
        /// WW の下限値
        /// </summary>
        public int MinValue
        {
            get
            {
                return _nMinValue;
            }
            set
            {
                // Not checked against MaxValue, so callers must keep MinValue no greater than
                // MaxValue.
                _nMinValue = value;
                txbMinValue.Text = _nMinValue.ToString();
                sldValue.Minimum = _nMinValue;
                controlBtnEnable();

                // Pulls the current value up to the new minimum. For example, raising the minimum
                // to 10 while the value is 5 makes the value 10.
                if (_nValue < _nMinValue)
                {
                    _nValue = _nMinValue;
                    refresh();
                }
            }
        }

        /// <summary>
        /// WW の上限値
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
                txbMaxValue.Text = _nMaxValue.ToString();
                sldValue.Maximum = _nMaxValue;
                controlBtnEnable();

                // Pulls the current value down to the new maximum, mirroring MinValue.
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
        /// 右に傾けてるボタンを押した時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpDown_Click(object sender, RoutedEventArgs e)
        {
            // Both step handlers move by exactly 1. Up and Right increase the value, Down and Left
            // decrease it, and the guards keep the value within the range.
            if (sender.Equals(btnUp) && _nValue < _nMaxValue)
            {
                _nValue = _nValue + 1;
                refresh();
            }
            if (sender.Equals(btnDown) && _nValue > _nMinValue)
            {
                _nValue = _nValue - 1;
                refresh();
            }
        }

        /// <summary>
        /// 直角なボタンを押した時
        /// </summary>
        private void btnLeftRight_Click(object sender, RoutedEventArgs e)
        {
            if (sender.Equals(btnLeft) && _nValue > _nMinValue)
            {
                _nValue = _nValue - 1;
                refresh();
            }
            if (sender.Equals(btnRight) && _nValue < _nMaxValue)
            {
                _nValue = _nValue + 1;
                refresh();
            }
        }

        /// <summary>
        /// 値を入力するテキストボックスにフォーカスがいったら
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txbValue_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // Turns the input method off so typed characters reach the box directly. Any
                // failure here is ignored.
                System.Windows.Input.InputMethod.Current.ImeState = System.Windows.Input.InputMethodState.Off;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 値を入力するテキストボックスから離れたら
        /// </summary>
        private void txbValue_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                InputValue();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// 値を入力するテキストボックス内でキーボードを押したら（が押されたら）
        /// </summary>
        private void txbValue_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Return) { InputValue(); }  //EnterKeyが押されたら
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        /// <summary>
        /// 値入力テキストボックスに対しての操作確定動作
        /// </summary>
        private void InputValue()
        {
            // An empty box resets the value to MinValue.
            if (txbValue.Text == "")
            {
                _nValue = _nMinValue;   //現在値を下限値にする
            }
            else
            {
                double dblInput;
                // Text that does not parse leaves _nValue unchanged. The box is then overwritten
                // with the current value below, which discards the invalid text.
                if (double.TryParse(txbValue.Text, out dblInput) && !double.IsNaN(dblInput))
                {
                    // Clamps against the parsed double. With a maximum of 99, "150" becomes 99.
                    // "99.4" is not greater than 99, so it falls through to the conversion below
                    // and rounds to 99.
                    if (dblInput > _nMaxValue)  //上限以上の入力
                    {
                        _nValue = _nMaxValue;
                        txbValue.Text = _nValue.ToString();
                    }
                    else if (dblInput < _nMinValue)     //下限以下の入力
                    {
                        _nValue = _nMinValue;
                        txbValue.Text = _nValue.ToString();
                    }
                    else  //入力値
                    {
                        // Convert.ToInt32 rounds halves to even, so "12.5" gives 12 and "13.5"
                        // gives 14.
                        _nValue = Convert.ToInt32(Convert.ToDouble(txbValue.Text));
                    }
                }
            }
            txbValue.Text = _nValue.ToString();
            // Places the caret after the last character.
            txbValue.SelectionStart = txbValue.Text.Length;  //キャレット（入力カーソル）を入力位置の末尾に合わせる
            refresh();
        }

        /// <summary>
        /// 表示を更新する
        /// </summary>
        private void refresh()
        {
            refresh(EventType.Move);
        }

        private void refresh(EventType et)
        {
            // With Move, an unchanged value needs no update, so the method returns early.
            if (_nOldValue == _nValue && et == EventType.Move)
            {
                //何もする必要がない
                return;
            }
            // The slider is updated before controlBtnEnable, which reads sldValue rather than the
            // fields.
            sldValue.Value = _nValue;
            txbValue.Text = _nValue.ToString();
            controlBtnEnable();
            if (_nOldValue != _nValue)
            {
                // _nOldValue is updated even when the event is suppressed during a drag. A change
                // made by refresh while the slider is pressed is therefore not reported again on
                // release.
                if (ValueChanged != null && et == EventType.Move && _blnMouseDown == false)
                {
                    ValueChanged(this, EventArgs.Empty);
                }
                _nOldValue = _nValue;
            }
        }

        /// <summary>
        /// 方向キー部のActivation設定処理。該当処理の場合押せない
        /// </summary>
        private void controlBtnEnable()
        {
            // Reaching the maximum disables Up and Right, and reaching the minimum disables Down
            // and Left. With a range of 0 to 99 and a value of 99, only Down and Left stay
            // enabled.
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

        private void sldValue_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            _blnMouseDown = true;
        }

        private void sldValue_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            _blnMouseDown = false;
            // Rounds the slider's double to the nearest integer, with halves going to even. For
            // example, 40.5 becomes 40 and 41.5 becomes 42. The result is then applied with
            // _blnMouseDown already false, so any change raises ValueChanged.
            int nInput = Convert.ToInt32(sldValue.Value);
            _nValue = nInput;
            refresh();
        }

        /// <summary>
        /// Selects how refresh behaves. The parameterless refresh always passes Move.
        /// </summary>
        private enum EventType
        {
            Move,
            Down,
            Up
        }
    }
}
