/*
 * Edits the radius and amount of edge enhancement on an AdrImageGear while paired with an
 * EdgeSimple window. The caller sets the image, the device id and the EdgeSimple through setters
 * before showing. Window_Loaded takes the reset defaults from the device record, or from the image
 * when there is no device or no record, then syncs the sliders and only after that enables slider
 * handling. Each slider change saves undo values, reprocesses the image and asks EdgeSimple to
 * redraw.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace LanvoTor
{
	/// <summary>
	/// EdgeDetail.xaml の相互作用ロジック
	/// </summary>
	/// <remarks>
	/// エッジ強調の詳細設定（半径・強度）。EdgeSimple の「Detail」で開き、「Simple」で EdgeSimple に戻る。
	/// </remarks>
	public partial class EdgeDetail : Window
	{
		private static EdgeDetail WindowInstance = null;

		private AdrImageGear _cImageGear = null;
		private int _nDevId = 0;
		private EdgeSimple _frmEdgeSimple = null;
		private int _Radius_def = 0;
		private int _Amount_def = 0;
		/// <summary>
		/// Keeps ucSlider_ValueChanged idle during load, so that syncSlider setting the sliders
		/// does not reprocess the image.
		/// </summary>
		private bool _bLoaded = false;
		private bool _bChangeType = false;

		private EdgeDetail()
		{
			InitializeComponent();
		}//constructor()

		//既存 instance があればそれを、
		//なければ新規作成して返す！
		public static EdgeDetail CreateWindow()
		{
			if (WindowInstance == null)
				WindowInstance = new EdgeDetail();
			return WindowInstance;
		}

		public AdrImageGear cImageGear
		{
			set { _cImageGear = value; }
		}

		public int devId
		{
			set { _nDevId = value; }
		}

		public EdgeSimple frmEdgeSimple
		{
			set { _frmEdgeSimple = value; }
		}

		/// <summary>
		/// 画像の現在の半径・強度をスライダーに反映する
		/// </summary>
		public void syncSlider()
		{
			if (_cImageGear == null) return;
			ucSliderRadius.Value = _cImageGear.Radius;
			ucSliderRange.Value = _cImageGear.Amount;
		}

		//---- initialize
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
				//既定値：装置の初期値、装置がなければ開いた時の値
				if (_cImageGear != null)
				{
					_Radius_def = _cImageGear.Radius;
					_Amount_def = _cImageGear.Amount;
				}
				if (_nDevId != 0)
				{
					List<TDevice> _rgDevice = new List<TDevice>();
					TDevice _tCondition = new TDevice();
					_tCondition.nDeviceId = _nDevId;
					_rgDevice.Add(_tCondition);
					// The device defaults replace the image values only if SelectDevice succeeds
					// and returns a row.
					if (AdrDb.CheckResult(AdrDb.SelectDevice(_rgDevice, 0, 1, AdrDb.SelectOption.DEVICE_ALL)) && _rgDevice.Count > 0)
					{
						_Radius_def = _rgDevice[0].nInitRadius;
						_Amount_def = _rgDevice[0].nInitAmount;
					}
				}

				syncSlider();
				_bLoaded = true;
				btnCloseDetail.Focus();
			}
			catch (Exception ex)
			{
				AdrException.Process(ex);
			}
		}//Window_Loaded()

		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			WindowInstance = null;

			//「Simple」以外で閉じた時は、隠れている EdgeSimple も閉じる（この画面が閉じ終わってから。EdgeSimple の WindowClosed が呼び出し元に届く）
			if (!_bChangeType && _frmEdgeSimple != null)
				Dispatcher.BeginInvoke(new Action(_frmEdgeSimple.Close));
		}//Window_Closing()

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
		/// 半径・強度のスライダーが動いたら画像を再処理し、EdgeSimple の呼び出し元に再描画させる
		/// </summary>
		private void ucSlider_ValueChanged(object sender, EventArgs e)
		{
			if (!_bLoaded || _cImageGear == null) return;

			this.Cursor = Cursors.Wait;
			try
			{
				if (_cImageGear.Radius != ucSliderRadius.Value || _cImageGear.Amount != ucSliderRange.Value)
				{
					// The undo fields hold only the values from just before this one change.
					_cImageGear.Radius_undo = _cImageGear.Radius;
					_cImageGear.Amount_undo = _cImageGear.Amount;
					_cImageGear.Radius = ucSliderRadius.Value;
					_cImageGear.Amount = ucSliderRange.Value;
					_cImageGear.ImageRestructuring();

					if (_frmEdgeSimple != null) _frmEdgeSimple.RedrawingProc();
				}
			}
			catch (Exception ex)
			{
				AdrException.Process(ex);
			}
			finally
			{
				this.Cursor = Cursors.Arrow;
			}
		}//ucSlider_ValueChanged()

		private void btnReset_Click(object sender, RoutedEventArgs e)
		{
			ucSliderRadius.Value = _Radius_def;
			ucSliderRange.Value = _Amount_def;
		}//btnReset_Click()

		/// <summary>
		/// Simple に戻る
		/// </summary>
		public void ChangeType(object sender, RoutedEventArgs e)
		{
			if (_frmEdgeSimple != null)
			{
				// Only the amount is handed back to EdgeSimple.
				if (_cImageGear != null) _frmEdgeSimple.AmountValue = _cImageGear.Amount;
				_frmEdgeSimple.Show();
			}
			// Set before Close, so Window_Closing leaves the reshown EdgeSimple open.
			_bChangeType = true;
			this.Close();
		}//ChangeType()

		/// <summary>
		/// 閉じる：隠れている EdgeSimple ごと閉じる（EdgeSimple が閉じる時にこの画面も閉じる）
		/// </summary>
		public void CloseWindow(object sender, RoutedEventArgs e)
		{
			try
			{
				// When an EdgeSimple exists, this window is not closed directly here.
				if (_frmEdgeSimple != null)
					_frmEdgeSimple.Close();
				else
					this.Close();
			}
			catch (Exception ex)
			{
				AdrException.Process(ex);
			}
		}//CloseWindow()
	}
}
