/*
 * Implements an on-screen ten-key pad that edits whichever TextBox was last assigned to Target. It
 * inserts digits at the caret, runs Backspace and Delete through WPF editing commands, and hides
 * itself on Enter or on a click of its border. Physical digit keys caught in the preview handler
 * follow the same insert path as the on-screen buttons. Zip links two boxes so that backspacing in
 * an empty second box jumps back to the first.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace LanvoTor
{
    public partial class TenKeyControlForPatient : UserControl
    {
        public TenKeyControlForPatient()
        {
            InitializeComponent();
        }

        private TextBox _senderTxb;
        /// <summary>
        /// Both getter branches return the field, so the getter returns null until a box is
        /// assigned.
        /// </summary>
        public TextBox Target
        {
            get
            {
                if (_senderTxb == null)
                    return null;
                else
                    return _senderTxb;
            }
            set
            {
                this._senderTxb = value;
            }
        }

        private bool _blnZip = false;
        private object _senderTxbPost1 = null;
        private object _senderTxbPost2 = null;
        /// <summary>
        /// Stores the pair used by key_BS_Click, and the flag turns that jump-back behaviour on or
        /// off.
        /// </summary>
        public void Zip(TextBox txbZip1, TextBox txbZip2, bool blnZip)
        {
            _blnZip = blnZip;
            _senderTxbPost1 = txbZip1;
            _senderTxbPost2 = txbZip2;
        }

        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Visibility = Visibility.Collapsed;
        }

        private void ucTenkey_UserClick(object sender, EventArgs e)
        {
            if (_senderTxb == null) return;
            
            int cursor = this._senderTxb.SelectionStart;
            int selectionLength = this._senderTxb.SelectionLength;
            // Typed input replaces any selected text first, e.g. text 123 with caret 1 and
            // selection length 1 becomes 13.
            _senderTxb.Text = _senderTxb.Text.Remove(cursor, selectionLength);

            // The limit is checked after the selection is removed, so a full box can still swap a
            // selected character.
            if (_senderTxb.Text.Length < _senderTxb.MaxLength)
            {
                // The button's Content is the inserted text, so with 13 and caret 1, pressing 5
                // yields 153.
                _senderTxb.Text = _senderTxb.Text.Substring(0, cursor) + ((Button)sender).Content.ToString() + _senderTxb.Text.Substring(cursor);
                // Assigning Text moves the caret, so it is put back just after the inserted
                // character, here at 2.
                this._senderTxb.SelectionStart = cursor + 1;
            }

            _senderTxb.Focus();
        }

        private void key_BS_Click(object sender, RoutedEventArgs e)
        {
            if (_senderTxb == null) return;

            // This applies only to the second zip box when it is empty: focus returns to the first
            // box with the caret at 3, and nothing is deleted.
            if (_blnZip && _senderTxb.Equals(_senderTxbPost2) && _senderTxb.Text == "")
            {
                ((TextBox)_senderTxbPost1).Focus();
                ((TextBox)_senderTxbPost1).SelectionStart = 3;
                return;
            }

            EditingCommands.Backspace.Execute(null, this._senderTxb);
            _senderTxb.Focus();
        }

        private void key_DEL_Click(object sender, RoutedEventArgs e)
        {
            if (_senderTxb == null) return;
            EditingCommands.Delete.Execute(null, this._senderTxb);
            _senderTxb.Focus();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (_senderTxb == null) return;
            int cursor = this._senderTxb.SelectionStart;
            switch (e.Key)
            {
                case Key.Back :
                    EditingCommands.Backspace.Execute(null, this._senderTxb);
                    break;
                case Key.Delete :
                    EditingCommands.Delete.Execute(null, this._senderTxb);
                    break;
                default :
                    string strKey = e.Key.ToString();

                    // Key names such as D7 or NumPad7 match and their trailing digit becomes the
                    // text, while any other key leaves the box unchanged.
                    Regex rx = new Regex("^(D|NumPad)([0-9])$");
                    Match match = rx.Match(strKey);
                    if (match.Success)
                    {
                        strKey = strKey.Substring(strKey.Length - 1);
                    }
                    else
                    {
                        break;
                    }

                    _senderTxb.Text = _senderTxb.Text.Remove(cursor, this._senderTxb.SelectionLength);
                    
                    if (_senderTxb.Text.Length < _senderTxb.MaxLength)
                    {
                        _senderTxb.Text = _senderTxb.Text.Substring(0, cursor) + strKey + _senderTxb.Text.Substring(cursor);
                        this._senderTxb.SelectionStart = cursor + strKey.Length;
                    }

                    break;
            }
        }

        public event EventHandler EnterClicked;
        private void btnEnter_Click(object sender, RoutedEventArgs e)
        {
            if (_senderTxb == null) return;

            _senderTxb.Focus();
            this.Visibility = Visibility.Collapsed;
            if (EnterClicked != null)
            {
                // Subscribers receive the target TextBox as sender and null event args.
                EnterClicked(this._senderTxb, null);
            }
        }
    }
}
