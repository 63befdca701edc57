/*
 * A user control that holds an integer within MinValue..MaxValue (0..99 by default) and keeps a
 * Slider, a TextBox, up/down and left/right buttons and the bound labels in step with it. Every
 * change path, from buttons, slider mouse moves, typed text and property setters, writes _nValue
 * and then calls refresh, which pushes it to the slider and text, updates the buttons and raises
 * ValueChanged. refresh compares against _nOldValue, the last value it handled, and while the
 * slider's left button is held it withholds the event, which is raised once on release.
 * SliderToTextConverterBW2 drops the fractional part of a double for binding.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LanvoTor
{
	/// <summary>
	/// WindowSliderControlBW2.xaml の相互作用ロジック
	/// </summary>
	public partial class WindowSliderControlBW2 : UserControl
	{
    /// <summary>初期化</summary>
    public WindowSliderControlBW2()
    {
      this.InitializeComponent();
      // With _nValue 0 and _nOldValue -1, this first refresh runs and sets the slider, text and
      // buttons to 0.
      this.refresh();
    }

    #region ダイアルのプロパティ介する:コントロール制御

    /// <summary>現在値プロパティ(最小値から最大値の範囲内のみ設定する)</summary>
    public Int32 Value
    {
      get { return this._nValue; }
      set { 
        // Values outside the range are ignored rather than clamped, e.g. 150 with the default
        // maximum 99 leaves the value unchanged.
        if(value <= this._nMaxValue &&
          value >= this._nMinValue){
            this._nValue = value;
            this.refresh();
        }
      }
    }

    /// <summary>最小値設定プロパティ</summary>
    public Int32 MinValue
    {
      get { return this._nMinValue; }
      set { 
        this._nMinValue = value;
        this.txbMinValue.Text = this._nMinValue.ToString();
        this.sldValue.Minimum = this._nMinValue;
        // Button states are read from the slider's own Value and bounds, so they reflect the
        // slider as it stands at this point.
        this.controlBtnEnable();
        // ********** 外部から変更された時は強制的に設定する。
        if (this._nValue < this._nMinValue) {
          this._nValue = this._nMinValue;
          this.refresh();
        }
      }
    }

    /// <summary>最大値設定プロパティ</summary>
    public Int32 MaxValue
    {
      get { return this._nMaxValue; }
      set { 
        this._nMaxValue = value;
        this.txbMaxValue.Text = this._nMaxValue.ToString();
        this.sldValue.Maximum = this._nMaxValue;
        this.controlBtnEnable();
        // ********** 外部から変更された時は強制的に設定する。**********
        if (this._nMaxValue < this._nValue) {
          this._nValue = this._nMaxValue;
          this.refresh();
        }
      }
    }

    #endregion

		#region ボタン、スライダーのイベントハンドラ

    /// <summary>スピンボタンクリックイベント</summary>
    private void btnUpDown_Click(object sender, RoutedEventArgs e)
    {
      try{
        // Up and Right add one, Down and Left subtract one, each only while inside the range, so a
        // click at a bound does nothing.
        if(sender.Equals(this.btnUp)  && this._nValue < this._nMaxValue){
          this._nValue ++;
          this.refresh();
        }
        if(sender.Equals(this.btnDown) && this._nValue > this._nMinValue){
          this._nValue --;
          this.refresh();
        }
      }catch(Exception k){
        AdrException.Process(k);
      }
    }

    /// <summary>左右移動ボタンクリックイベント</summary>
    private void btnLeftRight_Click(object sender, RoutedEventArgs e)
    {
      try{
        if(sender.Equals(this.btnLeft) && this._nValue > this._nMinValue){
          this._nValue --;
          this.refresh();
        }
        if(sender.Equals(this.btnRight) && this._nValue < this._nMaxValue){
          this._nValue ++;
          this.refresh();
        }
      }catch(Exception k){
        AdrException.Process(k);
      }
    }

    /// <summary>スライダーコントロール マウスムーブイベント／スライダー設定値を変数へ取りこむ</summary>
    /// <param name="sender">イベント発生コントロール</param>
    /// <param name="e">イベントパラメータ</param>
    private void ucSliderControl_Move(object sender, MouseEventArgs e)
    {
      try{
        // Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5 becomes 2 and
        // 3.5 becomes 4.
        this._nValue = Convert.ToInt32(this.sldValue.Value);
        this.refresh();
      }catch(Exception k){
        AdrException.Process(k);
      }
    }

		#endregion

    /// <summary>値が変化したときのイベント</summary>
    public event EventHandler ValueChanged;
    /// <summary>値の再表示</summary>
    private void refresh()
    {
      // Returns early when the value equals the last one handled, so repeats redraw and raise
      // nothing; _nOldValue changes only after a new value passes through here.
      if (this._nOldValue == this._nValue) return;
      this.sldValue.Value = this._nValue;
			this.txbValue.Text  = this._nValue.ToString();
			this.controlBtnEnable();
			if(this._nOldValue != this._nValue){
        // While the slider's left button is held the event is withheld, but _nOldValue still
        // advances; the release handler raises it once.
        if(ValueChanged != null && !this._blnMouseDown) ValueChanged(this, System.EventArgs.Empty);
        this._nOldValue = this._nValue;
      }
    }

    /// <summary>ボタンのenable制御</summary>
    private void controlBtnEnable()
    {
      // The two pairs are disabled independently, so with equal bounds all four buttons are off.
      if (this.sldValue.Value >= this.sldValue.Maximum ){
        this.btnUp.IsEnabled    = false;
        this.btnRight.IsEnabled = false;
      } else{
        this.btnUp.IsEnabled    = true;
        this.btnRight.IsEnabled = true;
      }
      if (this.sldValue.Value <= this.sldValue.Minimum ){
        this.btnDown.IsEnabled = false;
        this.btnLeft.IsEnabled = false;
      } else{
        this.btnDown.IsEnabled = true;
        this.btnLeft.IsEnabled = true;
      }
    }

    /// <summary>テキストボックスのLostFocusイベント</summary>
    private void txbValue_LostFocus(object sender, RoutedEventArgs e)
    {
      try{
        this.InputValue();
      }catch(Exception k){
        AdrException.Process(k);
      }
    }

    /// <summary>テキストボックスのKeyDownイベント</summary>
    private void txbValue_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      try{
        // Only Return commits typed text; other keys pass through to the TextBox.
        if (e.Key == Key.Return) {
          this.InputValue();
        }
      }catch(Exception k){
        AdrException.Process(k);
      }
    }

    /// <summary>値の入力</summary>
    private void InputValue()
    {
      // Empty text resets the value to the minimum.
      if (this.txbValue.Text == "") {
        this._nValue = this._nMinValue;
      }else{
        double dVal;
        // TryParse uses the current culture; text that does not parse leaves _nValue as it was,
        // and the box is rewritten with it below.
        if (Double.TryParse(this.txbValue.Text, out dVal) && !Double.IsNaN(dVal)) {
          // Out-of-range numbers clamp, e.g. 150 becomes 99 with the defaults; in-range text is
          // rounded by Convert.ToInt32 with ties to even, so 12.5 gives 12.
          if (dVal >
             this._nMaxValue) {
            this._nValue = this._nMaxValue;
            this.txbValue.Text = this._nValue.ToString();
          } else if (dVal <
                    this._nMinValue) {
            this._nValue = this._nMinValue;
            this.txbValue.Text = this._nValue.ToString();
          } else {
            this._nValue = Convert.ToInt32(Convert.ToDouble(this.txbValue.Text));
          }
        }
      }

      this.txbValue.Text = this._nValue.ToString();
      // Moves the caret to the end of the rewritten text.
      this.txbValue.SelectionStart = this.txbValue.Text.Length;
      this.refresh();
    }

    /// <summary>スライダーのマウスを離したときに呼ばれるイベント</summary>
    private void sldValue_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      try{
        _blnMouseDown = false;
        // Raised on every release, even if the value did not change during the press.
        if (ValueChanged != null) ValueChanged(this, System.EventArgs.Empty);
      }catch(Exception k){
        AdrException.Process(k);
      }
    }

    /// <summary>スライダーのマウスが押されたときに呼ばれるイベント</summary>
    private void sldValue_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      try{
        _blnMouseDown = true;
      }catch(Exception k){
        AdrException.Process(k);
      }
    }

    #region 変数

    /// <summary>現在値</summary>
    private Int32 _nValue;
    /// <summary>前回通知した値</summary>
    private Int32 _nOldValue = -1;
    /// <summary>最小値</summary>
    private Int32 _nMinValue;
    /// <summary>最大値</summary>
    private Int32 _nMaxValue = 99;
    /// <summary>スライダーをマウスで押しているかのフラグ</summary>
    private Boolean _blnMouseDown;

    #endregion
  }

  /// <summary>スライダーをテキストに変換し、小数点以下の値を削除する</summary>
  [System.Windows.Data.ValueConversion(typeof(double), typeof(string))]
  public class SliderToTextConverterBW2 : System.Windows.Data.IValueConverter
  {
    public Object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // Requires a boxed double; the int cast truncates toward zero, so 3.7 gives 3 and -2.5 gives
      // -2, returned as a double.
      double intVal = (double)value;
      int shoshuten = (int)intVal;
      return (double)shoshuten;
    }

    public Object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // Passes the value back unchanged.
      return value;
    }
  }
}
