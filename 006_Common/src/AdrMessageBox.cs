using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Threading;

namespace LanvoTor {
	/// <summary>
	/// メッセージボックスクラスをオーバーライド
	/// 
	/// メッセージボックスは標準ライブラリに準拠
	/// 
	/// </summary>
	public partial class AdrMessageBox : Window {
		/// <summary>
		/// メッセージボックスの種類
		/// </summary>
		public enum EnMessageBoxType {SS=0, SW, S, M, L};

		/// <summary>
		/// ボタンの表示
		/// </summary>
		public enum EnBtnFlag { EnBtnNone = 0, EnBtnYesNo, EnBtnOK, EnBtnCancel, EnBtnYesNoCancel, EnBtnOKCancel,
			// 呼び出し元で使われている別名
			YesNo = EnBtnYesNo,
			/// <summary>
			/// Yes, close and Btn_Close map to the single OK button, not to the Yes/No pair.
			/// </summary>
			OK = EnBtnOK, Ok = EnBtnOK, eOK = EnBtnOK, enOK = EnBtnOK, enOk = EnBtnOK, Btn_Ok = EnBtnOK, MSGBTN_OK = EnBtnOK, Small_OK = EnBtnOK,
			Yes = EnBtnOK, close = EnBtnOK, Btn_Close = EnBtnOK,
			Btn_Cancel = EnBtnCancel,
			OKCancel = EnBtnOKCancel, Ok_Cancel = EnBtnOKCancel, eOKCancel = EnBtnOKCancel, enOKCancel = EnBtnOKCancel };

		/// <summary>
		/// 返答
		/// </summary>
		public enum EnResult { EnNone = 0, EnYes, EnNo, EnOK, EnCancel,
			// 呼び出し元で使われている別名
			Yes = EnYes, YES = EnYes, No = EnNo, OK = EnOK, Ok = EnOK, Res_Ok = EnOK,
			/// <summary>
			/// Aliases share values with the En* members, so either name compares equal.
			/// </summary>
			CANCEL = EnCancel, Res_Cancel = EnCancel, eCancel = EnCancel, enCancel = EnCancel };

		/// <summary>
		/// メッセージボックスのサイズ
		/// </summary>
		private static Size[] sizeMessageWindows =
		{
			new Size(350, 150),
			new Size(500, 150),
			new Size(500, 200),
			new Size(600, 350),
			new Size(800, 400)
		};

		/// <summary>
		/// 自動クローズフラグ／自動クローズ秒数
		/// </summary>
		private static bool _blnAutoCloseFlag = false;
		/// <summary>
		/// Static auto-close state is shared by every box. AutoClose wrappers or the lstMessage
		/// lookup set it, the constructor reads it, and Show resets it.
		/// </summary>
		private static double _nAutoCloseSecond = 0;			

		/// <summary>
		/// 文字サイズ
		/// </summary>
		public static int nFontSize = 20;

		/// <summary>
		/// 表示フラグ
		/// </summary>
		public static bool IsShow = false;

		/// <summary>
		/// 移動禁止フラグ
		/// </summary>
		public static bool IsNotMove = false;

		/// <summary>
		/// 表示フラグ
		/// </summary>
		public static bool IsVisibleSetting = true;

		/// <summary>
		/// メッセージボックスを最前面に表示するかのフラグ
		/// </summary>
		public static bool flgAlula = false;

		/// <summary>
		/// 返答
		/// </summary>
		private EnResult _enResult;

		/// <summary>
		/// 自動クローズタイマー
		/// </summary>
		private System.Windows.Threading.DispatcherTimer _dispatchertimer;
		/// <summary>
		/// Seconds used by the AutoClose overloads that take no nSecond.
		/// </summary>
		private const int DEFAULT_AUTO_CLOSE_TIME = 1;

		/// <summary>
		/// 1秒
		/// </summary>
		private const int TICKS_PER_SECOND = 10000000;

		/// <summary>
		/// LangMsgを置換するための正規表現
		/// </summary>
		private Regex _re = new Regex(@"\{([0-9]{4})\}");

