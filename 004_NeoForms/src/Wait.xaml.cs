using System;
using System.Windows;
using System.Windows.Input;
using System.Threading;
using System.ComponentModel;


namespace LanvoTor {
	/// <summary>
	/// Wait.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class Wait : Window {
		public Wait() {
			InitializeComponent();

			// The window takes its size from grdMain's Height and Width, so the grid's fixed size
			// in the XAML sets the window size.
			this.Height = grdMain.Height;
			this.Width = grdMain.Width;
		}

		/// <summary>
		/// 새 윈도우를 생성
		/// </summary>
		/// <returns></returns>
		public static Wait CreateWindow() {
			if (WindowInstance == null) {
				WindowInstance = new Wait();
				return WindowInstance;
			} 
			return WindowInstance;

		}

		/// <summary>
		/// 대기 문구 설정 프로퍼티
		/// </summary>
		public string Message {
			set { txbMes.Text = value; }
		}

		//윈도우 마우스 왼쪽버튼 처리 핸들러
		private void Window_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			try {
				this.DragMove();  //드래그 이동 처리
			} catch (Exception ex) {
				AdrException.Process(ex);
			}
		}

		//윈도우 닫힐때
		private void Window_Closing(object sender, CancelEventArgs e) {
			try {
				// Clearing the instance lets CreateWindow build a new window the next time it is
				// called.
				WindowInstance = null;
			} catch (Exception ex) {
				AdrException.Process(ex);
			}
		}

		static Wait WindowInstance = null;
		/// <summary>
		/// 로딩 창 다이얼로그 띄우기
		/// </summary>
		/// <param name="strMessage"></param>
		public static void ShowWaitForm(string strMessage) {
			_blnShow = false;
			Thread Thr = new Thread(new ParameterizedThreadStart(WaitMessage));
			Thr.SetApartmentState(ApartmentState.STA);
			// The current _closeGen is passed in. CloseWaitForm increments it, which ends this
			// thread's loop even if a later ShowWaitForm has already reset _blnShow to false.
			Thr.Start(new object[] { strMessage, _closeGen });
		}

		public static void ShowWaitForm(string strMessage, int time) {
			// _sleeptime is static, so this value also applies to later calls of the one-argument
			// overload.
			_sleeptime = time;
			_blnShow = false;
			Thread Thr = new Thread(new ParameterizedThreadStart(WaitMessage));
			Thr.SetApartmentState(ApartmentState.STA);
			Thr.Start(new object[] { strMessage, _closeGen });
		}

		static int _sleeptime = 5000;

		/// <summary>
		/// 로딩 이미지 창 닫기
		/// </summary>
		public static void CloseWaitForm() {
			_closeGen++;
			_blnShow = true;
		}
		private static bool _blnShow = false;
		private static volatile int _closeGen = 0;

		/// <summary>
		/// 로딩 이미지 다이얼로그 띄우는 함수
		/// </summary>
		/// <param name="objMessage"></param>
		private static void WaitMessage(object objMessage) {
			Wait Wait = new Wait();
			object[] args = (object[])objMessage;
			int closeGen = (int)args[1];
			Wait.Message = AdrCommon.GetLangMessage((string)args[0]);
			Wait.Show();

			// Starting at _sleeptime means the window is re-shown and activated on the second
			// pass, then again every _sleeptime + 1 passes. Each pass sleeps at least 1 ms, so
			// 5000 means roughly every 5 s or longer.
			int sleeptime = _sleeptime;

			while (_blnShow == false && closeGen == _closeGen) {
				if (AdrMessageBox.IsShow == false) {
					if (sleeptime > _sleeptime) {
						Wait.Visibility = Visibility.Visible;
						Wait.Activate();
						sleeptime = 0;
					}
				} else {
					// While a message box is up, this window stays collapsed until the next
					// re-activation point.
					Wait.Visibility = Visibility.Collapsed;
				}

				sleeptime++;
				Thread.Sleep(1);
				// This thread runs no dispatcher loop of its own, so DoEvents pumps its window
				// messages.
				System.Windows.Forms.Application.DoEvents();
			}
			Wait.Close();
		}

		//Alt 키 입력 방지
		private void Window_KeyDown(object sender, KeyEventArgs e) {
			try {
				// Any key pressed with Alt is marked handled, so Alt shortcuts do not reach the
				// window.
				if ((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) != 0) {
					e.Handled = true;
				}
			} catch (Exception ex) {
				AdrException.Process(ex);
			}
		}
	}
}
