/*
 * Shows a grid of tooth check boxes, split into an adult set and a child set, and tracks one of
 * four states for each of 56 positions; each click steps a box to the next state. Three parallel
 * arrays, indexed by position number (1–56, with slot 0 as a placeholder), tie each check box to
 * its overlay grid and its stored state. SetCheckBoxStatus turns a state into the box's check mark
 * and decides whether the box or its overlay is visible. Callers read and write states through
 * GetStatus/SetStatus or GetToothMode/SetToothMode, and SetStatus also switches the visible adult
 * or child set to match the position. Clicks raise Clicked with the position, and the two radio
 * buttons raise AdultChecked or ChildChecked.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace LanvoTor
{
    /// <summary>
    /// ToothArray4StateControl.xaml の相互作用ロジック
    /// </summary>
    public partial class ToothArray4StateControl : UserControl
    {
        /// <summary>
        /// Which tooth set is shown; the ToothSize property maps it to the two radio buttons.
        /// </summary>
        public enum EnSize
        {
            enAdult,
            enChild
        };

        /// <summary>
        /// Per-tooth states, stored as the ints 0 to 3 in ToothStateArray; each click advances one
        /// step and wraps from StateCompleted back to StateFalse.
        /// </summary>
        public enum EnState
        {
            StateFalse,
            StateTrue,
            StateRunning,
            StateCompleted
        }

        /// <summary>
        /// Position numbers double as array indexes: 1–32 are the adult set, 33–36 are four boxes
        /// that belong to neither size, and 37–56 are the child set. SetStatus and GetStatus cast
        /// AdrDb.EnDentalPos values onto these numbers, so both enums must keep the same numeric
        /// values.
        /// </summary>
        public enum EnTooth
        {
            chkUpperRight1 = 1,
            chkUpperRight2 = 2,
            chkUpperRight3 = 3,
            chkUpperRight4 = 4,
            chkUpperRight5 = 5,
            chkUpperRight6 = 6,
            chkUpperRight7 = 7,
            chkUpperRight8 = 8,
            chkUpperLeft1 = 9,
            chkUpperLeft2 = 10,
            chkUpperLeft3 = 11,
            chkUpperLeft4 = 12,
            chkUpperLeft5 = 13,
            chkUpperLeft6 = 14,
            chkUpperLeft7 = 15,
            chkUpperLeft8 = 16,
            chkLowerRight1 = 17,
            chkLowerRight2 = 18,
            chkLowerRight3 = 19,
            chkLowerRight4 = 20,
            chkLowerRight5 = 21,
            chkLowerRight6 = 22,
            chkLowerRight7 = 23,
            chkLowerRight8 = 24,
            chkLowerLeft1 = 25,
            chkLowerLeft2 = 26,
            chkLowerLeft3 = 27,
            chkLowerLeft4 = 28,
            chkLowerLeft5 = 29,
            chkLowerLeft6 = 30,
            chkLowerLeft7 = 31,
            chkLowerLeft8 = 32,
            chkUpperToothBWL = 33,
            chkUpperToothBWR = 34,
            chkLowerToothOCCL = 35,
            chkLowerToothETC = 36,
            chkUpperRightA = 37,
            chkUpperRightB = 38,
            chkUpperRightC = 39,
            chkUpperRightD = 40,
            chkUpperRightE = 41,
            chkUpperLeftA = 42,
            chkUpperLeftB = 43,
            chkUpperLeftC = 44,
            chkUpperLeftD = 45,
            chkUpperLeftE = 46,
            chkLowerRightA = 47,
            chkLowerRightB = 48,
            chkLowerRightC = 49,
            chkLowerRightD = 50,
            chkLowerRightE = 51,
            chkLowerLeftA = 52,
            chkLowerLeftB = 53,
            chkLowerLeftC = 54,
            chkLowerLeftD = 55,
            chkLowerLeftE = 56,
        }

        /// <summary>
        /// Highest position number; the arrays are one element larger so that each index equals its
        /// position and slot 0 stays a placeholder.
        /// </summary>
        const int __TOOTH_COUNT = 56;
        /// <summary>
        /// Lower and upper bounds for the range checks in SetStatus and GetStatus, typed as
        /// AdrDb.EnDentalPos so they compare directly with caller values.
        /// </summary>
        const AdrDb.EnDentalPos __MINI_TOOTH_NO = (AdrDb.EnDentalPos)EnTooth.chkUpperRight1;
        const AdrDb.EnDentalPos __MAX_TOOTH_NO = (AdrDb.EnDentalPos)EnTooth.chkLowerLeftE;

        /// <summary>
        /// Check box for each position, filled in the constructor.
        /// </summary>
        CheckBox[] ToothArray = new CheckBox[__TOOTH_COUNT + 1];
        Grid[] ToothArrayImage = new Grid[__TOOTH_COUNT + 1];
        /// <summary>
        /// Current state of each position as an EnState int, starting at zero (StateFalse).
        /// </summary>
        int[] ToothStateArray = new int[__TOOTH_COUNT + 1];
        /// <summary>
        /// Check box that was clicked last; turning MultiCheck off keeps this one. It is null until
        /// the first click, so turning MultiCheck off before any click resets every box.
        /// </summary>
        private CheckBox               LastChk;
        /// <summary>
        /// When true, several boxes can hold a non-false state at once; when false, each click
        /// clears all other boxes.
        /// </summary>
        private bool MultiFlg = true;

        /// <summary>
        /// Replaced in the constructor by the sbRunning resource.
        /// </summary>
        System.Windows.Media.Animation.Storyboard sb = new System.Windows.Media.Animation.Storyboard();
        public ToothArray4StateControl()
        {
             InitializeComponent();
             this.rbnUpperAdult.IsChecked = true;
             Array.Clear(ToothStateArray, 0, __TOOTH_COUNT+1);

             /* アニメーション開始 */
             sb = (System.Windows.Media.Animation.Storyboard)this.FindResource("sbRunning");
             // FindResource throws if no resource has this key, so the XAML must define sbRunning;
             // the storyboard is begun once on this control and is not stopped anywhere in this
             // code.
             sb.Begin(this);

             /* 歯の画像配列の設定 */
             ToothArrayImage[0] = new Grid();
             // Overlay grids, one per position, in the same order as EnTooth; SetCheckBoxStatus
             // shows a tooth's overlay in place of its check box while the tooth is StateRunning.
             // Slot 0 holds a detached Grid, which chk_Clicked uses if the clicked box is not
             // found in the array.
             ToothArrayImage[1] = grdUpperRight1;
             ToothArrayImage[2] = grdUpperRight2;
             ToothArrayImage[3] = grdUpperRight3;
             ToothArrayImage[4] = grdUpperRight4;
             ToothArrayImage[5] = grdUpperRight5;
             ToothArrayImage[6] = grdUpperRight6;
             ToothArrayImage[7] = grdUpperRight7;
             ToothArrayImage[8] = grdUpperRight8;
             ToothArrayImage[9] = grdUpperLeft1;
             ToothArrayImage[10] = grdUpperLeft2;
             ToothArrayImage[11] = grdUpperLeft3;
             ToothArrayImage[12] = grdUpperLeft4;
             ToothArrayImage[13] = grdUpperLeft5;
             ToothArrayImage[14] = grdUpperLeft6;
             ToothArrayImage[15] = grdUpperLeft7;
             ToothArrayImage[16] = grdUpperLeft8;
             ToothArrayImage[17] = grdLowerRight1;
             ToothArrayImage[18] = grdLowerRight2;
             ToothArrayImage[19] = grdLowerRight3;
             ToothArrayImage[20] = grdLowerRight4;
             ToothArrayImage[21] = grdLowerRight5;
             ToothArrayImage[22] = grdLowerRight6;
             ToothArrayImage[23] = grdLowerRight7;
             ToothArrayImage[24] = grdLowerRight8;
             ToothArrayImage[25] = grdLowerLeft1;
             ToothArrayImage[26] = grdLowerLeft2;
             ToothArrayImage[27] = grdLowerLeft3;
             ToothArrayImage[28] = grdLowerLeft4;
             ToothArrayImage[29] = grdLowerLeft5;
             ToothArrayImage[30] = grdLowerLeft6;
             ToothArrayImage[31] = grdLowerLeft7;
             ToothArrayImage[32] = grdLowerLeft8;
             ToothArrayImage[33] = grdUpperToothBWL;
             ToothArrayImage[34] = grdUpperToothBWR;
             ToothArrayImage[35] = grdLowerToothOCCL;
             ToothArrayImage[36] = grdLowerToothETC;
             ToothArrayImage[37] = grdUpperRightA;
             ToothArrayImage[38] = grdUpperRightB;
             ToothArrayImage[39] = grdUpperRightC;
             ToothArrayImage[40] = grdUpperRightD;
             ToothArrayImage[41] = grdUpperRightE;
             ToothArrayImage[42] = grdUpperLeftA;
             ToothArrayImage[43] = grdUpperLeftB;
             ToothArrayImage[44] = grdUpperLeftC;
             ToothArrayImage[45] = grdUpperLeftD;
             ToothArrayImage[46] = grdUpperLeftE;
             ToothArrayImage[47] = grdLowerRightA;
             ToothArrayImage[48] = grdLowerRightB;
             ToothArrayImage[49] = grdLowerRightC;
             ToothArrayImage[50] = grdLowerRightD;
             ToothArrayImage[51] = grdLowerRightE;
             ToothArrayImage[52] = grdLowerLeftA;
             ToothArrayImage[53] = grdLowerLeftB;
             ToothArrayImage[54] = grdLowerLeftC;
             ToothArrayImage[55] = grdLowerLeftD;
             ToothArrayImage[56] = grdLowerLeftE;


             /* 歯のチェックボックス配列の設定 */
             ToothArray[0] = new CheckBox();
             // Check boxes in the same order, so index i refers to the same position here, in
             // ToothArrayImage and in ToothStateArray. Adding a position means updating the enum,
             // __TOOTH_COUNT and both tables together; slot 0 likewise holds a detached CheckBox.
             ToothArray[1] = chkUpperRight1;
             ToothArray[2] = chkUpperRight2;
             ToothArray[3] = chkUpperRight3;
             ToothArray[4] = chkUpperRight4;
             ToothArray[5] = chkUpperRight5;
             ToothArray[6] = chkUpperRight6;
             ToothArray[7] = chkUpperRight7;
             ToothArray[8] = chkUpperRight8;
             ToothArray[9] = chkUpperLeft1;
             ToothArray[10] = chkUpperLeft2;
             ToothArray[11] = chkUpperLeft3;
             ToothArray[12] = chkUpperLeft4;
             ToothArray[13] = chkUpperLeft5;
             ToothArray[14] = chkUpperLeft6;
             ToothArray[15] = chkUpperLeft7;
             ToothArray[16] = chkUpperLeft8;
             ToothArray[17] = chkLowerRight1;
             ToothArray[18] = chkLowerRight2;
             ToothArray[19] = chkLowerRight3;
             ToothArray[20] = chkLowerRight4;
             ToothArray[21] = chkLowerRight5;
             ToothArray[22] = chkLowerRight6;
             ToothArray[23] = chkLowerRight7;
             ToothArray[24] = chkLowerRight8;
             ToothArray[25] = chkLowerLeft1;
             ToothArray[26] = chkLowerLeft2;
             ToothArray[27] = chkLowerLeft3;
             ToothArray[28] = chkLowerLeft4;
             ToothArray[29] = chkLowerLeft5;
             ToothArray[30] = chkLowerLeft6;
             ToothArray[31] = chkLowerLeft7;
             ToothArray[32] = chkLowerLeft8;
             ToothArray[33] = chkUpperToothBWL;
             ToothArray[34] = chkUpperToothBWR;
             ToothArray[35] = chkLowerToothOCCL;
             ToothArray[36] = chkLowerToothETC;
             ToothArray[37] = chkUpperRightA;
             ToothArray[38] = chkUpperRightB;
             ToothArray[39] = chkUpperRightC;
             ToothArray[40] = chkUpperRightD;
             ToothArray[41] = chkUpperRightE;
             ToothArray[42] = chkUpperLeftA;
             ToothArray[43] = chkUpperLeftB;
             ToothArray[44] = chkUpperLeftC;
             ToothArray[45] = chkUpperLeftD;
             ToothArray[46] = chkUpperLeftE;
             ToothArray[47] = chkLowerRightA;
             ToothArray[48] = chkLowerRightB;
             ToothArray[49] = chkLowerRightC;
             ToothArray[50] = chkLowerRightD;
             ToothArray[51] = chkLowerRightE;
             ToothArray[52] = chkLowerLeftA;
             ToothArray[53] = chkLowerLeftB;
             ToothArray[54] = chkLowerLeftC;
             ToothArray[55] = chkLowerLeftD;
             ToothArray[56] = chkLowerLeftE;
        }

        /// <summary>
        /// 成人「乳」ラジオボタンを無効にする
        /// </summary>
        public void rbnAdult_False()
        {
            // Disables both radio buttons, locking the current adult or child choice until
            // rbnAdult_True enables them again.
            this.rbnUpperAdult.IsEnabled = false;
            this.rbnUpperChild.IsEnabled = false;
        }

        /// <summary>
        /// 成人「乳」ラジオボタンを有効にする
        /// </summary>
        public void rbnAdult_True()
        {
            this.rbnUpperAdult.IsEnabled = true;
            this.rbnUpperChild.IsEnabled = true;
        }

        /// <summary>
        /// Raised from rbnAdultChild_Checked with the radio button as sender; when SetStatus
        /// triggers the handler, the event args are null.
        /// </summary>
        public event EventHandler AdultChecked;
        public event EventHandler ChildChecked;
        
        /// <summary>
        /// 成人「乳」Radioボタン選択時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbnAdultChild_Checked(object sender, RoutedEventArgs e)
        {
            // Both branches test the sender separately, so a sender that is neither button changes
            // nothing. Showing one panel and hiding the other keeps a single tooth set visible.
            if(sender.Equals(this.rbnUpperAdult))
            {
                this.Adult.Visibility = Visibility.Visible;
                this.Child.Visibility = Visibility.Hidden;

                if (this.AdultChecked != null)
                    this.AdultChecked(sender, e);
            }
            if (sender.Equals(this.rbnUpperChild))
            {
                this.Adult.Visibility = Visibility.Hidden;
                this.Child.Visibility = Visibility.Visible;

                if (this.ChildChecked != null)
                    this.ChildChecked(sender, e);
             }       
        }

        /// <summary>
        /// 歯種類取得と設定 0=Adult 1=Child
        /// </summary>
        public EnSize ToothSize 
        {
            get
            {
                // IsChecked is a nullable bool and only an explicit true counts as adult, so an
                // unchecked or indeterminate adult button reads as child.
                return this.rbnUpperAdult.IsChecked == true ? EnSize.enAdult : EnSize.enChild;
            }
            set
            {
                // Any value other than enAdult checks the child button.
                if (value == EnSize.enAdult)
                    this.rbnUpperAdult.IsChecked = true;
                else
                    this.rbnUpperChild.IsChecked = true;
            }
        }
        
        /// <summary>
        /// 成人「乳」Radioボタンがチェックを無効にされたときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbnAdultChild_Unchecked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// ロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// チェックボックスのマルチ選択ON OFF
        /// </summary>
        public bool MultiCheck
        {
            get
            {
                return MultiFlg;
            }
            set
            {
                // Switching to single selection clears every box except the last clicked one, and
                // does so before the flag is stored; switching to true changes nothing else.
                if (value == false)
                {
                    for (int i = 1; i <= __TOOTH_COUNT; i++)
                    {
                        if (ToothArray[i] != LastChk)
                        {
                            ToothArray[i].IsChecked = false;
                            ToothStateArray[i] = (int)EnState.StateFalse;
                            // 100 shows the box and 0 hides its overlay, the same pair
                            // SetCheckBoxStatus uses for StateFalse.
                            ToothArray[i].Opacity = 100;
                            ToothArrayImage[i].Opacity = 0;
                        }
                    }
                }
                MultiFlg = value;
            }
        }
        

        /// <summary>
        /// 指定した歯の状態をプロパティにセットします。
        /// </summary>
        /// <param name="enTooth"></param>
        /// <param name="enState"></param>
        public void SetStatus(AdrDb.EnDentalPos enTooth, EnState enState)
        {
            // Positions outside 1–56 are ignored without error.
            if (enTooth < __MINI_TOOTH_NO || __MAX_TOOTH_NO < enTooth)
                return;
            // Adult positions 1–32 select the adult set and child positions 37–56 select the child
            // set; positions 33–36 match neither branch and leave the visible set unchanged. The
            // handler is called directly with null args, so AdultChecked and ChildChecked fire
            // with a null e, and ToothSize then checks the matching radio button.
            if (enTooth >= (AdrDb.EnDentalPos)EnTooth.chkUpperRight1 && enTooth <= (AdrDb.EnDentalPos)EnTooth.chkLowerLeft8)
            {
                rbnAdultChild_Checked(this.rbnUpperAdult, null);
                this.ToothSize = EnSize.enAdult;
            }
            else if (enTooth >= (AdrDb.EnDentalPos)EnTooth.chkUpperRightA && enTooth <= (AdrDb.EnDentalPos)EnTooth.chkLowerLeftE)
            {
                rbnAdultChild_Checked(this.rbnUpperChild, null);
                this.ToothSize = EnSize.enChild;
            }

            // Example: position 40 (chkUpperRightD) set to StateRunning hides that check box and
            // shows grdUpperRightD.
            int nPos = (int)enTooth;
            CheckBox chk = ToothArray[nPos];
            ToothStateArray[nPos] = (int)enState;
            SetCheckBoxStatus(chk, ToothStateArray[nPos], ToothArrayImage[nPos]);
        }

        /// <summary>
        /// 指定した歯の状態をプロパティから返します。
        /// </summary>
        /// <param name="enTooth"></param>
        public int GetStatus(AdrDb.EnDentalPos enTooth)
        {
            // Positions outside 1–56 read as StateFalse instead of throwing.
            if (enTooth < __MINI_TOOTH_NO || __MAX_TOOTH_NO < enTooth)
                return (int)EnState.StateFalse;

            return ToothStateArray[(int)enTooth];
        }

        private void chk_Checked(object sender, RoutedEventArgs e)
        {

        }
        /// <summary>
        /// Raised after every click. The sender is the clicked position, boxed as AdrDb.EnDentalPos
        /// rather than passed as the CheckBox, together with the click's event args.
        /// </summary>
        public event EventHandler Clicked;
        private void chk_Clicked(object sender, RoutedEventArgs e)
        {
            // The sender must be a CheckBox, or this cast throws.
            CheckBox chk = (CheckBox)sender;
            int nState = 0;
            // Recorded first so that MultiCheck can later spare this box.
            LastChk = chk;

            /* チェック評価 */
            if (!MultiCheck)
            {
                // In single-selection mode, every other box is forced back to StateFalse before
                // the clicked one advances.
                for (int i = 1; i <= __TOOTH_COUNT; i++)
                {
                    if (ToothArray[i] != chk)
                    {
                        ToothArray[i].IsChecked = false;
                        ToothStateArray[i] = (int)EnState.StateFalse;
                        ToothArray[i].Opacity = 100;
                        ToothArrayImage[i].Opacity = 0;
                    }
                }
            }
            // Linear search for the clicked box's position; if the box is not in the array, nPos
            // stays 0 and the placeholder slot is updated instead.
            int nPos = 0;                /* 歯の位置 */
            for (int i = 1; i <= __TOOTH_COUNT; i++)
            {
                if (ToothArray[i] == chk)
                {
                    nPos = i;
                    break;
                }
            }
            nState = ToothStateArray[nPos];
            // Cycles 0→1→2→3→0. Example: a box in StateTrue (1) becomes StateRunning (2), which
            // hides the box and shows its overlay; a box in StateCompleted (3) returns to
            // StateFalse.
            if (nState < 3)
                ToothStateArray[nPos] = ++nState;
            else
                ToothStateArray[nPos] = (int)EnState.StateFalse;

            // Sets the check mark and visibility from the new state. In StateRunning the check
            // mark stays as the click toggled it, because that case only swaps visibility.
            SetCheckBoxStatus(chk, ToothStateArray[nPos],ToothArrayImage[nPos]);

            // Array.IndexOf returns the sender's index, which equals its position number, or -1
            // for a box that is not in the array.
            if (this.Clicked != null)
                this.Clicked((AdrDb.EnDentalPos)Array.IndexOf(ToothArray, sender), e);
        }

        /// <summary>
        /// Maps a state to the display: StateFalse is unchecked, StateTrue is checked and
        /// StateCompleted is indeterminate (IsChecked null), each with the box shown and the
        /// overlay hidden. Values outside 0–3 leave everything unchanged.
        /// </summary>
        private void SetCheckBoxStatus(CheckBox Chk, int ChkState, Grid Grd)
        {
            switch ((EnState)ChkState)
            {
                case EnState.StateFalse:
                    Chk.IsChecked = false;
                    Grd.Opacity = 0;
                    Chk.Opacity = 100;
                    break;
                case EnState.StateTrue:
                    Chk.IsChecked = true;
                    Grd.Opacity = 0;
                    Chk.Opacity = 100;
                    break;
                // Only swaps visibility: the box is hidden behind its overlay and keeps the check
                // mark it had.
                case EnState.StateRunning:
                    Chk.Opacity = 0;
                    Grd.Opacity = 100;
                    break;
                case EnState.StateCompleted:
                    Chk.IsChecked = null;
                    Grd.Opacity = 0;
                    Chk.Opacity = 100;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same read as GetStatus but keyed by EnTooth; the upper bound is __TOOTH_COUNT, which
        /// equals the highest position.
        /// </summary>
        public int GetToothMode(EnTooth enTooth)
        {
            if ((int)enTooth < (int)__MINI_TOOTH_NO || __TOOTH_COUNT < (int)enTooth)
                return (int)EnState.StateFalse;

            return ToothStateArray[(int)enTooth];
        }

        /// <summary>
        /// Works like SetStatus but does not switch the visible adult or child set; the state is
        /// stored and applied to the box and overlay as they are.
        /// </summary>
        public void SetToothMode(EnTooth enTooth, EnState enState)
        {
            if ((int)enTooth < (int)__MINI_TOOTH_NO || __TOOTH_COUNT < (int)enTooth)
                return;

            int nPos = (int)enTooth;
            CheckBox chk = ToothArray[nPos];
            ToothStateArray[nPos] = (int)enState;
            SetCheckBoxStatus(chk, ToothStateArray[nPos], ToothArrayImage[nPos]);
        }

    }
}
