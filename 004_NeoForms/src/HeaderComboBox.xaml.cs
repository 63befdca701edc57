/*
 * Wraps a header text block and a combo box in one user control, passing size, text, item and
 * selection calls straight through to the inner controls. The UseItemTemplate setter stores a flag
 * that both ItemsSource overloads check, so it must be set to true before either overload can bind
 * a dictionary; otherwise those calls do nothing. Selection changes on the combo box are raised
 * again as SelectionChangedUc with the original sender and arguments.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace LanvoTor
{
    /// <summary>
    /// HeaderComboBox.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class HeaderComboBox : UserControl
    {
        /// <summary>
        /// Written only by UseItemTemplate and read only by the ItemsSource overloads; it starts
        /// false, so dictionary binding is ignored until the template is turned on.
        /// </summary>
        private bool _blnUseTemplate = false;

        public event EventHandler SelectionChangedUc;

        public HeaderComboBox()
        {
            InitializeComponent();
        }

        #region [ Properities ]

        public double HeaderWidth 
        {
            get { return this.grdHeader.Width; }
            set { this.grdHeader.Width = value; }
        }

        public string HeaderText
        {
            get { return this.txbHeader.Text; }
            set { this.txbHeader.Text = value; }
        }

        public bool   UseItemTemplate
        {
            set 
            {
                this._blnUseTemplate = value;
                if (this._blnUseTemplate)
                {
                    // FindResource throws if no resource with this key is found on this control or
                    // its ancestors.
                    this.cboBlueCbo.ItemTemplate = (DataTemplate)FindResource("ItemTemplate");
                }
                else
                {
                    this.cboBlueCbo.ItemTemplate = null;
                }
            }
        }

        public ItemCollection Items
        {
            get { return this.cboBlueCbo.Items; }
        }

        #endregion

        #region [ Event Function ]
        private void cboBlueCbo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The sender passed on is the inner combo box, not this control; when there are no
            // subscribers, nothing is raised.
            if (this.SelectionChangedUc != null) SelectionChangedUc(sender, e);
        }

        #endregion

        #region [ Methods ]

        public void ItemsSource(SortedDictionary<string, string> dicItem)
        {
            if (this._blnUseTemplate)
            {
                // Each bound item is a KeyValuePair in key order; WPF throws if Items already
                // holds entries added through AddItem.
                this.cboBlueCbo.ItemsSource = dicItem;
            }
        }

        public void ItemsSource(SortedDictionary<int, string> dicItem)
        {
            if (this._blnUseTemplate)
            {
                this.cboBlueCbo.ItemsSource = dicItem;
            }
        }

        public void SetHeaderWidth(double widthvalue)
        {
            this.grdHeader.Width = widthvalue;
        }

        public void AddItem(object item)
        {
            this.cboBlueCbo.Items.Add(item);
        }

        public void RemoveItem(int Idx)
        {
            this.cboBlueCbo.Items.RemoveAt(Idx);
        }

        public object GetItem(int indx)
        {
            return this.cboBlueCbo.Items.GetItemAt(indx);
        }

        public int GetIndex(object Item)
        {
            return this.cboBlueCbo.Items.IndexOf(Item);
        }

        public object GetSelectItem()
        {
            return this.cboBlueCbo.SelectedItem;
        }

        public int GetSelectIndex()
        {
            return this.cboBlueCbo.SelectedIndex;
        }

        public void SetSelectedItem(int idx)
        {
            // Does the same as SetSelectedIndex; passing -1 clears the selection.
            this.cboBlueCbo.SelectedIndex = idx;
        }


        public void SetSelectedIndex(int idx)
        {
            this.cboBlueCbo.SelectedIndex = idx;
        }

        public void SetSelectedValue(object objValue)
        {
            this.cboBlueCbo.SelectedValue = objValue;
        }

        public void SetSelectedItem(object objValue)
        {
            this.cboBlueCbo.SelectedItem = objValue;
        }

        #endregion
    }
}
