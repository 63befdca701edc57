/*
 * A WPF pager that keeps the current page within 1..MaxPage, shows it as zero-padded "current/max"
 * text, and enables the previous and next buttons only when a step is possible. The Page setter
 * and both button handlers change the page, call refresh, then raise PageChanged.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace LanvoTor
{
    /// <summary>
    /// PageUpDown.xaml の相互作用ロジック
    /// </summary>
    public partial class PageUpDown : UserControl
    {
        int _nPage = 1;
        int _nMaxPage = 1;
        public PageUpDown()
        {
            InitializeComponent();
            refresh();
        }
        public event EventHandler PageChanged;
        public int MaxPage
        {
            get
            {
                return _nMaxPage;
            }
            set
            {
                // Clamped to 1..999, so 1500 becomes 999 and 0 becomes 1; a smaller maximum pulls
                // the page down without raising PageChanged.
                _nMaxPage = Math.Max(Math.Min(value, 999), 1);
                _nPage = Math.Min(_nPage, _nMaxPage);
                refresh();
            }
        }
        public int Page
        {
            get
            {
                return _nPage;
            }
            set
            {
            int nPageOld = _nPage;
            // Value 7 with MaxPage 5 gives 5; the event fires only if the clamped page differs.
            _nPage = Math.Max(Math.Min(value, _nMaxPage), 1);
                refresh();
                if ((_nPage != nPageOld) && (PageChanged != null)) { PageChanged(this, new EventArgs()); }
            }
        }

        private void btnPrevPage_Click(object sender, RoutedEventArgs e)
        {
            if (_nPage > 1)
            {
                _nPage--;
                refresh();
                // Passes the button as sender, not this control.
                if (PageChanged != null) PageChanged(sender, e);
            }
        }

        private void btnNextPage_Click(object sender, RoutedEventArgs e)
        {
            if (_nPage < _nMaxPage)
            {
                _nPage++;
                refresh();
                if (PageChanged != null) PageChanged(sender, e);
            }
        }
        private void refresh()
        {
            // Page 7 of 12 shows "007/012".
            PagePresenter.Content = (_nPage.ToString("D3") + "/" + _nMaxPage.ToString("D3"));
            btnPrevPage.IsEnabled = (_nPage > 1);
            btnNextPage.IsEnabled = (_nPage < _nMaxPage);
        }
    }
}
