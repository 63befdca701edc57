/*
 * Maps the 56 tooth check boxes of a dental chart onto one array whose index doubles as an
 * AdrDb.EnDentalPos value, and exposes the selection by that index or by the EnTooth enum,
 * converting with ToothIndex and ToothEnum. Two radio buttons swap the adult and child panels and
 * raise AdultChecked or ChildChecked. The check handler records LastChk, raises Checked and, when
 * MultiCheck is false, clears every other box, so each of those boxes raises Unchecked. Callers
 * can also read or set single boxes and set a box's Tag to "Orange" or null.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace LanvoTor
{
    /// <summary>
    /// ToothArrayControl.xaml の相互作用ロジック
    /// </summary>
    public partial class ToothArrayControl : UserControl
    {
        /// <summary>
        /// enAdult is 0 and enChild is 1; ToothSize reads and writes this through the two radio
        /// buttons.
        /// </summary>
        public enum EnSize : int { enAdult = 0, enChild }

        /// <summary>
        /// The array below holds one slot more than this count, so that 56 is a valid index and
        /// slot 0 can stay unused.
        /// </summary>
        private const int __TOOTH_COUNT = 56;
        /// <summary>
        /// Position 1 is the lowest valid slot; every range check and loop in the class starts here
        /// and skips the placeholder at index 0.
        /// </summary>
        private const AdrDb.EnDentalPos __MINI_TOOTH_NO = (AdrDb.EnDentalPos)1;
        private const AdrDb.EnDentalPos __MAX_TOOTH_NO = (AdrDb.EnDentalPos)56;

        /// <summary>
        /// Slots 1–32 hold adult teeth, eight per quadrant; 33–36 hold four extra items; 37–56 hold
        /// child teeth A–E per quadrant.
        /// </summary>
        private CheckBox[] ToothArray = new CheckBox[__TOOTH_COUNT + 1];
        /// <summary>
        /// Set whenever a box is checked and never cleared when that box is later unchecked, so it
        /// can point at a box that is now off.
        /// </summary>
        private CheckBox LastChk;
        /// <summary>
        /// Multiple selection is allowed until MultiCheck is set to false.
        /// </summary>
        private bool MultiFlg = true;

        public ToothArrayControl()
        {
            InitializeComponent();

            // Starts on the adult panel, so ToothSize reads enAdult right after construction.
            this.rbnUpperAdult.IsChecked = true;

            // A plain placeholder keeps slot 0 non-null, so the subscription loop and
            // ResetForeground can walk the whole array, while indexes 1–56 still line up with
            // EnDentalPos.
            ToothArray[0] = new CheckBox();
            ToothArray[1] = this.chkUpperRight1;
            ToothArray[2] = this.chkUpperRight2;
            ToothArray[3] = this.chkUpperRight3;
            ToothArray[4] = this.chkUpperRight4;
            ToothArray[5] = this.chkUpperRight5;
            ToothArray[6] = this.chkUpperRight6;
            ToothArray[7] = this.chkUpperRight7;
            ToothArray[8] = this.chkUpperRight8;

            ToothArray[9] = this.chkUpperLeft1;
            ToothArray[10] = this.chkUpperLeft2;
            ToothArray[11] = this.chkUpperLeft3;
            ToothArray[12] = this.chkUpperLeft4;
            ToothArray[13] = this.chkUpperLeft5;
            ToothArray[14] = this.chkUpperLeft6;
            ToothArray[15] = this.chkUpperLeft7;
            ToothArray[16] = this.chkUpperLeft8;

            ToothArray[17] = this.chkLowerRight1;
            ToothArray[18] = this.chkLowerRight2;
            ToothArray[19] = this.chkLowerRight3;
            ToothArray[20] = this.chkLowerRight4;
            ToothArray[21] = this.chkLowerRight5;
            ToothArray[22] = this.chkLowerRight6;
            ToothArray[23] = this.chkLowerRight7;
            ToothArray[24] = this.chkLowerRight8;

            ToothArray[25] = this.chkLowerLeft1;
            ToothArray[26] = this.chkLowerLeft2;
            ToothArray[27] = this.chkLowerLeft3;
            ToothArray[28] = this.chkLowerLeft4;
            ToothArray[29] = this.chkLowerLeft5;
            ToothArray[30] = this.chkLowerLeft6;
            ToothArray[31] = this.chkLowerLeft7;
            ToothArray[32] = this.chkLowerLeft8;

            // These four items sit between the adult and child ranges, which is why ToothIndex and
            // ToothEnum handle them in a switch instead of by arithmetic.
            ToothArray[33] = this.chkUpperToothBWL;
            ToothArray[34] = this.chkUpperToothBWR;
            ToothArray[35] = this.chkLowerToothOCCL;
            ToothArray[36] = this.chkLowerToothETC;

            //乳歯
            ToothArray[37] = this.chkUpperRightA;
            ToothArray[38] = this.chkUpperRightB;
            ToothArray[39] = this.chkUpperRightC;
            ToothArray[40] = this.chkUpperRightD;
            ToothArray[41] = this.chkUpperRightE;

            ToothArray[42] = this.chkUpperLeftA;
            ToothArray[43] = this.chkUpperLeftB;
            ToothArray[44] = this.chkUpperLeftC;
            ToothArray[45] = this.chkUpperLeftD;
            ToothArray[46] = this.chkUpperLeftE;

            ToothArray[47] = this.chkLowerRightA;
            ToothArray[48] = this.chkLowerRightB;
            ToothArray[49] = this.chkLowerRightC;
            ToothArray[50] = this.chkLowerRightD;
            ToothArray[51] = this.chkLowerRightE;

            ToothArray[52] = this.chkLowerLeftA;
            ToothArray[53] = this.chkLowerLeftB;
            ToothArray[54] = this.chkLowerLeftC;
            ToothArray[55] = this.chkLowerLeftD;
            ToothArray[56] = this.chkLowerLeftE;

            // Every slot, the placeholder included, gets the Unchecked handler here; chk_Checked
            // is not attached in this loop.
            foreach (CheckBox chk in ToothArray)
            {
                if (chk != null)
                {
                    chk.Unchecked += new RoutedEventHandler(chk_Unchecked);
                }
            }
        }

        /// <summary>成人歯リストがチェックされた際に発生するイベント</summary>
        public event EventHandler AdultChecked;

        /// <summary>乳歯リストがチェックされた際に発生するイベント</summary>
        public event EventHandler ChildChecked;

        /// <summary>成人歯・乳歯リストRadioButtonのチェック切替時のイベント</summary>
        private void rbnAdultChild_Checked(object sender, RoutedEventArgs e)
        {
            // The same handler serves both radio buttons, so the sender decides which panel is
            // shown.
            if (sender.Equals(this.rbnUpperAdult))
            {
                this.Adult.Visibility = Visibility.Visible;     // 成人歯リストを表示
                this.Child.Visibility = Visibility.Hidden;      // 乳歯リストを非表示

                // Subscribers receive the radio button itself as the sender.
                if (AdultChecked != null) AdultChecked(sender, e);
            }

            else if (sender.Equals(this.rbnUpperChild))
            {
                this.Adult.Visibility = Visibility.Hidden;      // 成人歯リストを非表示
                this.Child.Visibility = Visibility.Visible;     // 乳歯リストを表示

                if (ChildChecked != null) ChildChecked(sender, e);
            }
        }

        /// <summary>成人歯・乳歯の選択状態 (set/get）</summary>
        public EnSize ToothSize
        {
            get
            {
                // IsChecked is nullable, so false and null both report enChild.
                if (rbnUpperAdult.IsChecked == true)
                    return EnSize.enAdult;
                else
                    return EnSize.enChild;
            }

            set
            {
                // Only one radio button is set; the other is not cleared here.
                if (value == EnSize.enAdult)
                    rbnUpperAdult.IsChecked = true;
                else
                    rbnUpperChild.IsChecked = true;
            }
        }

        /// <summary>成人歯・乳歯リストRadioButtonがunchecked状態になった時のイベント</summary>
        private void rbnAdultChild_Unchecked(object sender, RoutedEventArgs e)
        {
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>複数チェックを許可するかどうか (set/get）</summary>
        public bool MultiCheck
        {
            get
            {
                return this.MultiFlg;
            }

            set
            {
                // Turning multiple selection off keeps only LastChk checked; for example, with
                // boxes 3, 5 and 9 on and LastChk at 5, boxes 3 and 9 are cleared and each raises
                // Unchecked. If nothing was ever checked, LastChk is null and every box is
                // cleared.
                if (value == false) {
                    for (int i = (int)__MINI_TOOTH_NO; i <= __TOOTH_COUNT; i++) {
                        if (ToothArray[i] != LastChk) {
                            ToothArray[i].IsChecked = false;
                        }
                    }
                }
                this.MultiFlg = value;
            }
        }

        /// <summary>最後にチェックされている（歯式にマークがついてる）項目を取得する</summary>
        public AdrDb.EnDentalPos EnLastCheckedTooth
        {
            get
            {
                // The result is the raw array index; when LastChk is null it is not in the array
                // and the value is -1.
                return (AdrDb.EnDentalPos)Array.IndexOf(ToothArray, this.LastChk);
            }
        }

        /// <summary>最後にチェックされた項目を取得する</summary>
        public ToothArrayControl.EnTooth EnLastChecked
        {
            get
            {
                // An index that is not a tooth slot, such as -1 before any check, comes back as
                // enNotSelected.
                return ToothEnum(Array.IndexOf(this.ToothArray, this.LastChk));
            }
        }

        /// <summary>
        /// 歯式Button
        /// 外部から指定した１本の歯のリストの参照を取得する
        /// </summary>
        /// <param name="enTooth"></param>
        /// <returns></returns>
        public bool GetToothMode(ToothArrayControl.EnTooth enTooth)
        {
            // Any EnTooth with no slot, such as enNotSelected, maps to -1 and is rejected by this
            // range check.
            int index = ToothIndex(enTooth);
            if (index < (int)__MINI_TOOTH_NO || __TOOTH_COUNT < index) {
                return false;
            }
            // IsChecked.Value needs the box to be in a true or false state, not null.
            return ToothArray[index].IsChecked.Value;
        }

        /// <summary>
        /// 歯式Button
        /// 外部から指定した１本の歯のリストの参照を取得または設定する
        /// </summary>
        /// <param name="enTooth"></param>
        /// <returns></returns>
        public void SetToothMode(ToothArrayControl.EnTooth enTooth, bool blnMode)
        {
            int index = ToothIndex(enTooth);
            if (index < (int)__MINI_TOOTH_NO || __TOOTH_COUNT < index) {
                return;
            }
            // Setting a new state raises the box's Checked or Unchecked handlers as if the user
            // had clicked it.
            ToothArray[index].IsChecked = blnMode;
        }

        /// <summary>
        /// Converts an EnTooth to its array slot: chkUpperRight1 (0) gives 1, chkLowerLeft8 (31)
        /// gives 32, chkUpperRightA (32) gives 37 and chkLowerLeftE (51) gives 56. The four extra
        /// items are matched first because their enum values 52–55 follow the child teeth and list
        /// BWR before BWL, while their slots are 33–36 with BWL at 33.
        /// </summary>
        private static int ToothIndex(EnTooth enTooth)
        {
            switch (enTooth)
            {
                case EnTooth.chkUpperToothBWL: return 33;
                case EnTooth.chkUpperToothBWR: return 34;
                case EnTooth.chkLowerToothOCCL: return 35;
                case EnTooth.chkLowerToothETC: return 36;
            }
            int n = (int)enTooth;
            if (0 <= n && n <= 31) return n + 1;
            if (32 <= n && n <= 51) return n + 5;
            return -1;
        }

        /// <summary>
        /// Inverse of ToothIndex: slot 42 gives 42 − 5 = 37, chkUpperLeftA; slot 0, -1 or anything
        /// above 56 gives enNotSelected.
        /// </summary>
        private static EnTooth ToothEnum(int index)
        {
            if (1 <= index && index <= 32) return (EnTooth)(index - 1);
            if (37 <= index && index <= 56) return (EnTooth)(index - 5);
            switch (index)
            {
                case 33: return EnTooth.chkUpperToothBWL;
                case 34: return EnTooth.chkUpperToothBWR;
                case 35: return EnTooth.chkLowerToothOCCL;
                case 36: return EnTooth.chkLowerToothETC;
            }
            return EnTooth.enNotSelected;
        }

        /// <summary>
        /// 歯式Button
        /// 今回指定した複数の歯のリストの参照を取得する
        /// </summary>
        /// <param name="enTooth"></param>
        /// <returns></returns>
        public List<ToothArrayControl.EnTooth> EnLastChecks
        {
            get
            {
                List<ToothArrayControl.EnTooth> list = new List<ToothArrayControl.EnTooth>();
                // The list follows slot order, so adult teeth come first, then the four extra
                // items, then child teeth, whatever order they were clicked in.
                for (int i = (int)__MINI_TOOTH_NO; i <= __TOOTH_COUNT; i++) {
                    if (ToothArray[i].IsChecked == true) {
                        list.Add(ToothEnum(i));
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// 歯式Button
        /// 今回指定した複数の歯のリストの参照を取得する
        /// </summary>
        /// <param name="enTooth"></param>
        /// <returns></returns>
        public List<AdrDb.EnDentalPos> EnCheckToothList
        {
            get
            {
                List<AdrDb.EnDentalPos> list = new List<AdrDb.EnDentalPos>();
                // Same scan as EnLastChecks, but it returns the slot numbers themselves as
                // EnDentalPos values.
                for (int i = (int)__MINI_TOOTH_NO; i <= __TOOTH_COUNT; i++) {
                    if (ToothArray[i].IsChecked == true) {
                        list.Add((AdrDb.EnDentalPos)i);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// 外部から指定した１本の歯のIsChecked値を設定する
        /// </summary>
        /// <param name="enTooth"></param>
        /// <returns></returns>
        public void SetIsChecked(AdrDb.EnDentalPos enTooth, bool blnMode)
        {
            // Positions outside 1–56 are ignored without error.
            if (enTooth < __MINI_TOOTH_NO || __TOOTH_COUNT < (int)enTooth) {
                return;
            }
            ToothArray[(int)enTooth].IsChecked = blnMode;
        }

        /// <summary>
        /// 外部から指定した１本の歯のIsChecked値を取得する
        /// </summary>
        /// <param name="enTooth"></param>
        /// <returns></returns>
        public bool GetIsChecked(AdrDb.EnDentalPos enTooth)
        {
            if (enTooth < __MINI_TOOTH_NO || __TOOTH_COUNT < (int)enTooth) {
                return false;
            }
            return ToothArray[(int)enTooth].IsChecked.Value;
        }

        /// <summary>
        /// 外部から指定した１本の歯のForeground（色）を変更する
        /// オレンジ色
        /// </summary>
        /// <param name="enTooth"></param>
        /// <returns></returns>
        public void SetOrangeForeground(AdrDb.EnDentalPos enTooth)
        {
            if (enTooth < __MINI_TOOTH_NO || __TOOTH_COUNT < (int)enTooth) {
                return;
            }
            // Only the Tag string changes; the check state is left alone.
            ToothArray[(int)enTooth].Tag = "Orange";
        }

        public void SetGrayForeground(AdrDb.EnDentalPos enTooth)
        {
            if (enTooth < __MINI_TOOTH_NO || __TOOTH_COUNT < (int)enTooth) {
                return;
            }
            // Clearing Tag undoes SetOrangeForeground for this one box.
            ToothArray[(int)enTooth].Tag = null;
        }

        /// <summary>
        /// 歯の画面表示を初期化する
        /// !!Tagのみをクリアしているので、IsCheckedはクリアされない点に注意
        /// </summary>
        /// <param name="enTooth"></param>
        /// <returns></returns>
        public void ResetForeground()
        {
            // Walks every slot, the placeholder included, and leaves each check state as it was.
            foreach (CheckBox chk in this.ToothArray) {
                chk.Tag = null;
            }
        }
        #region 謎

        /// <summary>歯の項目の種類（Enum）</summary>
        public enum EnTooth : int
        {
            ///<summary>選択状態なし（歯式以外の項目を選択した状態）</summary>
            enNotSelected = -1
            , chkUpperRight1 = 0
            , chkUpperRight2
            , chkUpperRight3
            , chkUpperRight4
            , chkUpperRight5
            , chkUpperRight6
            , chkUpperRight7
            , chkUpperRight8
            , chkUpperLeft1
            , chkUpperLeft2
            , chkUpperLeft3
            , chkUpperLeft4
            , chkUpperLeft5
            , chkUpperLeft6
            , chkUpperLeft7
            , chkUpperLeft8
            , chkLowerRight1
            , chkLowerRight2
            , chkLowerRight3
            , chkLowerRight4
            , chkLowerRight5
            , chkLowerRight6
            , chkLowerRight7
            , chkLowerRight8
            , chkLowerLeft1
            , chkLowerLeft2
            , chkLowerLeft3
            , chkLowerLeft4
            , chkLowerLeft5
            , chkLowerLeft6
            , chkLowerLeft7
            , chkLowerLeft8
            , chkUpperRightA
            , chkUpperRightB
            , chkUpperRightC
            , chkUpperRightD
            , chkUpperRightE
            , chkUpperLeftA
            , chkUpperLeftB
            , chkUpperLeftC
            , chkUpperLeftD
            , chkUpperLeftE
            , chkLowerRightA
            , chkLowerRightB
            , chkLowerRightC
            , chkLowerRightD
            , chkLowerRightE
            , chkLowerLeftA
            , chkLowerLeftB
            , chkLowerLeftC
            , chkLowerLeftD
            , chkLowerLeftE
            , chkUpperToothBWR
            , chkUpperToothBWL
            , chkLowerToothOCCL
            , chkLowerToothETC
        }

        #endregion

        #region Checked/Uncheckedイベントハンドラー
        /// <summary>いずれかの歯の項目がチェックされた際に発生するイベント</summary>
        public event EventHandler Checked;

        /// <summary>いずれかの歯の項目のチェックがオフにされた際に発生するイベント</summary>
        public event EventHandler Unchecked;

        /// <summary>いずれかの歯の項目をチェックオンにしたときのイベントハンドラー</summary>
        private void chk_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox chk = (CheckBox)sender;

            // 最終チェックされた項目を保存
            this.LastChk = (CheckBox)sender;

            // The sender passed on is the box's slot, boxed as an EnDentalPos, not the CheckBox; a
            // box outside the array would give -1.
            if (Checked != null) Checked(((AdrDb.EnDentalPos)Array.IndexOf((object[])this.ToothArray, sender as object)), e);

            // In multiple-selection mode the other boxes keep their state.
            if (this.MultiFlg)
                return;
            // 単一選択モードなら、最終選択されたもの以外の選択状態を解除する
            for (int i = (int)__MINI_TOOTH_NO; i <= __TOOTH_COUNT; i++) {
                // Each box cleared here that was checked raises chk_Unchecked in turn, so the
                // Unchecked subscribers are notified once for every tooth dropped.
                if (ToothArray[i] != chk) {
                    ToothArray[i].IsChecked = false;
                }
            }
        }

        /// <summary>いずれかの歯の項目のチェックをオフにしたときのイベントハンドラー</summary>
        private void chk_Unchecked(object sender, RoutedEventArgs e)
        {
            if (Unchecked != null)
            {
                // As in chk_Checked, the sender passed on is the slot number, not the CheckBox.
                Unchecked(((AdrDb.EnDentalPos)Array.IndexOf((object[])this.ToothArray, sender as object)), e);
            }
        }

        #endregion

    }
}
