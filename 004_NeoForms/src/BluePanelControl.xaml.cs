/*
 * Displays an integer that the user steps up or down with left and right buttons and that code can
 * also set directly, kept between a minimum and a maximum. Every change to the value or to a bound
 * goes through refresh, which rewrites the number text and disables whichever button would step
 * past a bound.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace LanvoTor
{
	public partial class BluePanelControl : UserControl
	{
		int _nValue=0;
		int _nMinValue=0;
		int _nMaxValue=99;

		#region プロパティ
		/// <summary>
		/// パネル左側のテキストの取得・設定
		/// </summary>
		public string BluePanelText
		{
			get{
				return txbBluePanelText.Text;
			}
			set{
				txbBluePanelText.Text=value;
			}
		}
		/// <summary>
		/// 値の取得・設定
		/// </summary>
		public int Value{
			get{
				return _nValue;
			}
			// Input outside the range is clamped rather than rejected: with the default bounds 0
			// and 99, setting 150 stores 99, and refresh then disables the right button.
			set{
				//最小値未満は最小値にする
				if(value < _nMinValue){
					_nValue = _nMinValue;
				}
				//最大値超過は最大値にする
				else if(value > _nMaxValue){
					_nValue = _nMaxValue;
				}
				else{
					_nValue = value;
				}
				refresh();
			}
		}
		/// <summary>
		/// 最小値の取得・設定
		/// </summary>
		public int MinValue
		{
			get{
				return _nMinValue;
			}
			set{
				_nMinValue = value;
				refresh();
			}
		}
		/// <summary>
		/// 最大値の取得・設定
		/// </summary>
		public int MaxValue
		{
			get{
				return _nMaxValue;
			}
			set{
				_nMaxValue=value;
				refresh();
			}
		}
		#endregion
		public BluePanelControl()
		{
			InitializeComponent();
			refresh();
			}
		
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			}


		/// <summary>
		/// Both buttons share this handler, and the sender decides the direction. Each click moves
		/// the value by one, and only while the value is strictly inside the bound it moves toward.
		/// </summary>
		private void btnLeftRight_Click(object sender, RoutedEventArgs e)
		{
			//値の増加時
			if(sender.Equals(btnRight) && (_nValue < _nMaxValue)){
				_nValue = _nValue+1;
				refresh();
			}
			//値の減少時
			if(sender.Equals(btnLeft) && _nValue > _nMinValue){
				_nValue = _nValue-1;
				refresh();
			}
		}

		
		/// <summary>
		/// 画面反映用
		/// </summary>
		private void refresh(){
			//値の更新
			txbValue.Text = _nValue.ToString();
			//値が最大値に到達した場合は右ボタン無効
			if(_nValue>=_nMaxValue)
			{
				btnRight.IsEnabled = false;
			}
			else{
				btnRight.IsEnabled = true;
			}
			//値が最小値に到達した場合は左ボタン無効
			if(_nValue<=_nMinValue){
				btnLeft.IsEnabled = false;
			}else{btnLeft.IsEnabled = true;
			}
		}
	}
}
