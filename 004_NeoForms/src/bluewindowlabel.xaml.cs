using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

namespace LanvoTor {
	/// <summary>
	/// BlueWindowLabel.xaml の相互作用ロジック
	/// </summary>
	public partial class BlueWindowLabel {

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BlueWindowLabel() {
			InitializeComponent();

			txbValue.Text = "99";
		}
		/// <summary>
		/// Header Textの設定、取得
		/// </summary>
		public  string  headerText {
			get { return this.txbHeader.Text; }
			set {
				this.txbHeader.Text = value;
			}
		}
		/// <summary>
		/// Footer Textの設定、取得
		/// </summary>
		public  string  footerText {
			get { return this.txbFooter.Text; }
			set {
				this.txbFooter.Text = value;
			}
		}
		/// <summary>
		/// Diaの値の設定、取得
		/// </summary>
		public double Value {
			// Parses the label text with the current culture. Text that is not a number throws
			// FormatException, and null text gives 0.
			get { return Convert.ToDouble(this.txbValue.Text); }
			set {
				this.txbValue.Text = Convert.ToString(value);
			}

		}
	}
}
