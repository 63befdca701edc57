/*
 * A single shared WPF window adjusts the Amount of an AdrImageGear through one slider, where each
 * slider step stands for 50 units of Amount. The caller gets the instance from CreateWindow and
 * sets cImageGear, devId and frmParent before showing it. WindowLoaded reads per-device defaults
 * from AdrDb and then matches the slider to the image. Each slider change saves undo values,
 * re-renders the image and raises WindowReDrawing. ChangeType hides this window in favour of
 * EdgeDetail, which shares the same image object. Closing clears the static instance, closes the
 * detail window and raises WindowClosed.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace LanvoTor
{
	/// <summary>
	/// EdgeSimple.xaml の相互作用ロジック
	/// </summary>
	public partial class EdgeSimple : Window
	{
		/// <summary>
		/// Radius used when the slider moves while the image Radius is 0, except during a reset.
		/// </summary>
		private const int RADIUS_DEF = 4;
		/// <summary>
		/// Slider value n maps to Amount n*50, so slider 3 gives Amount 150; the reverse uses
		/// integer division, so Amount 175 shows as 3.
		/// </summary>
		private const int RANGE_STEP = 50;

		/// <summary>
		/// Cleared in Window_Closing, so the next CreateWindow call builds a fresh window.
		/// </summary>
		private static EdgeSimple WindowInstance = null;

		private AdrImageGear _cImageGear = null;
		private int _nDevId = 0;
		private EdgeDetail frmEdgeDetail;
		private int _Radius_def = 0;
		private int _Amount_def = 0;
		/// <summary>
		/// True only inside SetDefaultData; it forces ucSliderSimple_ValueChanged to reprocess even
		/// if Amount is unchanged, and it keeps a Radius of 0 as is.
		/// </summary>
		private bool _bForReset = false;

		public event EventHandler WindowClosed;
		public event EventHandler WindowReDrawing;

		public System.Windows.Forms.Form frmParent = null;

		private EdgeSimple()
		{
			InitializeComponent();
		}//constructor()

		//既存 instance があればそれを、
		//なければ新規作成して返す！
		public static EdgeSimple CreateWindow()
		{
			// Later calls get the same window back, even while it is hidden in favour of
			// EdgeDetail.
			if (WindowInstance == null)
			{
				WindowInstance = new EdgeSimple();
				return WindowInstance;
			}
			else return WindowInstance;
		}

		public void RedrawingProc()
		{
			if (WindowReDrawing != null) WindowReDrawing(this, EventArgs.Empty);
		}

		public void syncSlider()
		{
			// Hidden means ChangeType has handed control to EdgeDetail, so that window's slider is
			// synced instead.
			if (Visibility == System.Windows.Visibility.Hidden)
				frmEdgeDetail.syncSlider();
			else
				ucSliderSimple.Value = (_cImageGear.Amount == 0) ? 0 : _cImageGear.Amount / RANGE_STEP;
		}

		public AdrImageGear cImageGear
		{
			set { _cImageGear = value; }
		}

		public int devId 
		{ 
			set { _nDevId = value; }
		}

		public int AmountValue
		{
			// Write-only; the value is divided by RANGE_STEP, so any remainder below 50 is
			// dropped.
			set { ucSliderSimple.Value = value / RANGE_STEP; }
		}

		public int DefaultRadiusValue
		{
			set { _Radius_def = value; }
		}

		public int DefaultAmountValue
		{
			set {_Amount_def = value; }
		}

		//---- initialize
		public void WindowLoaded(object sender, RoutedEventArgs e)
		{
			this.Cursor = Cursors.Wait;
			try
			{
					MultiDisplay.PositionWindowBottomRight_For2DSub(frmParent, this);

					//i.e. in case UNREAL left click
					if (_nDevId != 0)
					{
						// With a device id, the DB's nInitRadius and nInitAmount replace any
						// defaults set through DefaultRadiusValue and DefaultAmountValue.
						AdrDb.Result _result;
						TDevice _tCondition;
						_tCondition = new TDevice();
						List<TDevice> _rgDevice = new List<TDevice>();

						_tCondition.nDeviceId = _nDevId;
						_rgDevice.Add(_tCondition);

						_result = AdrDb.SelectDevice(_rgDevice, 0, 1, AdrDb.SelectOption.DEVICE_ALL);
						// If the lookup fails, the window closes before the slider is touched.
						if (AdrDb.CheckResult(_result) && _rgDevice.Count > 0)
						{
							_Radius_def = _rgDevice[0].nInitRadius;
							_Amount_def = _rgDevice[0].nInitAmount;
						}
						else
						{
							//something wrong
							this.Close();
							return;
						}
					}

					// An image that already has an Amount wins over the device defaults.
					if (_cImageGear != null)
						ucSliderSimple.Value = (_cImageGear.Amount == 0) ? 0 : _cImageGear.Amount / RANGE_STEP;
					else
						SetDefaultData();

				btnCloseSimple.Focus();
			}
			catch (Exception ex)
			{
				AdrException.Process(ex);
			}
			finally
			{
				this.Cursor = Cursors.Arrow;
			}
		}//WindowLoaded()

		public void pthMainPanelHeader_MouseLeftButtonDown(object sender, RoutedEventArgs e)
		{
			try
			{
				this.DragMove();
			}
			catch (Exception ex)
			{
				AdrException.Process(ex);
			}
		}//pthMainPanelHeader_MouseLeftButtonDown()

		/// <summary>
		/// Window_Closing
		/// </summary>
		/// <remarks>
		/// Windowを消す瞬間：ユーザ明示ではなく、ロジック的に閉じた場合等
		/// [x]ボタンで WindowClosed イベントの領域を抜けてから実行される 
		/// </remarks>
		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			WindowInstance = null;
		}//Window_Closing()

		private void Window_Closed(object sender, EventArgs e)
		{
			if (frmEdgeDetail != null) frmEdgeDetail.Close();

			if (WindowClosed != null) WindowClosed(sender, e);
		}

		private void ucSliderSimple_ValueChanged(object sender, EventArgs e)
		{
			// Without an image object there is nothing to render, so slider moves are ignored.
			if (_cImageGear == null) return;

			this.Cursor = Cursors.Wait;
			try
			{
				// Skips the work when the slider already matches the Amount, e.g. slider 3 with
				// Amount 150. Amount 175 differs from 3*50, so it is processed.
				if (_bForReset || _cImageGear.Amount != ucSliderSimple.Value * RANGE_STEP)
				{
					// Undo values are saved before Radius and Amount change, so reprocessing
					// starts from the state before this step.
					_cImageGear.Radius_undo = _cImageGear.Radius;
					_cImageGear.Amount_undo = _cImageGear.Amount;
					//Undo取っておかないと、最初のシャープネスつきで処理して、
					//Radiusで再処理する時にまた余計なシャープネスが追加されちゃう
					//場合によって、Radiusが(0)で呼ばれた時は、は4で処理する
					if (!_bForReset && _cImageGear.Radius == 0)
						_cImageGear.Radius = RADIUS_DEF;
					_cImageGear.Amount = ucSliderSimple.Value * RANGE_STEP;
					// Re-renders the image with the new Amount before listeners are told to
					// redraw.
					_cImageGear.ImageRestructuring();

					if (WindowReDrawing != null) WindowReDrawing(this, e);
				}//if (_cImageGear.Amount != ucSliderSimple.Value * RANGE_STEP)
			}
			catch (Exception ex)
			{
				AdrException.Process(ex);
			}
			finally
			{
				this.Cursor = Cursors.Arrow;
			}
		}//ucSliderSimple_ValueChanged

		/// <summary>
		/// btnDefault_Click
		/// </summary>
		/// <remarks>
		/// Simple mode 時の Default ボタン。
		/// 強度スライダーによる変更のみ反映。
		/// Normal mode でのぼかし・シャープネスは影響しない。
		/// </remarks>
		private void btnDefault_Click(object sender, RoutedEventArgs e)
		{
			//_nDevId = 0：からの時は、この機能自体が利用不可
			if (_nDevId == 0) return;

			// The stored defaults are taken from the image's current Radius and the slider-derived
			// Amount, not from _Radius_def and _Amount_def.
			this.Cursor = Cursors.Wait;

			try
			{
				AdrDb.Result _result;
				int _nDb;
				TDevice _tCondition;
				_tCondition = new TDevice();
				List<TDevice> _rgDevice = new List<TDevice>();

				_tCondition.nDeviceId = _nDevId;
				_rgDevice.Add(_tCondition);

				//device
				_result = AdrDb.SelectDevice(_rgDevice, 0, 1, AdrDb.SelectOption.DEVICE_ALL);
				// This return comes before BeginTrans, so there is nothing to roll back.
				if (!AdrDb.CheckResult(_result) || _rgDevice.Count <= 0) return;
				_tCondition = _rgDevice[0];
				_tCondition.nInitRadius = _cImageGear.Radius;
				_tCondition.nInitAmount = (ucSliderSimple.Value * RANGE_STEP);

				//db update
				AdrDb.BeginTrans();

				_rgDevice.Clear();
				_rgDevice.Add(_tCondition);
				_result = AdrDb.UpdateDevice(_rgDevice, out _nDb);
				// If it returns here, the transaction is still open, and the finally block rolls
				// it back.
				if (!AdrDb.CheckResult(_result) || _rgDevice.Count <= 0) return;

				AdrDb.Commit();

				//変更アラート
				AdrMessageBox.ShowSmallAutoClose("{1303}", "", AdrMessageBox.EnBtnFlag.MSGBTN_OK);

				//default値を更新しておかないと、
				//「default」ボタンを押して再表示すると default値になっていない
				_Radius_def = _tCondition.nInitRadius;
				_Amount_def = _tCondition.nInitAmount;
			}
			catch (Exception ex)
			{
				AdrException.Process(ex);
			}

			finally
			{
				// After Commit nothing should be pending. Any exception or early return after
				// BeginTrans ends in a rollback here.
				if (AdrDb.IsBeginTrans == true)
					AdrDb.Rollback();

				this.Cursor = Cursors.Arrow;
			}

		}//btnDefault_Click

		public void ChangeType(object sender, RoutedEventArgs e)
		{
			// EdgeDetail is given the same image, device id and owner, and a back-reference so it
			// can return to this window.
			frmEdgeDetail = EdgeDetail.CreateWindow();
			MultiDisplay.PositionWindowBottomRight_For2DSub(frmParent, frmEdgeDetail);

			frmEdgeDetail.Owner = this.Owner;
			frmEdgeDetail.cImageGear = this._cImageGear;
			frmEdgeDetail.devId = this._nDevId;
			frmEdgeDetail.frmEdgeSimple = this;
			frmEdgeDetail.Show();

			// The window is hidden, not closed, so the static instance and _nDevId survive for the
			// switch back.
			this.Hide();
		}//ChangeType()

		private void btnReset_Click(object sender, RoutedEventArgs e)
		{
			this.Cursor = Cursors.Wait;
			try
			{
				SetDefaultData();
			}
			catch (Exception ex)
			{
				AdrException.Process(ex);
			}
			finally
			{
				this.Cursor = Cursors.Arrow;
			}
		}//btnReset_Click()

		public void CloseWindow(object sender, RoutedEventArgs e)
		{
			this.Cursor = Cursors.Wait;
			try
			{
				this.Close();
			}
			catch (Exception ex)
			{
				AdrException.Process(ex);
			}
			finally
			{
				this.Cursor = Cursors.Arrow;
			}
		}//CloseWindow

		private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			try
			{
				// Marks every Alt-modified key as handled in this window.
				if ((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) != 0)
					e.Handled = true;
			}
			catch (Exception ex)
			{
				AdrException.Process(ex);
			}
		}//Window_KeyDown()

		private void SetDefaultData()
		{
			// SetDefaultData needs a non-null _cImageGear, because it writes Radius before the
			// slider.
			_bForReset = true;  //処理スキップ解除のため
			_cImageGear.Radius = _Radius_def;
			ucSliderSimple.Value = (_Amount_def == 0) ? 0 : _Amount_def / RANGE_STEP;
			//上記の値が 0 だった時に、本来 ValueChanged イベントは呼ばれないのでここで。
			this.ucSliderSimple_ValueChanged(ucSliderSimple, null);
			_bForReset = false;
		}//SetDefaultData()
	}
}