        /// <summary>
        /// カルチャー情報の取得
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern uint GetThreadLocale();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="Width">幅</param>
		/// <param name="Height">高さ</param>
		/// <param name="BtnFlag">ボタンの表示</param>
		/// <param name="enFocus">フォーカス</param>
		/// <param name="strBtnMsg">ボタンに表示する文字列</param>
		private AdrMessageBox(int Width, int Height, EnBtnFlag BtnFlag, EnResult enFocus, string[] strBtnMsg) {

			// コンポーネントを初期化
			this.InitializeComponent();

			//ウィンドウサイズ設定
			Outer.Width = Width;
			Outer.Height = Height;
			// The window is 20 larger than Outer in each direction. For example, the S size of
			// 500×200 gives a 520×220 window.
			this.Width = Width + 20;
			this.Height = Height + 20;

			//ボタン非表示
			grdbtnYesNo.Visibility = Visibility.Hidden;
			grdbtnOK.Visibility = Visibility.Hidden;
			grdbtnCancel.Visibility = Visibility.Hidden;

            // 日本語以外のロケールではボタン名を英語に変更
            uint dwLocaleID = GetThreadLocale();
            // Only a thread locale of exactly 0x0411 keeps the captions from the XAML. Every other
            // locale gets the English Yes/No/Cancel. btnOK's caption is never changed here.
            int nJapanese = 0;

            switch (dwLocaleID)
            {
                case 0x0411: // ロケールが日本
                    nJapanese = 1;
                    break;

                default:
                    nJapanese = 0;
                    break;
            }

            if (nJapanese == 0) {
                btnYes.Content = "Yes";
                btnNo.Content = "No";
                btnCancel.Content = "Cancel";            
            }

			//ボタン表示設定
			if (BtnFlag == EnBtnFlag.EnBtnYesNo) {
				grdbtnYesNo.Visibility = Visibility.Visible;
				// Enter triggers Yes and Esc triggers No. Any enFocus other than EnYes puts focus
				// on No.
				btnYes.IsDefault = true;
				btnNo.IsCancel = true;
				//フォーカスをセットする
				switch (enFocus) {
					case EnResult.EnYes:
						btnYes.Focus();
						break;
					default:
						btnNo.Focus();
						break;
				}
			} else if (BtnFlag == EnBtnFlag.EnBtnOK) {
				grdbtnOK.Visibility = Visibility.Visible;
				btnOK.IsDefault = true;
				btnOK.Focus();
			} else if (BtnFlag == EnBtnFlag.EnBtnCancel) {
				grdbtnCancel.Visibility = Visibility.Visible;
				// Esc triggers Cancel. There is no default button for Enter.
				btnCancel.IsCancel = true;
				btnCancel.Focus();
			} else if (BtnFlag == EnBtnFlag.EnBtnYesNoCancel) {
				//幅設定
				btnYes.Width = 110;
				btnNo.Width = 110;
				btnCancel.Width = 110;
				// The three buttons are 110 wide each. The Yes/No grid is 230 wide with a right
				// margin of 140, so it sits left of Cancel inside the 350-wide Cancel grid.
				grdbtnYesNo.Width = 230;
				grdbtnYesNo.Margin = new Thickness(20,20,140,20);
				grdbtnYesNo.Visibility = Visibility.Visible;
				grdbtnCancel.Width = 350;
				grdbtnCancel.Visibility = Visibility.Visible;
				btnYes.IsDefault = true;
				// Here Esc maps to Cancel, not No, and focus falls back to Cancel.
				btnCancel.IsCancel = true;
				//フォーカスをセットする
				switch (enFocus) {
					case EnResult.EnYes:
						btnYes.Focus();
						break;
					case EnResult.EnNo:
						btnNo.Focus();
						break;
					default:
						btnCancel.Focus();
						break;
				}
			} else if (BtnFlag == EnBtnFlag.EnBtnOKCancel) {
				//表示設定
				grdbtnOK.Margin = new Thickness(-175, 0, 0, 20);
				grdbtnOK.Visibility = Visibility.Visible;
				grdbtnCancel.Margin = new Thickness(175, 0, 0, 20);
				grdbtnCancel.Visibility = Visibility.Visible;
				btnOK.IsDefault = true;
				btnCancel.IsCancel = true;
				// strBtnMsg is read only for OKCancel. When it is not null it needs at least two
				// elements, or an index exception follows. Other button layouts ignore it.
				if (strBtnMsg != null) {
					btnOK.Content = strBtnMsg[0];
					btnCancel.Content = strBtnMsg[1];
				}
				//フォーカスをセットする
				switch (enFocus) {
					case EnResult.EnOK:
						btnOK.Focus();
						break;
					default:
						btnCancel.Focus();
						break;
				}
			}
            // nFontSize is read at construction, so a change affects only boxes created
            // afterwards.
            txbMessage.FontSize = nFontSize;            
			//自動closeモードの場合設定
			if (_blnAutoCloseFlag) {
				_dispatchertimer = new System.Windows.Threading.DispatcherTimer();
				_dispatchertimer.Tick += new EventHandler(_dispatchertimer_Tick);
				// TimeSpan counts in 100 ns ticks. For example, 3 seconds gives 3 × 10,000,000 =
				// 30,000,000 ticks, and the 1-second default gives 10,000,000.
				_dispatchertimer.Interval = new TimeSpan((long)(_nAutoCloseSecond * TICKS_PER_SECOND));
				_dispatchertimer.Start();
				// Only the OK button itself is hidden, not its grid, and only while auto-close is
				// on. A box closed by the timer never sets _enResult, so it returns EnNone.
				btnOK.Visibility = Visibility.Hidden;
			} 
		}

		/// <summary>
        /// 置換パターンの"{ID}"で検索した正規表現文字列を"LangMsg{ID}"のリソースに置き換える移譲メソッド
		/// </summary>
		/// <param name="match">{ID}のマッチする文字列</param>
		/// <returns>置換する文字列</returns>
		string ReplaceMassage(Match match) {
			// The key is "LangMsg" plus the four captured digits. When no such resource exists,
			// the original "{dddd}" text is kept unchanged.
			if ((string)Application.Current.Resources["LangMsg" + match.Groups[1].Value] != null) {
				return (string)Application.Current.Resources["LangMsg" + match.Groups[1].Value];
			} else {
				return match.Value;
			}
		}

		/// <summary>
		/// メッセージボックス表示メソッド
		/// </summary>
		public void ShowDialog(string strMessage, string strTitle) {
			bool bChecked =false;
			ShowDialog(strMessage, strTitle, "", ref bChecked);
		}

