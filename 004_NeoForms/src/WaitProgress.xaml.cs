using System;
using System.Windows;
using System.Windows.Input;
using System.Threading;
using System.ComponentModel;

namespace LanvoTor {
	/// <summary>
	/// WaitProgress.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class WaitProgress : Window {
		public WaitProgress() {
			InitializeComponent();

			this.Height = grdMain.Height;
			this.Width = grdMain.Width;
		}

		/// <summary>
		/// 새 윈도우를 생성
		/// </summary>
		/// <returns></returns>
		public static WaitProgress CreateWindow() {
			if (WindowInstance == null) {
				WindowInstance = new WaitProgress();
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
				WindowInstance = null;
			} catch (Exception ex) {
				AdrException.Process(ex);
			}
		}

		static WaitProgress WindowInstance = null;
		/// <summary>
		/// 로딩 창 다이얼로그 띄우기
		/// </summary>
		/// <param name="strMessage"></param>
		public static void ShowWaitForm(string strMessage) {
			// This must run before _blnShow is reset below. Otherwise a previous loop that was
			// asked to close would see false again and keep running.
			WaitPreviousClose();
			_blnShow = false;
			_strProgMsg = "";
			Thread Thr = new Thread(new ParameterizedThreadStart(WaitMessage));
			Thr.SetApartmentState(ApartmentState.STA);
			// The thread is kept so the next ShowWaitForm can wait for it to finish.
			_thrWait = Thr;
			Thr.Start(strMessage);
		}

		public static void ShowWaitForm(string strMessage, int time) {
			WaitPreviousClose();
			_sleeptime = time;
			_blnShow = false;
			_strProgMsg = "";
			Thread Thr = new Thread(new ParameterizedThreadStart(WaitMessage));
			Thr.SetApartmentState(ApartmentState.STA);
			_thrWait = Thr;
			Thr.Start(strMessage);
		}

		//닫기 요청된 이전 로딩 창 스레드가 끝날 때까지 대기
		private static void WaitPreviousClose() {
			// The previous thread is joined only when a close was requested. If no close was
			// requested, it is not waited for.
			Thread prev = _thrWait;
			if (_blnShow && prev != null && prev.IsAlive) {
				prev.Join();
			}
		}

		private static Thread _thrWait = null;

		static int _sleeptime = 5000;

		/// <summary>
		/// 로딩 이미지 창 닫기
		/// </summary>
		public static void CloseWaitForm() {
			_blnShow = true;
		}
		//작업 진행을 표시할 메시지 설정
		private static volatile bool _blnShow = false;
		private static string _strProgMsg = "";

		/// <summary>
		/// 로딩 이미지 다이얼로그 띄우는 함수
		/// </summary>
		/// <param name="objMessage"></param>
		private static void WaitMessage(object objMessage) {
			WaitProgress Wait = new WaitProgress();
			Wait.Message = AdrCommon.GetLangMessage((string)objMessage);
			Wait.Show();

			// As in Wait, the first re-activation happens on the second pass, then every
			// _sleeptime + 1 passes of at least 1 ms each.
			int sleeptime = _sleeptime;

			while (_blnShow == false) {
				if (AdrMessageBox.IsShow == false) {
					if (sleeptime > _sleeptime) {
						Wait.Visibility = Visibility.Visible;
						Wait.Activate();
						sleeptime = 0;
					}
				} else {
					Wait.Visibility = Visibility.Collapsed;
				}

				// The progress text is copied on every pass, so a ProgressMessage set from another
				// thread appears within one pass.
				Wait.lblProgress.Content = _strProgMsg;
				sleeptime++;
				Thread.Sleep(1);
				System.Windows.Forms.Application.DoEvents();
			}
			Wait.Close();
		}

		//Alt 키 입력 방지
		private void Window_KeyDown(object sender, KeyEventArgs e) {
			try {
				if ((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) != 0) {
					e.Handled = true;
				}
			} catch (Exception ex) {
				AdrException.Process(ex);
			}
		}

		/// <summary>
		/// Each ShowWaitForm clears this text, so set it after showing the window.
		/// </summary>
		public static string ProgressMessage { set { _strProgMsg = value; } }
	}
}
