/*
 * A user control that maps an integer between a minimum and a maximum (60 and 99 by default) onto
 * a 0–270 degree rotation of a ring image, driven by mouse drag on a canvas, up/down buttons or
 * the Value and Zero properties. Dragging turns pointer positions into angles with Point2Angle,
 * adds the wrapped change to _nAngle and derives the value with Angle2Value. Property sets and
 * clicks go the other way through refresh or refreshBeep, which rebuild the angle with
 * Value2Angle. Every path shares _nValue, _nAngle and _nOldValue. ValueChanged fires only when the
 * value differs from _nOldValue, and only from dragging, the buttons and Zero, never from the
 * Value setter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace LanvoTor
{
  /// <summary>
  /// DialControl.xaml の相互作用ロジック
  /// </summary>
  public partial class DialControl : UserControl
  {
    #region 定数
    /// <summary>ダイアル最小目盛角度</summary>
    const double DIAL_ANGLE_MIN = 0;
    /// <summary>ダイアル最大目盛角度</summary>
    const double DIAL_ANGLE_MAX = 270;
    #endregion

    /// <summary>コンストラクタ</summary>
    public DialControl()
    {
      InitializeComponent();
    }

    #region ユーザプロパティ
    /// <summary>ダイヤルのヘッダ属性</summary>
    public String headerText
    {
      get { return txbHeader.Text;  }
      set { txbHeader.Text =  value; }
    }

    /// <summary>ダイヤルのフッタ属性</summary>
    public String footerText
    {
      get { return txbFooter.Text;  }
      set { txbFooter.Text =  value; }
    }

    /// <summary>最大値の設定属性</summary>
    public Int32 maxValue
    {
      // Changing either bound does not re-clamp or redraw the current value; that waits for the
      // next Value set, click, drag or Zero toggle.
      get { return this._nMaxValue; }
      set { this._nMaxValue = value; }
    }

    /// <summary>最小値の設定属性</summary>
    public Int32 minValue
    {
      get { return this._nMinValue; }
      set { this._nMinValue = value; }
    }

    /// <summary>現在値の設定属性</summary>
    public Int32 Value
    {
      get { return this._nValue; }
      set 
      {
        // Zero is accepted as is even when it lies below the minimum; any other value is clamped,
        // e.g. 120 becomes 99 with the defaults.
        if (value == 0) {
          this._nValue = 0;
        } else if (value < this._nMinValue) {
          this._nValue = this._nMinValue;
        } else if (value > this._nMaxValue) {
          this._nValue = this._nMaxValue;
        } else {
          this._nValue = value;
        }
        // refresh redraws without raising ValueChanged and without updating _nOldValue.
        this.refresh();
      }
    }

    /// <summary>ゼロイングを設定するプロパティ
    /// set時、それまでの値を保持する
    /// setをfalseにした場合、保持した値に戻す
    /// </summary>
    /// <returns>現在ゼロイング中であるか</returns>
    public Boolean Zero
    {
      get { return this._blnZeroMode; }
      set { 
        // Entering zero mode saves the current value and shows 0; leaving it restores the saved
        // value. A second true in a row saves the already zeroed 0.
        this._blnZeroMode = value;
        if (value) {
          this.imgDnatDial.RenderTransform = new RotateTransform(0);
          this._nOriginalValue = this._nValue;
          this._nValue = 0;
        } else {
          this._nValue = this._nOriginalValue;
        }
        // With the defaults, 0 lies below the range, so Value2Angle clamps it to 0 degrees;
        // ValueChanged fires if the value differs from the last one notified.
        this.refreshBeep();
      }
    }

    /// <summary>ダイヤル及び付属コントロールの見える化/見えないか</summary>
    public void SetDialVisibility(System.Windows.Visibility vVisibility)
    {
      // Only the dial parts and the buttons change; the header, footer and value text keep their
      // visibility.
      this.elpBrush2.Visibility     = vVisibility;
      this.grdMaruTotsu.Visibility  = vVisibility;
      this.btnUp.Visibility         = vVisibility;
      this.btnDwn.Visibility        = vVisibility;
      this.grdDnat.Visibility       = vVisibility;
    }

    /// <summary>ウインドウをロードした時のイベント</summary>
    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
    }

    /// <summary>ドーナツスライダーのマウスを押したときのイベント</summary>
    private void cvsDnat_MouseDown(object sender, MouseButtonEventArgs e)
    {
      // Records the pointer angle so each move can be measured against it; a point straight above
      // or below the centre gives NaN and is treated as 0 degrees.
      this._blnIsDrg = true;
      this._StartAngle = Point2Angle(sender, e.GetPosition(this.cvsDnat));
      if (Double.IsNaN(this._StartAngle)) this._StartAngle = 0;
    }

    /// <summary>ドーナツスライダーのマウスを動かしているときのイベント</summary>
    private void cvsDnat_MouseMove(object sender, MouseEventArgs e)
    {
      // Dragging stops as soon as a move event sees the left button released.
      if (e.LeftButton == MouseButtonState.Released) {
        this._blnIsDrg = false;
      }
      if (this._blnIsDrg == false) return;

      try{
        /* マウスの座標から角度を計算する */
        Double angle = Point2Angle(sender, e.GetPosition(this.cvsDnat));
        if (Double.IsNaN(angle)) return;

        // 始点と終点の差を計算し、ドラッグした量を対象オブジェクトの回転に反映する
        Double num = angle - this._StartAngle;
        // The raw difference is wrapped into -180..180 so crossing the 0/360 seam counts as a
        // small step: from 350 to 10 gives -340, plus 360 = 20.
        if (num > 180)  num = -1 * (360 - num);
        if (num < -180) num = num + 360;
        // スタート角度を更新する
        this._StartAngle = this._StartAngle + num;
        // Keeps the reference angle within 0..360; in the example 350 + 20 = 370 becomes 10.
        if (this._StartAngle > 360) this._StartAngle = this._StartAngle - 360;
        if (this._StartAngle < 0) this._StartAngle = this._StartAngle + 360;

        // 角度の制限
        this._nAngle = this._nAngle + num;
        // The dial angle accumulates the steps and stops at 0 and 270, so dragging past either end
        // pins the dial instead of wrapping.
        if (this._nAngle < 0) this._nAngle = 0;
        if (this._nAngle > DIAL_ANGLE_MAX) this._nAngle = DIAL_ANGLE_MAX;

        this.imgDnatDial.RenderTransform = new RotateTransform(this._nAngle);
        // The value follows from the angle, but _nAngle is not snapped to that value, so the image
        // can sit between value steps.
        this._nValue = Angle2Value(this._nAngle);
        this.txbValue.Text = this._nValue.ToString();
        this.SetUpDwnEnabled();
        if (this._nOldValue != this._nValue) {
          if (ValueChanged != null) ValueChanged(this, System.EventArgs.Empty);
          this._nOldValue = this._nValue;
        }
      } catch {
      }
    }

    /// <summary>ボタンクリックイベントアップダウンボタン共有イベントメソッド</summary>
    private void btnUpDown_Click(object sender, RoutedEventArgs e)
    {
      if (sender.Equals(this.btnUp)) {
        this._nValue++;
      } else {
        this._nValue--;
      }
      // Clamps after stepping, so a click at a bound leaves the value there; from a zeroed 0, Up
      // gives 1, which is raised to 60.
      if (this._nValue < this._nMinValue) this._nValue = this._nMinValue;
      else if (this._nValue > this._nMaxValue) this._nValue = this._nMaxValue;
      if (this._nValue >= this._nMinValue && this._nValue <= this._nMaxValue) {
        refreshBeep();
      }
    }

    /// <summary>座標から角度を取得するメソッド</summary>
    /// <param name="sender"></param>
    /// <param name="pos"></param>
    /// <returns>角度データ</returns>
    private Double Point2Angle(Object sender, Point pos)
    {
      //中心から座標の位置
      Double x = ((Canvas)sender).ActualWidth / 2 - pos.X;
      Double y = ((Canvas)sender).ActualHeight / 2 - pos.Y;
      //円周角
      Double num = 0;

      // For x > 0 the arctangent lies in -90..90 and negatives are lifted by 360, giving 0..90 or
      // 270..360; for x < 0 adding 180 gives 90..270. Straight left is 0 degrees, straight right
      // 180, up-left at 45 degrees is 45.
      if (x > 0) {
        num = Math.Atan(y / x);
        if (num < 0)
          num += 2 * Math.PI;
      } else if (x < 0) {
        num = Math.PI + Math.Atan(y / x);
      } else {
        // Points on the vertical line through the centre return NaN, which both mouse handlers
        // skip or replace.
        return Double.NaN;
      }

      return (num / Math.PI * 180);
    }

    /// <summary>角度値から応する値を取得する</summary>
    /// <param name="nAngle">角度値</param>
    /// <returns>対応値</returns>
    private Int32 Angle2Value(Double nAngle)
    {
      Int32 nValue = 0;

      // Linear map of 0..270 degrees onto the range, truncated by the int cast: with 60..99, 135
      // degrees gives 60 + 39 × 135 / 270 = 79.5, shown as 79.
      nValue = (Int32)(_nMinValue + (_nMaxValue - _nMinValue) *
        (nAngle - DIAL_ANGLE_MIN) / DIAL_ANGLE_MAX);
      if (nValue > _nMaxValue) {
        nValue = _nMaxValue;
      } else if (nValue < _nMinValue) {
        nValue = _nMinValue;
      }
      return nValue;
    }

    /// <summary>値を応する角度を取得する</summary>
    /// <param name="Value">値</param>
    /// <returns>角度値</returns>
    private Double Value2Angle(Int32 Value)
    {
      Double dAngle = 0;

      if (this._nMaxValue != 0) {
        // Inverse of Angle2Value: 79 gives 270 × 19 / 39 ≈ 131.5 degrees, and values outside the
        // range clamp to 0 or 270; when maxValue is 0 the angle stays 0.
        dAngle = DIAL_ANGLE_MIN + DIAL_ANGLE_MAX * ((Double)(Value - this._nMinValue) /
                  (Double)(this._nMaxValue - this._nMinValue));
        if (dAngle > DIAL_ANGLE_MAX) {
          dAngle = DIAL_ANGLE_MAX;
        } else if (dAngle < DIAL_ANGLE_MIN) {
          dAngle = DIAL_ANGLE_MIN;
        }
      }
      return dAngle;
    }
    #endregion

    #region 変数

    /// <summary>値が変化したときのイベント</summary>
    public event EventHandler ValueChanged;

    /// <summary>満月ダイアルコントロール値(規定値)</summary>
    private Int32 _nValue;
    /// <summary>満月ダイアル設定変数</summary>
    private Int32 _nOldValue = -1;
    /// <summary>満月ダイアル最小設定変数(規定値)</summary>    
    private Int32 _nMinValue = 60;
    /// <summary>満月ダイアル最大設定変数(規定値)</summary>
    private Int32 _nMaxValue = 99;

    /// <summary>ドラッグしたかを判別するフラグ</summary>
    private Boolean _blnIsDrg;

    /// <summary>開始点の角度</summary>
    private Double _StartAngle;

    /// <summary>角度値</summary>
    private Double _nAngle;
    #endregion

    /// <summary>ゼロイングフラグ</summary>
    private Boolean _blnZeroMode = false;
    /// <summary>
    /// Value saved when Zero is set to true and put back when it is set to false.
    /// </summary>
    private int _nOriginalValue;

    /// <summary>値の再表示</summary>
    private void refresh()
    {
      this.txbValue.Text = this._nValue.ToString();
      this._nAngle = this.Value2Angle(this._nValue);
      this.imgDnatDial.RenderTransform = new RotateTransform(this._nAngle);
      this.SetUpDwnEnabled();
    }

    /// <summary>値の再表示+値変更イベントの通知</summary>
    private void refreshBeep()
    {
      this.txbValue.Text = this._nValue.ToString();
      this._nAngle = this.Value2Angle(this._nValue);
      this.imgDnatDial.RenderTransform = new RotateTransform(this._nAngle);
      this.SetUpDwnEnabled();

      if(this._nOldValue != this._nValue){
        if (ValueChanged != null) ValueChanged(this, System.EventArgs.Empty);
        this._nOldValue = this._nValue;
      }
    }

    /// <summary>ボタンのenable制御</summary>
    private void SetUpDwnEnabled()
    {
      // The bounds are checked with <= and >=, so a 0 from zero mode also disables Down.
      if (this._nValue <= this._nMinValue) {
        this.btnDwn.IsEnabled = false;
        this.btnUp.IsEnabled = true;
      } else if(this._nValue >= this._nMaxValue){
        this.btnUp.IsEnabled = false;
        this.btnDwn.IsEnabled = true;
      }else {
        this.btnDwn.IsEnabled = true;
        this.btnUp.IsEnabled = true;
      }
    }
  }
}
