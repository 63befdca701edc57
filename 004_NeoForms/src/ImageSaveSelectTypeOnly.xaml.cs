/*
 * Dialog window where the user picks BMP or JPEG and, for JPEG, a quality value. CreateWindow
 * hands out one shared instance, and the Closing handler clears it so the next call builds a new
 * window. The select and close buttons report the choice through DialogResult. The caller then
 * reads Format and JpegQuality from the same instance. Errors in the handlers go to
 * AdrException.Process instead of propagating.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
namespace LanvoTor
{
    /// <summary>
    /// 画像保存ウィンドウ クラス
    /// </summary>
    public partial class ImageSaveSelectTypeOnly : Window
    {
        public enum enFormat
        {
            enBmp = 0,
            enJpg = 1
        }

        /// <summary>
        /// Shared instance returned by CreateWindow, so repeated calls get the same window until it
        /// starts closing.
        /// </summary>
        public static ImageSaveSelectTypeOnly _WindowInstance;
        public static bool _blnIsShow;

        public ImageSaveSelectTypeOnly()
        {
            this.InitializeComponent();
        }

        public static ImageSaveSelectTypeOnly CreateWindow()
        {
            try {
                if (_WindowInstance == null) {
                    _WindowInstance = new ImageSaveSelectTypeOnly();
                }
            }
            catch (Exception ex) {
                // After a failed construction the method still returns _WindowInstance, which is
                // null if no window existed before.
                AdrException.Process(ex);
            }

            return _WindowInstance;
        }

        #region プロパティ

        /// <summary>
        /// JPEG品質値設定／取得
        /// </summary>
        public int JpegQuality
        {
            set
            {
                this.ucQualityValue.Value = value;
            }
            get
            {
                return this.ucQualityValue.Value;
            }
        }

        /// <summary>
        /// ファイル形式取得
        /// </summary>
        public enFormat Format
        {
            get
            {
                // IsChecked is a nullable bool, so Value throws if the button is indeterminate;
                // any state other than BMP checked reports enJpg.
                if (this.rboSaveBmp.IsChecked.Value) {
                    return enFormat.enBmp;
                } else {
                    return enFormat.enJpg;
                }
            }
    }

        #endregion

        #region イベントハンドラ
        private void rboSaveJpg_Checked(object sender, RoutedEventArgs e)
        {
            try {
                // Checked can fire while InitializeComponent is still building the element tree,
                // before ucQualityValue is assigned, so that early call is skipped.
                if (this.ucQualityValue == null) return;
                this.ucQualityValue.IsEnabled = true;
            }
            catch (Exception ex) {
                AdrException.Process(ex);
            }
        }

        private void rboSaveBmp_Checked(object sender, RoutedEventArgs e)
        {
            try {
                if (this.ucQualityValue == null) return;
                // Quality only applies to JPEG, so the control is disabled while BMP is selected
                // and re-enabled by the JPEG handler.
                this.ucQualityValue.IsEnabled = false;
            }
            catch (Exception ex) {
                AdrException.Process(ex);
            }
        }

        private void btnSelect_Click(object sender, RoutedEventArgs e)
        {
            try {
                // Setting DialogResult throws if the window was not opened with ShowDialog; that
                // exception is caught below and Close is then skipped.
                this.DialogResult = true;
                this.Close();
            }
            catch (Exception ex) {
                AdrException.Process(ex);
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            try {
                this.DialogResult = false;
                this.Close();
            }
            catch (Exception ex) {
                AdrException.Process(ex);
            }
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.btnClose.Focus();
        }

        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try {
                // DragMove throws unless the left mouse button is down, which the catch absorbs.
                this.DragMove();
            }
            catch (Exception ex) {
                AdrException.Process(ex);
            }
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try {
                // Key presses with Alt held are marked handled so later handlers on the route
                // ignore them.
                if ((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) != 0) {
                    e.Handled = true;
                }
            }
            catch (Exception ex) {
                AdrException.Process(ex);
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try {
                // Clearing the shared instance matters because a closed Window cannot be shown
                // again; the next CreateWindow then builds a fresh one.
                _WindowInstance = null;
                _blnIsShow = false;
            }
            catch (Exception ex) {
                AdrException.Process(ex);
            }
        }
        #endregion
    }

}
