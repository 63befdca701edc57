/*
 * Wraps a combo box as an integer entry field kept between MinValue and MaxValue. On each text
 * input and on losing focus, refresh checks the typed text and accepts it only when it is short
 * enough, numeric and in range; otherwise it writes the last accepted value back into the box. The
 * item accessors work on the same inner combo box, and its selection changes are passed on through
 * SelectionChanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LanvoTor
{
    /// <summary>
    /// EditableBlueComboBox.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class EditableBlueComboBox : UserControl
    {
        private event EventHandler selectionChanged;
        public event EventHandler SelectionChanged
        {
            add { selectionChanged += value; }
            remove { selectionChanged -= value; }
        }


        private int _nValue = 0;
        public int Value
        {
            get { return _nValue; }
            set 
            {
                // Out-of-range values are ignored, but the text is still rewritten, so the display
                // returns to the stored value.
                if (value <= _nMaxValue && value >= _nMinValue)
                {
                    _nValue = value;
                }
                cboBlueCbo.Text = _nValue.ToString();
            }
        }


        private int _nMinValue = 0;
        public int MinValue
        {
            get { return _nMinValue; }
            // Changing the minimum does not adjust the current value or its text.
            set { _nMinValue = value; }
        }

        private int _nMaxValue = 900;
        /// <summary>
        /// Character count of MaxValue, used as the longest text refresh accepts; 900 gives 3.
        /// </summary>
        private int _nMaxLength = 3;
        public int MaxValue
        {
            get { return _nMaxValue; }
            set 
            { 
                _nMaxValue = value;
                // Counts the characters of the number, so a maximum of 1500 allows four and a
                // negative maximum counts its sign.
                _nMaxLength = Convert.ToString(_nMaxValue).Length;
            }
        }

        public EditableBlueComboBox()
        {
            InitializeComponent();
        }

        public void AddItem(object item)
        {
            double tempdbl;
            // The item must be a string or the cast fails; non-numeric or out-of-range items are
            // dropped without notice.
            if (!double.TryParse((string)item, out tempdbl)) return;
            // Convert.ToInt32 rounds to the nearest value, so with a maximum of 900, "900.4" is
            // kept and "900.6" is dropped.
            if ((Convert.ToInt32(Convert.ToDouble((string)item)) > _nMaxValue))return;
            if ((Convert.ToInt32(Convert.ToDouble((string)item) )< _nMinValue))return;
            cboBlueCbo.Items.Add(item);
        }
        public void RemoveItem(int Idx)
        {
            cboBlueCbo.Items.RemoveAt(Idx);
        }
        public object GetItem(int indx)
        {
            return cboBlueCbo.Items.GetItemAt(indx);
        }
        public int GetIndex(object Item)
        {
           return cboBlueCbo.Items.IndexOf(Item);
        }
        public object GetSelectItem()
        {
            // Returns the edited text, not the item object, and null when the box is empty.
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
            // A negative index also clears any typed text.
            if (idx < 0)
            {
                cboBlueCbo.Text = "";
            }
            cboBlueCbo.SelectedIndex = idx;
        }

        private void TxtBox_TextChanged(object sender, TextChangedEventArgs e)
        {
        }
        private void cboBlueCbo_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // PreviewTextInput is raised before the typed character is inserted, so this checks
            // the text as it was before the keystroke.
            refresh();
        }

        private void cboBlueCbo_LostFocus(object sender, RoutedEventArgs e)
        {
            refresh();
        }

        private void refresh()
        {
            // Empty text sets the value to the minimum but leaves the box empty.
            if (cboBlueCbo.Text == "")
            {
                _nValue = _nMinValue;
                return;
            }
            double tempdbl;
            // Example with a maximum of 900: "950" parses but fails the range check, "12.5" is too
            // long, and "1e2" passes as 100.
            if ((cboBlueCbo.Text.Length <= _nMaxLength) && (double.TryParse(cboBlueCbo.Text, out tempdbl)))
            {
                if ((Math.Round(tempdbl) <= _nMaxValue) && (Math.Round(tempdbl) >= _nMinValue))
                {
                    _nValue = Convert.ToInt32(Convert.ToDouble(cboBlueCbo.Text));
                }
            }
            // Anything rejected is replaced by the last accepted value.
            cboBlueCbo.Text = _nValue.ToString();
        }

        private void cboBlueCbo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (selectionChanged != null)
            {
                // The sender passed on is the inner combo box, not this control.
                selectionChanged(sender, e);
            }
        }
    }
}