		/// <summary>
		/// メッセージボックス表示メソッド
		/// チェックボックス対応
		/// </summary>
		public void ShowDialog(string strMessage, string strTitle, string strCheckBoxContent, ref bool refbChecked) {
			//タイトル無しの場合
			if(strTitle== "")
			{
				//この設定でヘッダー消える
				MainPanelHeader.Visibility = Visibility.Hidden;
				// Without a title the header is hidden and the text margins shift. A checkbox
				// needs more room at the bottom (90 instead of 70).
				if (strCheckBoxContent == "") {
					//メッセージの文字位置調整(チェックボックス無しの場合)
                	grdText.Margin = new Thickness(20,30,20,70);
				} else {
					//メッセージの文字位置調整(チェックボックスがある場合)
                	grdText.Margin = new Thickness(20,0,20,90);
				}
			}
			else
			{
				//タイトル表示
				lblTitle.Content = strTitle;
			}

			//置換パターン"{ID}"で検索した正規表現文字列を置き換え
            strMessage = _re.Replace( strMessage, ReplaceMassage );			//{0000}の場合
            // The replacement runs twice. A resource text that itself contains "{dddd}" is
            // therefore expanded one more level. Anything nested deeper stays literal.
            strMessage = _re.Replace( strMessage, ReplaceMassage );
			txbMessage.Text = strMessage;
			//チェックボックステキスト
			if(strCheckBoxContent!="")
			{
				//チェックボックス表示
				chk.Visibility = Visibility.Visible;
				// The checkbox starts from the caller's value. After the dialog closes,
				// refbChecked is overwritten with the final state.
				chk.IsChecked = refbChecked;
				chk.Content = strCheckBoxContent;
			}
			//メッセージボックス表示
			ShowDialog();
			//チェック値の設定
			refbChecked = chk.IsChecked == true;
		}

		/// <summary>
		/// okボタン処理
		/// </summary>
		void btnOK_Click(object sender, RoutedEventArgs e) {
			_enResult = EnResult.EnOK;
			Close();
		}

		/// <summary>
		/// cancelボタン処理
		/// </summary>
		void btnCancel_Click(object sender, RoutedEventArgs e) {
			_enResult = EnResult.EnCancel;
			Close();
		}

		/// <summary>
		/// yesnoボタン処理
		/// </summary>
		void btnYesNo_Click(object sender, RoutedEventArgs e) {
			// A sender that is neither button leaves _enResult unchanged.
			if (sender.Equals(btnYes)) {
				_enResult = EnResult.EnYes;
			}
			if (sender.Equals(btnNo)) {
				_enResult = EnResult.EnNo;
			}
			Close();
		}

		/// <summary>
		/// ボタンの返答を取得する
		/// </summary>
		/// <returns>ボタンの返答</returns>
		public EnResult getResult() {
			return _enResult;
		}

		/// <summary>
		/// closeタイマーイベント(自動でcloseする場合)
		/// </summary>
		private void _dispatchertimer_Tick(object sender, EventArgs e) {
			// The timer is stopped first so that it cannot fire Close a second time on a window
			// that is already closing.
			_dispatchertimer.Stop();
			Close();
		}

