/*
 * Holds an integer value between a minimum and a maximum. Each setter stores its field and then
 * calls refresh, which pushes all three values to the bar and rebuilds the percentage text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

namespace LanvoTor {
	/// <summary>
	/// BlueProgressBar.xaml の相互作用ロジック
	/// </summary>
	public partial class BlueProgressBar {
		private int _nValue = 0;
		private int _nMaxValue = 100;
		private int _nMinValue = 0;
		private bool _bProgressFlg = false;  //blue増減量調整フラグ
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BlueProgressBar()
        {
			InitializeComponent();

			refresh();
		}
		/// <summary>
		/// コントロールの最大値の設定、取得
		/// </summary>
		public 	int 	MaxValue {
			get { return this._nMaxValue; }
			set {
				this._nMaxValue = value;
				refresh();
			}
		}

		/// <summary>
		/// コントロールの最小値の設定、取得
		/// </summary>
		public 	int 	MinValue {
			get { return this._nMinValue; }
			set {
				this._nMinValue = value;
				refresh();
			}
		}

		/// <summary>
		/// 値の設定、取得
		/// </summary>
		public 	int 	Value {
			get { return this._nValue; }
			set {
				// A value outside the current bounds is dropped and the old value kept, but the
				// display still refreshes.
				if (value <= _nMaxValue && value >= _nMinValue) {
					this._nValue = value;
				}
				refresh();
			}
		}

		/// <summary>
		/// Refresh the ProgressBar, percentage
		/// </summary>
		private void refresh() {
			bar.Maximum = (double)this._nMaxValue;
			bar.Minimum = (double)this._nMinValue;
			if (_bProgressFlg) {
				// When the flag is set, the bar shows the value rounded down to a multiple of 4,
				// e.g. 13 is shown as 12.
				bar.Value = this._nValue - (this._nValue % 4);
			} else {
				bar.Value = this._nValue;
			}
			double range = (double)_nMaxValue - (double)_nMinValue;
			// Percentage from minimum to maximum, rounded by Convert.ToInt32 with halves going to
			// the even neighbour: 0..200 with value 25 gives 12.5, shown as 12. An empty range
			// shows 0.
			txbPer.Text = Convert.ToString(range != 0 ? Convert.ToInt32(((double)this._nValue - (double)_nMinValue) / range * 100) : 0);

		}
	}
}
