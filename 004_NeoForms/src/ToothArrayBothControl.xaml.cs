/*
 * A WPF user control that presents adult, child and auxiliary dental positions as check boxes and
 * exposes their checked, enabled and visible state to callers as AdrDb.EnDentalPos values. The
 * constructor fills ToothArray so that each box sits at the index equal to its position value, and
 * every property and method here reaches a box through that index. Checks can come from clicks,
 * from the list setters or from a mouse-drag rectangle, and changes are passed to parents through
 * the Checked and Unchecked events. A single-select mode, driven by MultiFlg and LastChk, keeps at
 * most the last clicked box checked.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LanvoTor
{
	/// <summary>
	/// ToothArrayBothControl.xaml の相互作用ロジック
	/// </summary>
	public partial class ToothArrayBothControl : System.Windows.Controls.UserControl
	{
		/// <summary>
		/// These visibility pass-throughs matter beyond display: the list getters and the drag
		/// selection skip any box that is not Visible, so hiding a box also removes it from what
		/// the control reports and what a drag can check.
		/// </summary>
		public System.Windows.Visibility VisibleChkUpperToothBWR
		{
			get
			{
				return chkUpperToothBWR.Visibility;
			}
			set
			{
				this.chkUpperToothBWR.Visibility = value;
			}

		}
		public System.Windows.Visibility VisibleChkUpperToothBWL
		{
			get
			{
				return chkUpperToothBWL.Visibility;
			}
			set
			{
				this.chkUpperToothBWL.Visibility = value;
			}

		}
		public System.Windows.Visibility VisibleChkLowerToothOCCL
		{
			get
			{
				return chkLowerToothOCCL.Visibility;
			}
			set
			{
				this.chkLowerToothOCCL.Visibility = value;
			}

		}
		public System.Windows.Visibility VisibleChkLowerToothETC
		{
			get
			{
				return chkLowerToothETC.Visibility;
			}
			set
			{
				this.chkLowerToothETC.Visibility = value;
			}

		}
		public System.Windows.Visibility VisibleToothArrayAdult
		{
			get
			{
				return this.Adult.Visibility;
			}
			set
			{
				this.Adult.Visibility = value;
			}
		}

		public System.Windows.Visibility VisibleToothArrayChild
		{
			get
			{
				return this.Child.Visibility;
			}
			set
			{
				this.Child.Visibility = value;
			}
		}

		/// <summary>
		/// 複数選択可能かどうか
		/// </summary>
		public bool MultiCheck
		{
			get
			{
				return this.MultiFlg;
			}
			set
			{
				if (value == false)
				{
					// Turning single-select on clears every box except the last one checked. If no
					// box has been checked yet, LastChk is null and nothing matches it, so all
					// boxes are cleared; each one that was checked raises Unchecked.
					CheckBox LastChk = this.LastChk;
					for (int intLoop = 1; intLoop <= TOOTH_COUNT; intLoop++)
					{
						if (ToothArray[intLoop] != LastChk)
						{
							ToothArray[intLoop].IsChecked = false;
						}
					}
				}
				this.MultiFlg = value;
			}
		}

		public AdrDb.EnDentalPos EnLastCheckedTooth
		{
			get
			{
				// IndexOf works because a box's array index equals its position value. Before any
				// box has been checked, LastChk is null, IndexOf returns -1, and that -1 is cast
				// to the enum.
				return (AdrDb.EnDentalPos)Array.IndexOf(this.ToothArray, this.LastChk);
			}
		}

		/// <summary>
		/// 現在チェックされている部位を <see cref="List<AdrDb.EnDentalPos>"/> 型インスタンスで取得する。
		/// </summary>
		public List<AdrDb.EnDentalPos> EnCheckToothList
		{
			get
			{
				// Results come back in ascending index order, not in the order the boxes were
				// checked. Hidden boxes are left out even when they are checked.
				List<AdrDb.EnDentalPos> rtn = new List<AdrDb.EnDentalPos>();

				for (int intLoop = 1; intLoop <= TOOTH_COUNT; intLoop++)
				{
					//可視であるか
					if (ToothArray[intLoop].Visibility == Visibility.Visible)
					{
						//チェックされているか
						if (ToothArray[intLoop].IsChecked == true)
						{
							rtn.Add((AdrDb.EnDentalPos)intLoop);
						}
					}
				}
				return rtn;
			}
			set
			{
				//全部 false
				for (int intLoop = 1; intLoop <= TOOTH_COUNT; intLoop++)
				{
					ToothArray[intLoop].IsChecked = false;
				}

				//true が格納されていたら, true に変える
				if (value != null)
				{
					foreach (AdrDb.EnDentalPos tooth in value)
					{
						if ((int)tooth >= (int)__MINI_TOOTH_NO && (int)__MAX_TOOTH_NO >= (int)tooth)
						{
							ToothArray[(int)tooth].IsChecked = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// 現在使用可能ある部位を <see cref="List<AdrDb.EnDentalPos>"/> 型インスタンスで取得する。
		/// </summary>
		public List<AdrDb.EnDentalPos> EnEnableToothList
		{
			get
			{
				List<AdrDb.EnDentalPos> rtn = new List<AdrDb.EnDentalPos>();

				for (int intLoop = 1; intLoop <= TOOTH_COUNT; intLoop++)
				{
					//可視であるか
					if (ToothArray[intLoop].Visibility == Visibility.Visible)
					{
						//Disable ではないか
						if (ToothArray[intLoop].IsEnabled == true)
						{
							rtn.Add((AdrDb.EnDentalPos)intLoop);
						}
					}
				}
				return rtn;
			}
			set
			{
				//全部 Enable=false
				for (int intLoop = 1; intLoop <= TOOTH_COUNT; intLoop++)
				{
					ToothArray[intLoop].IsEnabled = false;
					ToothArray[intLoop].Opacity = 0.5;
				}

				//true が格納されていたら, Enable=true に変える
				if (value != null)
				{
					foreach (AdrDb.EnDentalPos tooth in value)
					{
						if ((int)tooth >= (int)__MINI_TOOTH_NO && (int)__MAX_TOOTH_NO >= (int)tooth)
						{
							ToothArray[(int)tooth].IsEnabled = true;
							ToothArray[(int)tooth].Opacity = 1;
						}
					}
				}
			}
		}

		/// <summary>
		/// The array below is one longer than this count because index 0 holds a placeholder box,
		/// which lets positions index the array directly. Loops over real positions run from 1 to
		/// TOOTH_COUNT.
		/// </summary>
		private const int TOOTH_COUNT = 56;		//想定している歯の本数
		private const AdrDb.EnDentalPos __MINI_TOOTH_NO = AdrDb.EnDentalPos.UPPER_RIGHT_1;
		private const AdrDb.EnDentalPos __MAX_TOOTH_NO = AdrDb.EnDentalPos.LOWER_LEFT_E;

		private System.Windows.Controls.CheckBox[] ToothArray = new System.Windows.Controls.CheckBox[TOOTH_COUNT + 1];			//チェックボックスを格納しておく配列(添字が歯の部位と一致している)

		/// <summary>
		/// Only chk_Checked sets this, and nothing clears it on uncheck, so it can point to a box
		/// that is no longer checked.
		/// </summary>
		private CheckBox LastChk = null ;	//Click毎にチェックし、最後にクリックしたチェックボックスを保持する。
		private bool MultiFlg = true ;		//複数可能かどうかのフラグ


		#region チェック系処理
		public ToothArrayBothControl()
		{
			this.InitializeComponent();
			// The placeholder at index 0 is never placed in the layout. It exists so that the
			// foreach loops below and in the reset methods can treat every slot as a non-null box.
			this.ToothArray[0] = new CheckBox();
			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_RIGHT_1] = this.chkUpperRight1;
			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_RIGHT_2] = this.chkUpperRight2;
			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_RIGHT_3] = this.chkUpperRight3;
			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_RIGHT_4] = this.chkUpperRight4;
			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_RIGHT_5] = this.chkUpperRight5;
			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_RIGHT_6] = this.chkUpperRight6;
			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_RIGHT_7] = this.chkUpperRight7;
			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_RIGHT_8] = this.chkUpperRight8;

			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_LEFT_1] = this.chkUpperLeft1;
			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_LEFT_2] = this.chkUpperLeft2;
			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_LEFT_3] = this.chkUpperLeft3;
			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_LEFT_4] = this.chkUpperLeft4;
			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_LEFT_5] = this.chkUpperLeft5;
			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_LEFT_6] = this.chkUpperLeft6;
			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_LEFT_7] = this.chkUpperLeft7;
			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_LEFT_8] = this.chkUpperLeft8;

			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_RIGHT_1] = this.chkLowerRight1;
			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_RIGHT_2] = this.chkLowerRight2;
			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_RIGHT_3] = this.chkLowerRight3;
			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_RIGHT_4] = this.chkLowerRight4;
			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_RIGHT_5] = this.chkLowerRight5;
			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_RIGHT_6] = this.chkLowerRight6;
			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_RIGHT_7] = this.chkLowerRight7;
			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_RIGHT_8] = this.chkLowerRight8;

			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_LEFT_1] = this.chkLowerLeft1;
			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_LEFT_2] = this.chkLowerLeft2;
			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_LEFT_3] = this.chkLowerLeft3;
			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_LEFT_4] = this.chkLowerLeft4;
			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_LEFT_5] = this.chkLowerLeft5;
			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_LEFT_6] = this.chkLowerLeft6;
			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_LEFT_7] = this.chkLowerLeft7;
			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_LEFT_8] = this.chkLowerLeft8;

			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_TOOTH_BW_L] = this.chkUpperToothBWL;
			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_TOOTH_BW_R] = this.chkUpperToothBWR;
			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_TOOTH_OCCL] = this.chkLowerToothOCCL;
			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_TOOTH_ETC] = this.chkLowerToothETC;

			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_RIGHT_A] = this.chkUpperRightA;
			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_RIGHT_B] = this.chkUpperRightB;
			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_RIGHT_C] = this.chkUpperRightC;
			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_RIGHT_D] = this.chkUpperRightD;
			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_RIGHT_E] = this.chkUpperRightE;

			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_LEFT_A] = this.chkUpperLeftA;
			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_LEFT_B] = this.chkUpperLeftB;
			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_LEFT_C] = this.chkUpperLeftC;
			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_LEFT_D] = this.chkUpperLeftD;
			this.ToothArray[(int)AdrDb.EnDentalPos.UPPER_LEFT_E] = this.chkUpperLeftE;

			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_RIGHT_A] = this.chkLowerRightA;
			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_RIGHT_B] = this.chkLowerRightB;
			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_RIGHT_C] = this.chkLowerRightC;
			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_RIGHT_D] = this.chkLowerRightD;
			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_RIGHT_E] = this.chkLowerRightE;

			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_LEFT_A] = this.chkLowerLeftA;
			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_LEFT_B] = this.chkLowerLeftB;
			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_LEFT_C] = this.chkLowerLeftC;
			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_LEFT_D] = this.chkLowerLeftD;
			this.ToothArray[(int)AdrDb.EnDentalPos.LOWER_LEFT_E] = this.chkLowerLeftE;

			//各チェックボックスのイベント登録
			foreach (CheckBox chk in this.ToothArray)
			{
				//チェック解除時の処理の設定
				chk.Unchecked += new System.Windows.RoutedEventHandler(chk_Unchecked);
			}
		}

		// チェックイベント(アタッチ用)の定義
		public event EventHandler Checked;
		

		// 各チェックボックスチェック時に呼び出されるイベント
		private void chk_Checked(System.Object sender, System.Windows.RoutedEventArgs e)
		{
			// The sender passed on to Checked is the position value (the box's array index), not
			// the CheckBox, so handlers must cast sender to AdrDb.EnDentalPos.
			CheckBox chk = (System.Windows.Controls.CheckBox)sender;
			this.LastChk = chk;

			//親のイベントをコール
			if (this.Checked != null)
			{
				// The parent event fires before the other boxes are cleared in single-select mode,
				// so handlers can still see the previous selection checked at this point.
				this.Checked((AdrDb.EnDentalPos)Array.IndexOf(this.ToothArray, sender), e);
			}

			if (this.MultiFlg == true)
			{
				return;
			}

			//全選択が出来ない場合は 排他的処理を実施
			for (int intLoop = 1; intLoop <= TOOTH_COUNT; intLoop++)
			{
				if (ToothArray[intLoop] != chk)
				{
					ToothArray[intLoop].IsChecked = false;
				}
			}
		}

		// チェック解除イベント(アタッチ用)の定義
		public event EventHandler Unchecked;

		// 各チェックボックスチェック解除時に呼び出されるイベント
		private void chk_Unchecked(System.Object sender, System.Windows.RoutedEventArgs e)
		{
			//親のイベントをコール
			if (this.Unchecked != null)
			{
				// As with Checked, sender carries the position value found by IndexOf rather than
				// the CheckBox itself.
				this.Unchecked((AdrDb.EnDentalPos)Array.IndexOf(this.ToothArray, sender), e);
			}
		}

		/// <summary>
		/// 指定した部位のチェック状態を変更する。
		/// </summary>
		public void SetIsChecked(AdrDb.EnDentalPos enTooth, bool blnMode)
		{
			// An out-of-range position is ignored and changes nothing.
			if ((int)enTooth >= (int)__MINI_TOOTH_NO && (int)__MAX_TOOTH_NO >= (int)enTooth)
			{
				ToothArray[(int)enTooth].IsChecked = blnMode;
			}
		}

		/// <summary>
		/// 指定した部位のチェック状態を取得する。
		/// </summary>
		public bool GetIsChecked(AdrDb.EnDentalPos enTooth)
		{
			if ((int)enTooth >= (int)__MINI_TOOTH_NO && (int)__MAX_TOOTH_NO >= (int)enTooth)
			{
				// An out-of-range position returns false, so it reads the same as an unchecked
				// box.
				return this.ToothArray[(int)enTooth].IsChecked.Value;
			}
			return false;
		}

		/// <summary>
		/// 指定した部位の文字色をオレンジにする。
		/// </summary>
		public void SetOrangeForeground(AdrDb.EnDentalPos enTooth)
		{
			if ((int)enTooth >= (int)__MINI_TOOTH_NO && (int)__MAX_TOOTH_NO >= (int)enTooth)
			{
				// Only Tag is set here, and this class never assigns a Foreground. The visible
				// colour depends on whatever reads the box's Tag.
				ToothArray[(int)enTooth].Tag = "Orange";
			}
		}

		/// <summary>
		/// 指定した部位の文字色をグレーにする。
		/// </summary>
		public void SetGrayForeground(AdrDb.EnDentalPos enTooth)
		{
			if ((int)enTooth >= (int)__MINI_TOOTH_NO && (int)__MAX_TOOTH_NO >= (int)enTooth)
			{
				ToothArray[(int)enTooth].Tag = null;
			}
		}

		/// <summary>
		///全部位の文字色をグレーにする。
		/// </summary>
		public void ResetForeground()
		{
			foreach (CheckBox chkTmp in ToothArray)
			{
				chkTmp.Tag = null;
			}
		}

		/// <summary>
		///全部位のチェックを外す。
		/// </summary>
		public void ResetAllClear()
		{
			// This also clears the index 0 placeholder. Every real box that was checked raises
			// Unchecked as it is cleared.
			foreach (CheckBox chkTmp in this.ToothArray)
			{
				chkTmp.Tag = null;
				chkTmp.IsChecked = false;
			}
		}


		/// <summary>
		/// 全ての部位を Enable にする
		/// </summary>
		public void EnableAll()
		{
			// Opacity is set to 1 whatever the control's own IsEnabled is, so this can undo the
			// 0.5 that UserControl_IsEnabledChanged applied while the control is disabled.
			foreach (CheckBox chkTmp in this.ToothArray)
			{
				chkTmp.IsEnabled = true;
				chkTmp.Opacity = 1;
			}
		}
		#endregion

		#region DragDrop
		private System.Windows.Point _p0 = new System.Windows.Point();
		private System.Windows.Point _p1 = new System.Windows.Point();
		private System.Windows.Point _p2 = new System.Windows.Point();

		private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// _p1 stays as the drag anchor and _p2 follows the pointer. The flag marks that a drag
			// began inside the control.
			_p0 = _p1 = _p2 = e.GetPosition(this);
			_MouseDownFlg = true;
		}

		private bool _MouseDownFlg = false;

		private void Grid_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
		{
			if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
			{
				System.Windows.Point pt1 = new System.Windows.Point();
				System.Windows.Point pt2 = new System.Windows.Point();

				_p2 = e.GetPosition(this);

				// If the button was already down when the pointer came in, no MouseDown was seen
				// here, so the anchor is taken from the first move instead.
				if (!_MouseDownFlg)
				{
					_p1 = e.GetPosition(this);
					_MouseDownFlg = true;
				}

				// The two corners are put in order so the width and height are never negative. For
				// example, _p1=(100,50) and _p2=(40,80) give pt1=(40,50) and pt2=(100,80), a frame
				// 60 wide and 30 high.
				pt1 = new System.Windows.Point((_p1.X > _p2.X ? _p2.X : _p1.X), (_p1.Y > _p2.Y ? _p2.Y : _p1.Y));
				pt2 = new System.Windows.Point((_p1.X > _p2.X ? _p1.X : _p2.X), (_p1.Y > _p2.Y ? _p1.Y : _p2.Y));

				System.Windows.Thickness waku = new System.Windows.Thickness(pt1.X, pt1.Y, 0, 0);

				this.DragDropWaku.Opacity = 1d;
				this.DragDropWaku.Visibility = System.Windows.Visibility.Visible;
				this.DragDropWaku.Margin = waku;
				this.DragDropWaku.Width = pt2.X - pt1.X;
				this.DragDropWaku.Height = pt2.Y - pt1.Y;
			}
		}

		private void Grid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			MouseUpProc();
		}

		private void MouseUpProc()
		{
			// A box's top-left corner is its own Margin plus its parent Grid's Margin, and it
			// counts as selected when its centre lies inside the rectangle. For example, Margin
			// (30,20) inside a Grid with Margin (10,10), with size 20×20, gives a centre of
			// (50,40), which lies inside pt1=(40,30)..pt2=(60,50). The parent is cast to Grid, so
			// boxes must sit directly inside a Grid.
			System.Windows.Point pt1 = new System.Windows.Point((_p1.X > _p2.X ? _p2.X : _p1.X), (_p1.Y > _p2.Y ? _p2.Y : _p1.Y));
			System.Windows.Point pt2 = new System.Windows.Point((_p1.X > _p2.X ? _p1.X : _p2.X), (_p1.Y > _p2.Y ? _p1.Y : _p2.Y));
			double x = 0;
			double y = 0;
			for (int i = 1; i < ToothArray.Length; i++) // 0番目は含まない
			{
				CheckBox chk = ToothArray[i];
				if (chk.Visibility == System.Windows.Visibility.Visible && chk.IsEnabled)
				{
					System.Windows.Thickness margin = new System.Windows.Thickness(0);
					if (chk.Parent != null)
					{
						margin = ((System.Windows.Controls.Grid)chk.Parent).Margin;
					}

					x = chk.Margin.Left + margin.Left;
					y = chk.Margin.Top + margin.Top;

					// 中心の座標が開始点(終点)と終点(開始点)の間であればチェック
					if (pt1.Y <= (y + chk.Height / 2) &&
						pt2.Y >= (y + chk.Height / 2) &&
						pt1.X <= (x + chk.Width / 2) &&
						pt2.X >= (x + chk.Width / 2))
					{
						// A drag only adds checks and never clears boxes outside the rectangle.
						// Disabled and hidden boxes are left as they are.
						chk.IsChecked = true;
					}
				}
			}

			this.DragDropWaku.Opacity = 0d;
			this.DragDropWaku.Visibility = System.Windows.Visibility.Collapsed;
			// Resetting the flag lets the next move without a MouseDown here set a new anchor.
			_MouseDownFlg = false;
		}

		private void Grid_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
		{
			//戻り用
			if (_MouseDownFlg)
			{
				// If the pointer leaves in the middle of a drag, the selection is completed at the
				// exit point, as if the button had been released there.
				_p2 = e.GetPosition(this);
				MouseUpProc();
			}
			// The frame is hidden even when no drag was in progress.
			this.DragDropWaku.Opacity = 0d;
			this.DragDropWaku.Visibility = System.Windows.Visibility.Collapsed;
		}
		#endregion

		/// <summary>
		/// The names are indexed by position value in the same order as the constructor's
		/// assignments. Index 0 is empty to match the placeholder slot, and the array holds 57
		/// entries in total.
		/// </summary>
		public static String[] strTeethName = new String[]{ "",
															"右上1", "右上2", "右上3", "右上4", "右上5", "右上6", "右上7", "右上8",
															"左上1", "左上2", "左上3", "左上4", "左上5", "左上6", "左上7", "左上8",
															"右下1", "右下2", "右下3", "右下4", "右下5", "右下6", "右下7", "右下8",
															"左下1", "左下2", "左下3", "左下4", "左下5", "左下6", "左下7", "左下8",
															"BWL", "BWR", "OCCL", "ETC",
															"右上A", "右上B", "右上C", "右上D", "右上E",
															"左上A", "左上B", "左上C", "左上D", "左上E",
															"右下A", "右下B", "右下C", "右下D", "右下E",
															"左下A", "左下B", "左下C", "左下D", "左下E"};


		/// <summary>
		/// 現在チェックされている部位を文字列へ変える。
		/// </summary>
		public override string ToString()
		{
			// Because it uses EnCheckToothList, only visible checked boxes are named.
			return StringizeTeeth(this.EnCheckToothList);
		}

		/// <summary>
		/// Teethのリストを、文字列へ変換する。
		/// </summary>
		public static string StringizeTeeth(List<AdrDb.EnDentalPos> lstTeeth)
		{
			// Each name gets a ", " prefix, and the first two characters are then removed. For
			// example, indexes 1 and 56 give ", 右上1, 左下E", which becomes "右上1, 左下E". An empty list
			// gives "".
			String strRtn = "";

			for (int i = 0; i < lstTeeth.Count; i++)
			{
				strRtn += ", " + strTeethName[(int)lstTeeth[i]];
			}
			if (strRtn != "")
			{
				strRtn = strRtn.Substring(2);
			}
			return strRtn;
		}

		/// <summary>
		/// クリアボタン
		/// </summary>
		private void btnClear_Click(object sender, RoutedEventArgs e)
		{
			ResetAllClear();
		}

		#region Enable に伴い 透過
		private void UserControl_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// When the control is enabled again, each box's opacity is restored from its own
			// IsEnabled (1 or 0.5). While the control is disabled, every box is dimmed to 0.5
			// whatever its own state.
			if ((bool)e.NewValue == true)
			{
				for (int intLoop = 1; intLoop <= TOOTH_COUNT; intLoop++)
				{
					ToothArray[intLoop].Opacity = (ToothArray[intLoop].IsEnabled) ? 1 : 0.5;
				}
			}
			else
			{
				for (int intLoop = 1; intLoop <= TOOTH_COUNT; intLoop++)
				{
					ToothArray[intLoop].Opacity = 0.5;
				}
			}
			
		}
		#endregion



		/// <summary>
		/// 指定したリストの歯へチェックを入れて不透過にし、それ以外の歯を半透過にする。
		/// </summary>
		public void SetCheckedFromToothListForcingOpaque(List<AdrDb.EnDentalPos> lstTooth)
		{
			//まずは 全ての歯を半透過にして チェックを外す
			for (int intLoop = 1; intLoop <= TOOTH_COUNT; intLoop++)
			{
				// Only opacity changes here, never IsEnabled, so a listed box can look opaque
				// while it is disabled, and an enabled box that is not listed stays at 0.5.
				// Out-of-range values and a null list are ignored, after everything has been
				// cleared.
				ToothArray[intLoop].IsChecked = false;
				ToothArray[intLoop].Opacity = 0.5;
			}

			//指定したリストの中にそれがあれば チェック と 不透過にする。
			if (lstTooth != null)
			{
				foreach (AdrDb.EnDentalPos et in lstTooth)
				{
					if ((int)et >= (int)__MINI_TOOTH_NO && (int)__MAX_TOOTH_NO >= (int)et)
					{
						ToothArray[(int)et].IsChecked = true;
						ToothArray[(int)et].Opacity = 1;
					}
				}
			}
		}
		

		public enum EnSize
		{
			enAdult,
			enChild
		}
	}
}