		/// <summary>
		/// Altキー押し下げイベント
		/// </summary>
		void Window_KeyDown(object sender, KeyEventArgs e) {
			// Every key pressed while Alt is held is marked handled, so its routing stops here.
			if((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) != 0)
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// ウィンドウドラッグ
		/// </summary>
		private void OnStartDrag(object sender, MouseButtonEventArgs e) {
			// IsNotMove is static and is checked on each drag, so it applies to every box,
			// including one already open.
			if (IsNotMove) {
				return;
			}
			DragMove();
		}

		/// <summary>
		/// ウィンドウロード関数
		/// </summary>
		private void Window_Loaded( object sender, RoutedEventArgs e ) {
			System.Media.SystemSounds.Asterisk.Play();
			// The loop keeps calling Activate while it succeeds and stops at the first failure. If
			// every call succeeds, all 1000 calls are made.
			for (int i = 0; i < 1000; i++) {
				if (!this.Activate()) break;
			}
			// IsShow is static and shared. It is set on Loaded and cleared in Window_Closing, so
			// with stacked boxes, closing any one of them clears it.
			IsShow = true;
		}

		/// <summary>
		/// ウィンドウがアクティベートされていない場合
		/// </summary>
		void Window_Deactivated( object sender, EventArgs e ) {
		}

		/// <summary>
		/// closeメソッド
		/// </summary>
		void Window_Closing( object sender, System.ComponentModel.CancelEventArgs e ) {
			IsShow = false;
		}

		/// <summary>
		/// 画面が表示された場合
		/// </summary>
		void Window_ContentRendered( object sender, EventArgs e ) {
			// Activation is requested again after the first render, in addition to the attempts in
			// Window_Loaded.
			this.Activate();
		}

#region 共通インタフェース
		/// <summary>
		/// 大サイズメッセージボックス表示
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <param name="strTitleID">タイトルID</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// AdrMessageBox.ShowLarge("Err0001","Err0011",AdrMessageBox.EnBtnFlag.EnBtnOK);
		/// </returns>
		public static EnResult ShowLarge(string strMsgID, string strTitleID, EnBtnFlag btnFlag) {
			// The EnMessageBoxType value is the index into sizeMessageWindows, so the enum order
			// and the array order must stay aligned. L is 800×400.
			return Show(strMsgID, strTitleID, btnFlag, (int)sizeMessageWindows[(int)EnMessageBoxType.L].Width, (int)sizeMessageWindows[(int)EnMessageBoxType.L].Height);
		}

		/// <summary>
		/// 大サイズメッセージボックス表示
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <param name="strTitleID">タイトルID</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <param name="enFocus">フォーカス</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// AdrMessageBox.ShowLarge("Err0001","Err0011",AdrMessageBox.EnBtnFlag.EnBtnOK);
		/// </returns>
		public static EnResult ShowLarge(string strMsgID, string strTitleID, EnBtnFlag btnFlag, EnResult enFocus) {
			return Show(strMsgID, strTitleID, btnFlag, (int)sizeMessageWindows[(int)EnMessageBoxType.L].Width, (int)sizeMessageWindows[(int)EnMessageBoxType.L].Height, enFocus);
		}

		/// <summary>
		/// 中サイズメッセージボックス表示
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <param name="strTitleID">タイトルID</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// AdrMessageBox.ShowMiddle("Err0001","Err0011",AdrMessageBox.EnBtnFlag.EnBtnOK);
		/// </returns>
		public static EnResult ShowMiddle(string strMsgID, string strTitleID, EnBtnFlag btnFlag) {
			// M is 600×350.
			return Show(strMsgID, strTitleID, btnFlag, (int)sizeMessageWindows[(int)EnMessageBoxType.M].Width, (int)sizeMessageWindows[(int)EnMessageBoxType.M].Height);
		}

		/// <summary>
		/// 中サイズメッセージボックス表示
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <param name="strTitleID">タイトルID</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <param name="enFocus">フォーカス</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// AdrMessageBox.ShowMiddle("Err0001","Err0011",AdrMessageBox.EnBtnFlag.EnBtnOK);
		/// </returns>
		public static EnResult ShowMiddle(string strMsgID, string strTitleID, EnBtnFlag btnFlag, EnResult enFocus) {
			return Show(strMsgID, strTitleID, btnFlag, (int)sizeMessageWindows[(int)EnMessageBoxType.M].Width, (int)sizeMessageWindows[(int)EnMessageBoxType.M].Height, enFocus);
		}

		/// <summary>
		/// 小サイズメッセージボックス表示（タイトルなし、OKボタン）
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		public static EnResult ShowSmall(string strMsgID) {
			// An empty title hides the header.
			return ShowSmall(strMsgID, "", EnBtnFlag.EnBtnOK);
		}

		/// <summary>
		/// 小サイズメッセージボックス表示
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <param name="strTitleID">タイトルID</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// AdrMessageBox.ShowSmall("Err0001","Err0011",AdrMessageBox.EnBtnFlag.EnBtnOK);
		/// </returns>
		public static EnResult ShowSmall(string strMsgID, string strTitleID, EnBtnFlag btnFlag) {
			// S is 500×200.
			return Show(strMsgID, strTitleID, btnFlag, (int)sizeMessageWindows[(int)EnMessageBoxType.S].Width, (int)sizeMessageWindows[(int)EnMessageBoxType.S].Height);
		}

		/// <summary>
		/// 小サイズメッセージボックス表示
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <param name="strTitleID">タイトルID</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <param name="enFocus">フォーカス</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// AdrMessageBox.ShowSmall("Err0001","Err0011",AdrMessageBox.EnBtnFlag.EnBtnOK);
		/// </returns>
		public static EnResult ShowSmall(string strMsgID, string strTitleID, EnBtnFlag btnFlag, EnResult enFocus) {
			return Show(strMsgID, strTitleID, btnFlag, (int)sizeMessageWindows[(int)EnMessageBoxType.S].Width, (int)sizeMessageWindows[(int)EnMessageBoxType.S].Height, enFocus);
		}

		/// <summary>
		/// 小サイズメッセージボックス表示
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <param name="strTitleID">タイトルID</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <param name="enFocus">フォーカス</param>
		/// <param name="strBtnMsg">ボタンに表示する文字列</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// AdrMessageBox.ShowSmall("Err0001","Err0011",AdrMessageBox.EnBtnFlag.EnBtnOK);
		/// </returns>
		public static EnResult ShowSmall(string strMsgID, string strTitleID, EnBtnFlag btnFlag, EnResult enFocus, string[] strBtnMsg) {
			bool check = false;
			// The checkbox is empty, so it stays hidden, and the dummy check value is discarded.
			return Show(strMsgID, strTitleID, btnFlag, (int)sizeMessageWindows[(int)EnMessageBoxType.S].Width, (int)sizeMessageWindows[(int)EnMessageBoxType.S].Height, enFocus, "",ref check, strBtnMsg);
		}

		/// <summary>
		/// 小ワイドサイズメッセージボックス表示
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <param name="strTitleID">タイトルID</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// AdrMessageBox.ShowSmallWide("Err0001","Err0011",AdrMessageBox.EnBtnFlag.EnBtnOK);
		/// </returns>
		public static EnResult ShowSmallWide(string strMsgID, string strTitleID, EnBtnFlag btnFlag) {
			// SW is 500×150.
			return Show(strMsgID, strTitleID, btnFlag, (int)sizeMessageWindows[(int)EnMessageBoxType.SW].Width, (int)sizeMessageWindows[(int)EnMessageBoxType.SW].Height);
		}

		/// <summary>
		/// 小ワイドサイズメッセージボックス表示
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <param name="strTitleID">タイトルID</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <param name="enFocus">フォーカス</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// AdrMessageBox.ShowSmallWide("Err0001","Err0011",AdrMessageBox.EnBtnFlag.EnBtnOK);
		/// </returns>
		public static EnResult ShowSmallWide(string strMsgID, string strTitleID, EnBtnFlag btnFlag, EnResult enFocus) {
			return Show(strMsgID, strTitleID, btnFlag, (int)sizeMessageWindows[(int)EnMessageBoxType.SW].Width, (int)sizeMessageWindows[(int)EnMessageBoxType.SW].Height, enFocus);
		}

		/// <summary>
		/// 極小サイズメッセージボックス表示
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <param name="strTitleID">タイトルID</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// AdrMessageBox.ShowSSmall("Err0001","Err0011",AdrMessageBox.EnBtnFlag.EnBtnOK);
		/// </returns>
		public static EnResult ShowSSmall(string strMsgID, string strTitleID, EnBtnFlag btnFlag) {
			// SS is 350×150.
			return Show(strMsgID, strTitleID, btnFlag, (int)sizeMessageWindows[(int)EnMessageBoxType.SS].Width, (int)sizeMessageWindows[(int)EnMessageBoxType.SS].Height);
		}

		/// <summary>
		/// 極小サイズメッセージボックス表示
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <param name="strTitleID">タイトルID</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <param name="enFocus">フォーカス</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// AdrMessageBox.ShowSSmall("Err0001","Err0011",AdrMessageBox.EnBtnFlag.EnBtnOK);
		/// </returns>
		public static EnResult ShowSSmall(string strMsgID, string strTitleID, EnBtnFlag btnFlag, EnResult enFocus) {
			return Show(strMsgID, strTitleID, btnFlag, (int)sizeMessageWindows[(int)EnMessageBoxType.SS].Width, (int)sizeMessageWindows[(int)EnMessageBoxType.SS].Height, enFocus);
		}

		/// <summary>
		/// メッセージボックスの表示(チェックボックスオプション有)
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <param name="strTitleID">タイトルID</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <param name="enFocus">フォーカス</param>
		/// <param name="strCheckBoxContent">チェックボックス文字列</param>
		/// <param name="refbChecked">チェックボックスのチェック有無</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// AdrMessageBox.ShowSmallWithCheckBox("Err0001","Err0011",AdrMessageBox.EnBtnFlag.EnBtnOK,AdrMessageBox.EnResult.EnNO,"次から表示しない",ref Check);
		/// </returns>
		public static EnResult ShowSmallWithCheckBox(string strMsgID, string strTitleID, EnBtnFlag btnFlag, EnResult enFocus, string strCheckBoxContent, ref bool refbChecked) {
			// Buttons keep their default captions because strBtnMsg is null.
			return Show(strMsgID, strTitleID, btnFlag, (int)sizeMessageWindows[(int)EnMessageBoxType.S].Width, (int)sizeMessageWindows[(int)EnMessageBoxType.S].Height, enFocus, strCheckBoxContent,ref refbChecked,null);
		}

		/// <summary>
		/// メッセージボックスの共通表示関数
		/// 
		/// Neoとの違いは１つ目の引数がストリングリストの場合はメッセージリストの結合文字列が入る
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <param name="strTitleID">タイトルID</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <param name="nWidth">幅</param>
		/// <param name="nHeight">高さ</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// ここで返すのは、フォーカスの初期位置がnoになる
		/// AdrMessageBox.Show("Err0001","Err0011",AdrMessageBox.EnBtnFlag.EnBtnOK,350,150);
		/// </returns>
		public static EnResult Show(string strMsgID, string strTitleID, EnBtnFlag btnFlag, int nWidth, int nHeight) {
			// EnNo puts focus on No for YesNo. For OKCancel and YesNoCancel it falls to Cancel,
			// and OK-only ignores it.
			return Show(strMsgID, strTitleID, btnFlag, nWidth, nHeight, EnResult.EnNo);
		}

		/// <summary>
		/// メッセージボックスの共通表示関数
		/// 
		/// Neoとの違いは１つ目の引数がストリングリストの場合はメッセージリストの結合文字列が入る
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <param name="strTitleID">タイトルID</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// フォーカスの初期位置がnoになる
		/// AdrMessageBox.Show("Err0001","Err0011",AdrMessageBox.EnBtnFlag.EnBtnOK);
		/// </returns>
		public static EnResult Show(string strMsgID, string strTitleID, EnBtnFlag btnFlag) {
			return Show(strMsgID, strTitleID, btnFlag, (int)sizeMessageWindows[(int)EnMessageBoxType.S].Width, (int)sizeMessageWindows[(int)EnMessageBoxType.S].Height, EnResult.EnNo);
		}

		/// <summary>
		/// メッセージボックスの共通表示関数
		/// 
		/// OKボタンのみ、小サイズウィンドウでのみ使用可能
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// フォーカスの初期位置がnoになる
		/// AdrMessageBox.Show("Err0001");
		/// </returns>
		public static EnResult Show(string strMsgID) {
			// No title, so the header is hidden, and only the OK button is shown.
			return Show(strMsgID, "", EnBtnFlag.EnBtnOK, (int)sizeMessageWindows[(int)EnMessageBoxType.S].Width, (int)sizeMessageWindows[(int)EnMessageBoxType.S].Height, EnResult.EnNo);
		}

		/// <summary>
		/// メッセージボックスの共通表示関数
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <param name="strTitleID">タイトルID</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <param name="nWidth">幅</param>
		/// <param name="nHeight">高さ</param>
		/// <param name="enFocus">フォーカス</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// AdrMessageBox.Show("Err0002","Err0012",AdrMessageBox.EnBtnFlag.EnBtnOKCancel,350,150,AdrMessageBox.EnResult.EnOK);
		/// </returns>
		public static EnResult Show(string strMsgID, string strTitleID, EnBtnFlag btnFlag, int nWidth, int nHeight, EnResult enFocus) {

			//引数チェック用変数準備
			bool Check = false;			
			
			//引数を渡す
			return Show(strMsgID, strTitleID, btnFlag, nWidth, nHeight, enFocus,"",ref Check,null);
		}

		/// <summary>
		/// メッセージボックスの共通表示関数
		/// 
		/// Neoの設計より、このシステム固有メンテ間隔が短いので、短い間隔命名に変えた。
		/// 
		/// Neoとの違いは、チェックボックスオプションが設定でき、ボタン文字の指定ができるようになっている
		/// 
		/// もしくは、{####}またはLangMsg####の場合で、メッセージ属性が
		/// 存在している際は、サイズと自動クローズ秒数を自動で設定する。
		/// </summary>
		/// <param name="strMsgID">メッセージの文字列</param>
		/// <param name="strTitleID">タイトルID(空文字の場合は非表示)</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <param name="nWidth">幅</param>
		/// <param name="nHeight">高さ</param>
		/// <param name="enFocus">ボタンにフォーカス</param>
		/// <param name="strCheckBoxContent">チェックボックス文字列</param>
		/// <param name="refbChecked">チェックボックスのチェック有無</param>
		/// <param name="strBtnMsg">ボタンに表示する文字列</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// AdrMessageBox.Show("Err0003","Err0013",AdrMessageBox.EnBtnFlag.EnBtnYesNoCancel,350,150,AdrMessageBox.EnResult.EnOk,"次から表示しない",ref Check,null);
		/// リストの時
		/// AdrMessageBox.Show("Err0003{0}StrTest00{1}","Err0013",AdrMessageBox.EnBtnFlag.EnBtnYesNoCancel,350,150,AdrMessageBox.EnResult.EnOk,"次から表示しない",ref Check,null);
		/// システムメッセージの場合
		/// AdrMessageBox.Show("{0020}","Err0013",AdrMessageBox.EnBtnFlag.EnBtnOK,0,0);
		/// Dllメッセージの場合
		/// AdrMessageBox.Show("LangMsg0020","Err0013",AdrMessageBox.EnBtnFlag.EnBtnOK,0,0);
		/// </returns>
		public static EnResult Show(string strMsgID, string strTitleID, EnBtnFlag btnFlag, int nWidth, int nHeight, EnResult enFocus, string strCheckBoxContent, ref bool refbChecked, string[] strBtnMsg) {
			//ダイアログ詳細設定
			if ((System.Text.RegularExpressions.Regex.IsMatch(strMsgID, @"^\{[0-9]{4}\}$")) || (System.Text.RegularExpressions.Regex.IsMatch(strMsgID, @"^(LangMsg){1}[0-9]{4}$"))) {
				// Only an ID of the exact form "{dddd}" or "LangMsgdddd" reaches this loop. A
				// matching lstMessage entry overrides the caller's nWidth/nHeight and any
				// auto-close set beforehand by an AutoClose wrapper. The loop never breaks, so if
				// several entries share one strNo, the last one wins. With no match, the caller's
				// size and auto-close flags stay as they were.
				for (int i = 0; i < AdrDefine.lstMessage.Count; i++) {
					string strMsg = strMsgID;
					// Stripping "LangMsg" and the braces turns both accepted forms into the same
					// four digits. For example, "{0020}" and "LangMsg0020" both compare as "0020"
					// against strNo.
					strMsg = strMsg.Replace("LangMsg", "");
					strMsg = strMsg.Replace("{", "");
					strMsg = strMsg.Replace("}", "");
					//IDが登録されているかどうか
					if (System.Text.RegularExpressions.Regex.IsMatch(strMsg, @"^[0-9]{4}$")) {
						if (strMsg == AdrDefine.lstMessage[i].strNo) {
							//自動クローズモード設定
							if (AdrDefine.lstMessage[i].nTime > 0) {
								_blnAutoCloseFlag = true;
								_nAutoCloseSecond = AdrDefine.lstMessage[i].nTime;
							} else {
								_blnAutoCloseFlag = false;
								_nAutoCloseSecond = 0;
							}
							//サイズ
							nWidth = (int)sizeMessageWindows[(int)AdrDefine.lstMessage[i].enMessageBoxType].Width;
							nHeight = (int)sizeMessageWindows[(int)AdrDefine.lstMessage[i].enMessageBoxType].Height;
						}
					}
				}
			}
			//メッセージボックス非表示
			if (IsVisibleSetting == false) {
				// The flag is cleared here too, so a suppressed box does not pass its auto-close
				// on to the next box that is shown. Callers then get EnNone, which matches none of
				// the button results.
				_blnAutoCloseFlag = false;
				return AdrMessageBox.EnResult.EnNone;
			}
			//コンテンツ表示
			AdrMessageBox msgBox = new AdrMessageBox(nWidth, nHeight, btnFlag, enFocus, strBtnMsg);
			// flgAlula is static, so every box shown while it is true becomes Topmost until
			// MsgTop_Alula(false) is called.
			if (flgAlula == true) {
				msgBox.Topmost = true;
			}
			string strMessage = AdrCommon.GetLangMessage(strMsgID);
			// A title ID with no resource is shown as the literal text. An empty ID hides the
			// header.
			string strTitle = (string) Application.Current.Resources[strTitleID] == null ? strTitleID : (string)Application.Current.Resources[strTitleID];
			//メッセージボックスオーバーライド関数の呼び出し
			msgBox.ShowDialog(strMessage, strTitle, strCheckBoxContent, ref refbChecked);
			//自動クローズモードをオフ
			_blnAutoCloseFlag = false;
			// The result is EnNone whenever the box closes without a button click, for example by
			// the timer.
			return msgBox.getResult();
		}
#endregion

#region 設定無しの自動クローズ
#region 大
		/// <summary>
		/// 大サイズメッセージボックス表示機能(自動クローズ機能)
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <param name="strTitleID">タイトルID</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <param name="nSecond">自動的にクローズする秒数</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// 返答がnoになる
		/// AdrMessageBox.ShowLargeAutoClose("Err0001","Err0011",AdrMessageBox.EnBtnOK,3);
		/// </returns>
		public static EnResult ShowLargeAutoClose(string strMsgID, string strTitleID, EnBtnFlag btnFlag, int nSecond) {
			// The static flag and seconds must be set before the call, because the constructor
			// reads them. Show clears the flag again afterwards.
			_blnAutoCloseFlag = true;
			// nSecond is whole seconds. The double field also takes the nTime values from
			// lstMessage.
			_nAutoCloseSecond = nSecond;
			return ShowLarge(strMsgID, strTitleID, btnFlag);
		}

		/// <summary>
		/// 大サイズメッセージボックス表示機能(自動クローズ機能)
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <param name="strTitleID">タイトルID</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// 返答がnoになる
		/// AdrMessageBox.ShowLargeAutoClose("Err0001","Err0011",AdrMessageBox.EnBtnOK);
		/// </returns>
		public static EnResult ShowLargeAutoClose(string strMsgID, string strTitleID, EnBtnFlag btnFlag) {
			_blnAutoCloseFlag = true;
			_nAutoCloseSecond = DEFAULT_AUTO_CLOSE_TIME;
			return ShowLarge(strMsgID, strTitleID, btnFlag);
		}
#endregion

#region 中
		/// <summary>
		/// 中サイズメッセージボックス表示機能(自動クローズ機能)
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <param name="strTitleID">タイトル文字列</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <param name="nSecond">自動的にクローズする秒数</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// 返答がnoになる
		/// AdrMessageBox.ShowMiddleAutoClose("Err0001","Err0011",AdrMessageBox.EnBtnOK,3);
		/// </returns>
		public static EnResult ShowMiddleAutoClose(string strMsgID, string strTitleID, EnBtnFlag btnFlag, int nSecond) {
			_blnAutoCloseFlag = true;
			_nAutoCloseSecond = nSecond;
			return ShowMiddle(strMsgID, strTitleID, btnFlag);
		}

		/// <summary>
		/// 中サイズメッセージボックス表示機能(自動クローズ機能)
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <param name="strTitleID">タイトル文字列</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// 返答がnoになる
		/// AdrMessageBox.ShowMiddleAutoClose("Err0001","Err0011",AdrMessageBox.EnBtnOK);
		/// </returns>
		public static EnResult ShowMiddleAutoClose(string strMsgID, string strTitleID, EnBtnFlag btnFlag) {
			_blnAutoCloseFlag = true;
			_nAutoCloseSecond = DEFAULT_AUTO_CLOSE_TIME;
			return ShowMiddle(strMsgID, strTitleID, btnFlag);
		}
#endregion

#region 小
		/// <summary>
		/// 小サイズメッセージボックス表示機能(自動クローズ機能)
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <param name="strTitleID">タイトルID</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <param name="nSecond">自動的にクローズする秒数</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// 返答がnoになる
		/// AdrMessageBox.ShowSmallAutoClose("Err0001","Err0011",AdrMessageBox.EnBtnOK,3);
		/// </returns>
		public static EnResult ShowSmallAutoClose(string strMsgID, string strTitleID, EnBtnFlag btnFlag, int nSecond) {
			_blnAutoCloseFlag = true;
			_nAutoCloseSecond = nSecond;
			return ShowSmall(strMsgID, strTitleID, btnFlag);
		}

		/// <summary>
		/// 小サイズメッセージボックス表示機能(自動クローズ機能)
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <param name="strTitleID">タイトルID</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// 返答がnoになる
		/// AdrMessageBox.ShowSmallAutoClose("Err0001","Err0011",AdrMessageBox.EnBtnOK);
		/// </returns>
		public static EnResult ShowSmallAutoClose(string strMsgID, string strTitleID, EnBtnFlag btnFlag) {
			_blnAutoCloseFlag = true;
			_nAutoCloseSecond = DEFAULT_AUTO_CLOSE_TIME;
			return ShowSmall(strMsgID, strTitleID, btnFlag);
		}
#endregion

#region 小ワイド
		/// <summary>
		/// 小ワイドサイズメッセージボックス表示機能(自動クローズ機能)
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <param name="strTitleID">タイトルID</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <param name="nSecond">自動的にクローズする秒数</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// 返答がnoになる
		/// AdrMessageBox.ShowSmallWideAutoClose("Err0001","Err0011",AdrMessageBox.EnBtnOK,3);
		/// </returns>
		public static EnResult ShowSmallWideAutoClose(string strMsgID, string strTitleID, EnBtnFlag btnFlag, int nSecond) {
			_blnAutoCloseFlag = true;
			_nAutoCloseSecond = nSecond;
			return ShowSmallWide(strMsgID, strTitleID, btnFlag);
		}

		/// <summary>
		/// 小ワイドサイズメッセージボックス表示機能(自動クローズ機能)
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <param name="strTitleID">タイトルID</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// 返答がnoになる
		/// AdrMessageBox.ShowSmallWideAutoClose("Err0001","Err0011",AdrMessageBox.EnBtnOK);
		/// </returns>
		public static EnResult ShowSmallWideAutoClose(string strMsgID, string strTitleID, EnBtnFlag btnFlag) {
			_blnAutoCloseFlag = true;
			_nAutoCloseSecond = DEFAULT_AUTO_CLOSE_TIME;
			return ShowSmallWide(strMsgID, strTitleID, btnFlag);
		}
#endregion

#region 極小
		/// <summary>
		/// 極小サイズメッセージボックス表示機能(自動クローズ機能)
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <param name="strTitleID">タイトルID</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <param name="nSecond">自動的にクローズする秒数</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// 返答がnoになる
		/// AdrMessageBox.ShowSSmallAutoClose("Err0001","Err0011",AdrMessageBox.EnBtnOK,3);
		/// </returns>
		public static EnResult ShowSSmallAutoClose(string strMsgID, string strTitleID, EnBtnFlag btnFlag, int nSecond) {
			_blnAutoCloseFlag = true;
			_nAutoCloseSecond = nSecond;
			return ShowSSmall(strMsgID, strTitleID, btnFlag);
		}

		/// <summary>
		/// 極小サイズメッセージボックス表示機能(自動クローズ機能)
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <param name="strTitleID">タイトルID</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// 返答がnoになる
		/// AdrMessageBox.ShowSSmallAutoClose("Err0001","Err0011",AdrMessageBox.EnBtnOK);
		/// </returns>
		public static EnResult ShowSSmallAutoClose(string strMsgID, string strTitleID, EnBtnFlag btnFlag) {
			_blnAutoCloseFlag = true;
			_nAutoCloseSecond = DEFAULT_AUTO_CLOSE_TIME;
			return ShowSSmall(strMsgID, strTitleID, btnFlag);
		}
#endregion

#region 指定サイズ
		/// <summary>
		/// 指定サイズメッセージボックス表示機能(自動クローズ機能)
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <param name="strTitleID">タイトルID</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <param name="nWidth">幅</param>
		/// <param name="nHeight">高さ</param>
		/// <param name="nSecond">自動的にクローズする秒数</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// 返答がnoになる
		/// AdrMessageBox.ShowAutoClose("Err0001","Err0011",AdrMessageBox.EnBtnOK,300,200,3);
		/// </returns>
		public static EnResult ShowAutoClose(string strMsgID, string strTitleID, EnBtnFlag btnFlag, int nWidth, int nHeight, int nSecond) {
			_blnAutoCloseFlag = true;
			_nAutoCloseSecond = nSecond;
			return Show(strMsgID, strTitleID, btnFlag, nWidth, nHeight);
		}

		/// <summary>
		/// 指定サイズメッセージボックス表示機能(自動クローズ機能)
		/// </summary>
		/// <param name="strMsgID">メッセージID</param>
		/// <param name="strTitleID">タイトルID</param>
		/// <param name="btnFlag">ボタンの表示</param>
		/// <param name="nWidth">幅</param>
		/// <param name="nHeight">高さ</param>
		/// <returns>コンテンツが入ったメッセージダイアログ
		/// お約束コードは以下のようになる
		/// 返答がnoになる
		/// AdrMessageBox.ShowAutoClose("Err0001","Err0011",AdrMessageBox.EnBtnOK,300,200);
		/// </returns>
		public static EnResult ShowAutoClose(string strMsgID, string strTitleID, EnBtnFlag btnFlag, int nWidth, int nHeight) {
			_blnAutoCloseFlag = true;
			_nAutoCloseSecond = DEFAULT_AUTO_CLOSE_TIME;
			return Show(strMsgID, strTitleID, btnFlag, nWidth, nHeight);
		}
#endregion
#endregion

		/// <summary>
		/// メッセージボックスを最前面に表示するかを切り替えるメソッド
		/// 　　必ずメッセージボックス表示直後にtrueを、'表示を閉じた直後にfalseを行うように！
		/// </summary>
		/// <param name="flg">表示フラグ</param>
		public static void MsgTop_Alula(bool flg) {
			// This affects only boxes shown after the call; an open box keeps its Topmost setting.
			flgAlula = flg;
		}
	}
}
