/*
 * Wraps an editable combo box that holds an integer between a minimum and a maximum, where the
 * text may be typed or chosen from a list. refresh checks typed text on each preview keystroke and
 * on losing focus. Text that is too long, not numeric, or out of range is replaced by the last
 * accepted value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;

namespace LanvoTor
{
	public partial class EditableBlueComboBoxW95H25 : UserControl
	{
		int _nValue = 0;

		int _nMinValue = 0;
		int _nMaxValue = 900;
		int _nMaxLength = 3;

        public EditableBlueComboBoxW95H25()
        {
            InitializeComponent();
        }

        #region プロパティ
        public int Value
        { get { return _nValue; } set { if (value <= _nMaxValue && value >= _nMinValue) _nValue = value; cboBlueCbo.Text = _nValue.ToString(); } }

        public int MinValue
        { get { return _nMinValue; } set { _nMinValue = value; } }

        public int MaxValue
        { get { return _nMaxValue; } set { _nMaxValue = value; _nMaxLength = Convert.ToString(_nMaxValue).Length; } }
        #endregion

        #region メソッド
        public void AddItem(Object item)
        {
            double doubleTmp;
            //数値判定
            if (!double.TryParse((string)item, out doubleTmp))
            {
                return;
            }
            //値の範囲判定
            int nVal = Convert.ToInt32(Convert.ToDouble((string)item));
            if (_nMinValue > nVal || _nMaxValue < nVal)
            {
                return;
            }
            cboBlueCbo.Items.Add(item);
        }

        public void RemoveItem(int Idx)
        {
            cboBlueCbo.Items.RemoveAt(Idx);
        }

        public Object GetItem(int indx)
        {
            return cboBlueCbo.Items.GetItemAt(indx);
        }

        public int GetIndex(Object Item)
        {
            return cboBlueCbo.Items.IndexOf(Item);
        }

        public Object GetSelectItem()
        {
            if (cboBlueCbo.Text == "")
            {
                return null;
            }
            return cboBlueCbo.Text;
        }

        public int GetSelectIndex()
        {
            return cboBlueCbo.SelectedIndex;
        }

        public void SetSelectedItem(int idx)
        {
            //選択なしを設定した場合は文字列を空にする
            if (idx < 0)
            {
                cboBlueCbo.Text = "";
            }
            
            cboBlueCbo.SelectedIndex = idx;
        }
        #endregion

		#region イベント
		
		/// <summary>
		/// コンボボックス文字変更イベント
		/// </summary>
		private void TxtBox_TextChanged(object sender, TextChangedEventArgs e)
		{
		}

		private void cboBlueCbo_TextInput(object sender, TextCompositionEventArgs e)
		{
		}

        private void cboBlueCbo_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // PreviewTextInput fires before the typed character reaches Text, so this checks the
            // text as it stood before the keystroke.
            refresh();
        }

        private void cboBlueCbo_LostFocus(object sender, RoutedEventArgs e)
        {
            refresh();
        }

        private void refresh()
        {
			//文字列が空の場合は最小値を採用
            if (cboBlueCbo.Text == "")
            {
                _nValue = _nMinValue;
                return ;
            }

            //入力された文字列が最大入力桁以内かつ整数変換可能かつ範囲内か
            double doubleTmp;	//判定用
            // Example with the range 0 to 900: "2.6" passes and stores 3, "1000" fails on length,
            // and "-5" fails on range, so in the last two cases the previous value is written
            // back.
            if (cboBlueCbo.Text.Length <= _nMaxLength
                && double.TryParse(cboBlueCbo.Text, out doubleTmp)
                && Math.Round(doubleTmp) <= _nMaxValue
                && Math.Round(doubleTmp) >= _nMinValue)
            {
                _nValue = Convert.ToInt32(Convert.ToDouble(cboBlueCbo.Text));
            }

            cboBlueCbo.Text = _nValue.ToString();
        }
		#endregion

        #region イベント定義
        public event EventHandler SelectionChanged;

        private void cboBlueCbo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (SelectionChanged != null)
            {
                // The inner combo box, not this control, is passed as the sender.
                SelectionChanged(sender, e);
            }
        }
        #endregion
    }
}
