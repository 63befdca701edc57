/*
 * Lets the user pick one tooth position, the median, or either jaw joint from nineteen buttons,
 * and exposes the pick as an EPosition. Two parallel arrays pair each button with its enum value
 * by index: 0 to 15 run R8 through R1 and then L1 through L8, 16 is the median, and 17 and 18 are
 * the joints. The arrays are filled on Loaded, or lazily on first use. Checking a button makes
 * OnChecked clear the other buttons, except neighbours it marks indeterminate, and then raise
 * SelChanged. The _bEvent flag keeps the resulting Unchecked events from cascading.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace LanvoTor
{
	/// <summary>
	/// Ｄモードで使用する歯牙位置を入力する為のコントロールをＵＩ化したもの
	/// </summary>
	public partial class DModeControl:UserControl
	{
		/// <summary>
		/// 歯牙位置を表す列挙子
		/// </summary>
		public enum EPosition {None,R8,R7,R6,R5,R4,R3,R2,R1,L1,L2,L3,L4,L5,L6,L7,L8,Seichu,R_TMJ,L_TMJ};
        /// <summary>
        /// 画面コントロールの個数
        /// </summary>
		const int CNT_SHIGA = 19;

        /// <summary>
        /// ENG has the underlying value 1, which is the value iLanguage tests for to show English
        /// captions.
        /// </summary>
        public enum eLanguage { JPN,ENG}

        /// <summary>
		/// 歯牙位置を表すラジオボタンの集合体
		/// </summary>
		RadioButton[] _chkShiga = new RadioButton[CNT_SHIGA];

        /// <summary>
		/// 歯牙位置を表すラジオボタンのPositionプロパティに返す用の列挙子
		/// </summary>
		EPosition[] _enPos = new EPosition[CNT_SHIGA];
		
		/// <summary>
		/// チェック状態が変更されたときに発生するイベント
		/// </summary>
		EventHandler _EventSelChanged;

		public event EventHandler SelChanged
		{
			add { _EventSelChanged+=value; }
			remove { _EventSelChanged-=value; }
		}

		/// <summary>
		/// TMJボタンの表示有無
		/// </summary>
		bool _blnTMJ;

		/// <summary>
		/// TMJボタンを表示するか否か
		/// </summary>
		public bool EnableTMJ{ 
			get { return _blnTMJ; } 
			set
			{_blnTMJ=value;
			 if(_blnTMJ){rbnTmjL.Visibility=Visibility.Visible;rbnTmjR.Visibility=Visibility.Visible;}
			 else{rbnTmjL.Visibility=Visibility.Collapsed;rbnTmjR.Visibility=Visibility.Collapsed;}
			}
		}

		/// <summary>
		/// ラベルの表示有無
		/// </summary>
		bool _blnlblselect;

		/// <summary>
		/// 切替用のラベルを表示するか否か
		/// </summary>
		public bool LblSelect
        {
            get { return _blnlblselect; }
            set
            {
                _blnlblselect = value;
                // The two label pairs are alternatives, so exactly one pair is visible at a time.
                if (_blnlblselect)
                {
                    lblLeft2.Visibility = Visibility.Visible; lblRight2.Visibility = Visibility.Visible;
                    lblLeft.Visibility = Visibility.Collapsed; lblRight.Visibility = Visibility.Collapsed;
                }
                else
                {
                    lblLeft.Visibility = Visibility.Visible; lblRight.Visibility = Visibility.Visible;
                    lblLeft2.Visibility = Visibility.Collapsed; lblRight2.Visibility = Visibility.Collapsed;
                }
            }
        }

		/// <summary>
		/// 言語の設定
		/// </summary>
		int _blnLang;

		/// <summary>
		/// 言語によって表示内容を変更する
		/// </summary>
		public int iLanguage
        {
            set
            {
                _blnLang = value;
                // Only 1 changes anything, and it switches five captions to English. Any other
                // value leaves the current captions as they are, so it does not restore Japanese
                // text.
                if (_blnLang == 1)
                {
                    this.rbnTmjR.Content = "R-TMJ";
                    this.rbnTmjL.Content = "L-TMJ";
                    this.rbnSeichu.Content = "Median";
                    this.lblRight.Text = "R";
                    this.lblLeft.Text = "L";
                }
            }
        }

		/// <summary>
		/// チェック状態の変更処理中か否か
		/// </summary>
		bool _bEvent=false;

		/// <summary>
		/// The button arrays stay empty until Loaded fires or until a member that needs them fills
		/// them.
		/// </summary>
		public DModeControl()
		{InitializeComponent();}

		#region メソッド

		#region 画面表示時処理
		/// <summary>
		/// 画面表示時処理
		/// </summary>
		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			//メンバ変数とコントロールの紐付け
			_chkShiga[0]=chkR8;
			_chkShiga[1]=chkR7;
			_chkShiga[2]=chkR6;
			_chkShiga[3]=chkR5;
			_chkShiga[4]=chkR4;
			_chkShiga[5]=chkR3;
			_chkShiga[6]=chkR2;
			_chkShiga[7]=chkR1;
			_chkShiga[8]=chkL1;
			_chkShiga[9]=chkL2;
			_chkShiga[10]=chkL3;
			_chkShiga[11]=chkL4;
			_chkShiga[12]=chkL5;
			_chkShiga[13]=chkL6;
			_chkShiga[14]=chkL7;
			_chkShiga[15]=chkL8;
			_chkShiga[16]=rbnSeichu;
			_chkShiga[17]=rbnTmjR;
			_chkShiga[18]=rbnTmjL;
			// Index i here must name the same position as button i above, because Position and the
			// neighbour logic in OnChecked depend on this pairing.
			_enPos[0]=EPosition.R8;
			_enPos[1]=EPosition.R7;
			_enPos[2]=EPosition.R6;
			_enPos[3]=EPosition.R5;
			_enPos[4]=EPosition.R4;
			_enPos[5]=EPosition.R3;
			_enPos[6]=EPosition.R2;
			_enPos[7]=EPosition.R1;
			_enPos[8]=EPosition.L1;
			_enPos[9]=EPosition.L2;
			_enPos[10]=EPosition.L3;
			_enPos[11]=EPosition.L4;
			_enPos[12]=EPosition.L5;
			_enPos[13]=EPosition.L6;
			_enPos[14]=EPosition.L7;
			_enPos[15]=EPosition.L8;
			_enPos[16]=EPosition.Seichu;
			_enPos[17]=EPosition.R_TMJ;
			_enPos[18]=EPosition.L_TMJ;
		}
		
		/// <summary>
		/// Position and ReleaseCheck call this parameterless copy of the Loaded mapping when they
		/// run before the control has loaded, so they work even on a control that has not been
		/// shown yet.
		/// </summary>
		private void UserControl_Loaded()
		{
			//メンバ変数とコントロールの紐付け
			_chkShiga[0]=chkR8;
			_chkShiga[1]=chkR7;
			_chkShiga[2]=chkR6;
			_chkShiga[3]=chkR5;
			_chkShiga[4]=chkR4;
			_chkShiga[5]=chkR3;
			_chkShiga[6]=chkR2;
			_chkShiga[7]=chkR1;
			_chkShiga[8]=chkL1;
			_chkShiga[9]=chkL2;
			_chkShiga[10]=chkL3;
			_chkShiga[11]=chkL4;
			_chkShiga[12]=chkL5;
			_chkShiga[13]=chkL6;
			_chkShiga[14]=chkL7;
			_chkShiga[15]=chkL8;
			_chkShiga[16]=rbnSeichu;
			_chkShiga[17]=rbnTmjR;
			_chkShiga[18]=rbnTmjL;
			_enPos[0]=EPosition.R8;
			_enPos[1]=EPosition.R7;
			_enPos[2]=EPosition.R6;
			_enPos[3]=EPosition.R5;
			_enPos[4]=EPosition.R4;
			_enPos[5]=EPosition.R3;
			_enPos[6]=EPosition.R2;
			_enPos[7]=EPosition.R1;
			_enPos[8]=EPosition.L1;
			_enPos[9]=EPosition.L2;
			_enPos[10]=EPosition.L3;
			_enPos[11]=EPosition.L4;
			_enPos[12]=EPosition.L5;
			_enPos[13]=EPosition.L6;
			_enPos[14]=EPosition.L7;
			_enPos[15]=EPosition.L8;
			_enPos[16]=EPosition.Seichu;
			_enPos[17]=EPosition.R_TMJ;
			_enPos[18]=EPosition.L_TMJ;
		}
		#endregion

		#region イベント処理
		/// <summary>
		/// ラジオボタンのチェックを外した際に実行
		/// </summary>
		private void OnUnChecked(object sender,RoutedEventArgs e)
		{int idx=0;
			//変更処理中は実行しない
			if(_bEvent)
			{return;}
			//変更のために一時的にチェックを外した際は以下の処理を行わない
			_bEvent=true;
			//操作によってアンチェックされたイベントのセンダー(コントロール)番号を割り出す
			for(int i=0;i<CNT_SHIGA;i++)
			{if(sender==(object)_chkShiga[i])
				{idx=i; break;}
			}
			//ラジオボタンの前後の設定を調整する
			if(0<=idx && idx<=15)
			{//アンチェックしたのが歯牙なら、つながっている前後を外す
				// Unchecking a tooth also clears its two neighbours, which OnChecked left
				// indeterminate. Those assignments raise Unchecked again, but _bEvent makes the
				// nested calls return at once. For index 15 the right neighbour is index 16, the
				// median button.
				if(idx>0)
				{_chkShiga[idx-1].IsChecked=false;}
				if(idx<18)
				{_chkShiga[idx+1].IsChecked=false;}
			}
			_bEvent=false;
		}

		/// <summary>
		/// ラジオボタンのチェックをつけた際に実行
		/// </summary>
		private void OnChecked(object sender,RoutedEventArgs e)
		{int idx=0;
			//チェックを外した時のような細かい設定は行わない
			_bEvent=true;
			//操作によってチェックされたイベントのセンダー(コントロール)番号を割り出し、チェックを行う
			for(int i=0;i<CNT_SHIGA;i++)
			{if(sender==(object)_chkShiga[i])
				{idx=i; break;}
			}
			_chkShiga[idx].IsChecked=true;
			//ラジオボタンの前後の設定を調整する
			if(0<=idx && idx<=15)
			{//チェックしたのが歯牙なら、つながっている前後を中間状態にする
				// Neighbours become indeterminate (null) rather than checked, so the Position
				// getter, which counts only true, ignores them. Example: checking R1 (index 7)
				// sets R2 and L1 (6 and 8) to null and every other button, including 16 to 18, to
				// false.
				if (idx > 0)
				{ _chkShiga[idx - 1].IsChecked = null; }
				if (idx < 18)
				{ _chkShiga[idx + 1].IsChecked = null; }
				//前後以外はチェックを外していく
				for (int i = 0; i < CNT_SHIGA; i++)
				{
					// Indexes outside idx-1 to idx+1 are cleared. For L8 (15), the neighbour at 16
					// is the median, which was just set to null and is reset to false by the
					// explicit lines below.
					if (i < idx - 1 || idx + 1 < i)
					{
						_chkShiga[i].IsChecked = false;
					}
				}
				//正中・TMJはアンチェック
				_chkShiga[16].IsChecked = false;
				_chkShiga[17].IsChecked = false;
				_chkShiga[18].IsChecked = false;
			}
			else
			{//正中・TMJだったら他をアンチェック
				for(int i=0;i<CNT_SHIGA;i++)
					{
                        // For the median, the two central incisors R1 and L1 (7 and 8) become
                        // indeterminate. For either joint button, every other button is cleared.
                        if (i != idx)//正中(idx=16)の場合は中切歯(7,8)を中間状態にする
                        {if (idx == 16 && (i == 7 || i == 8))
                            {
                                _chkShiga[i].IsChecked = null;
                            }else
                            {
                                _chkShiga[i].IsChecked = false;
                            }
					    }
					}
			}
			// The flag is reset before SelChanged is raised, so any unchecking that a handler
			// causes gets the normal neighbour handling. The event passes this control as sender,
			// along with the original routed args.
			_bEvent=false;
			//イベントが利用されている場合はチェックを入れた時点でイベントを発生させる
			if(_EventSelChanged!=null)
			{_EventSelChanged(this,e);}
		}
		#endregion
		

		/// <summary>
		/// チェック状態をリセット
		/// </summary>
		public void ReleaseCheck()
		{
			for(int i=0;i<CNT_SHIGA;i++)
			{
                //紐付けが未実施の場合はここで行う
                if (_chkShiga[i] == null)
                    this.UserControl_Loaded();

				_chkShiga[i].IsChecked=false;
			}
		}

		#region プロパティ
		/// <summary>
		/// コントロールでチェックされている歯牙位置を返す・設定する
		/// </summary>
		public EPosition Position
		{
			get
			{
				//紐付けが未実施の場合はここで行う
				if(_chkShiga[0]==null)
				{this.UserControl_Loaded();}
				// The scan keeps the last button whose IsChecked is true, skipping indeterminate
				// and unchecked buttons, and returns None when nothing is checked.
				EPosition enResult=EPosition.None;
				for(int i=0;i<CNT_SHIGA;i++)
				{
					if(_chkShiga[i].IsChecked==true)
					{enResult=_enPos[i];}
				}
				return enResult;
			}

			set
			{
				//紐付けが未実施の場合はここで行う
				if(_chkShiga[0]==null)
				{this.UserControl_Loaded();}
				//無指定(None)の場合はアンチェックの一括処理
				if(value==EPosition.None)
				{
					for(int i=0;i<CNT_SHIGA;i++)
					{
						_chkShiga[i].IsChecked=false;
					}
				}
				//それ以外の場合はその値に一致しているコントロールをチェック
				else
				{
					for(int i=0;i<CNT_SHIGA;i++)
					{
						// Only the matching button is set here. Each value occurs once in _enPos,
						// so the break skips no other match.
						if(_enPos[i]==value)
						{
							_chkShiga[i].IsChecked=true;
							//一致したら残りのコントロールの処理をしないように終了する
							break;
						}
					}
				}
			}
		}
		#endregion
		#endregion
		
	}		
}
