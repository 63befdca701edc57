/*
 * Small modal choice between filters. Select stores whether the btnSharp toggle is checked in
 * SharpSelected and closes with true. Cancel closes with false and holds the initial focus.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace LanvoTor
{
    /// <summary>
    /// SelectFilter.xaml の相互作用ロジック
    /// </summary>
    public partial class SelectFilter : Window
    {
        /// <summary>
        /// Read by the caller after a true result; only Select assigns it, so it stays at its
        /// default false when the dialog is cancelled.
        /// </summary>
        internal bool SharpSelected { get; set; }
        internal SelectFilter()
        {
            try
            {
                InitializeComponent();
                this.Height = grdMain.Height;
                // The window takes its size from the XAML grid; if InitializeComponent throws, the
                // exception is passed to AdrException.Process and construction still completes.
                this.Width = grdMain.Width;
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void Header_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                this.DragMove();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void btnSelect_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // IsChecked is a nullable bool, so the indeterminate state (null) counts as not
                // selected.
                this.SharpSelected = btnSharp.IsChecked == true;

                this.DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.DialogResult = false;
                this.Close();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                //ALTキーとの同時押し
                if ((e.KeyboardDevice.Modifiers & System.Windows.Input.ModifierKeys.Alt) == System.Windows.Input.ModifierKeys.Alt)
                {
                    //押下キーを処理済みにする
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // With Cancel focused on load, a key that activates the focused button, such as Space,
            // cancels rather than applying a filter.
            this.btnCancel.Focus();
        }
    }
}
