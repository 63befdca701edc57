/*
 * Wraps one inner combo box, cboBlueCbo, and forwards item access, selection and selection-change
 * notification to it. Items are either added one by one or supplied as a sorted dictionary through
 * ItemsSource. The dictionary is bound only after UseItemTemplate has been set true, because both
 * ItemsSource overloads check the flag that the setter writes. The inner SelectionChanged is
 * re-raised as SelectionChangedUc.
 */
using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;

namespace LanvoTor {
    public partial class NoHeaderComboBox : UserControl {
        /// <summary>
        /// Only the UseItemTemplate setter writes this flag, and while it is false both ItemsSource
        /// overloads do nothing.
        /// </summary>
        private bool _blnUseTemplate = false;

        public NoHeaderComboBox() {
            InitializeComponent();
        }

        public bool UseItemTemplate {
            set {
                this._blnUseTemplate = value;
                if (this._blnUseTemplate) {
                    // FindResource throws if no resource keyed "ItemTemplate" is found.
                    this.cboBlueCbo.ItemTemplate = (DataTemplate)this.FindResource("ItemTemplate");
                } else {
                    this.cboBlueCbo.ItemTemplate = null;
                }
            }
        }

        public ItemCollection Items {
            get {
                return this.cboBlueCbo.Items;
            }
        }
        
        public void ItemsSource(SortedDictionary<string, string> dicItem) {
            if (this._blnUseTemplate) {
                // A bound dictionary yields KeyValuePair items, and binding throws if Items
                // already holds added entries.
                this.cboBlueCbo.ItemsSource = dicItem;
            }
        }

        public void ItemsSource(SortedDictionary<int, string> dicItem) {
            if (this._blnUseTemplate) {
                this.cboBlueCbo.ItemsSource = dicItem;
            }
        }

        public void AddItem(object item) {
            // Adding throws while an ItemsSource is bound.
            this.cboBlueCbo.Items.Add(item);
        }

        public void RemoveItem(int Idx) {
            this.cboBlueCbo.Items.RemoveAt(Idx);
        }

        public object GetItem(int indx) {
            return this.cboBlueCbo.Items.GetItemAt(indx);
        }

        public int GetIndex(object Item) {
            return this.cboBlueCbo.Items.IndexOf(Item);
        }

        public object GetSelectItem() {
            return this.cboBlueCbo.SelectedItem;
        }

        public int GetSelectIndex() {
            return this.cboBlueCbo.SelectedIndex;
        }

        /// <summary>
        /// This overload sets the index, and -1 clears the selection.
        /// </summary>
        public void SetSelectedItem(int idx) {
            this.cboBlueCbo.SelectedIndex = idx;
        }

        public void SetSelectedIndex(int idx) {
            this.cboBlueCbo.SelectedIndex = idx;
        }

        public void SetSelectedValue(object objValue) {
            this.cboBlueCbo.SelectedValue = objValue;
        }

        public void SetSelectedItem(object objValue) {
            this.cboBlueCbo.SelectedItem = objValue;
        }

        public event EventHandler SelectionChangedUc;
        /// <summary>
        /// Passes the inner combo box as sender, along with the original event args.
        /// </summary>
        private void cboBlueCbo_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (this.SelectionChangedUc != null) {
                this.SelectionChangedUc(sender, e);
            }
        }

    }
}
