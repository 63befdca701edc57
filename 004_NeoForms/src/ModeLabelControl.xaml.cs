/*
 * Shows the current imaging mode as one visible mode button plus a localized label, and forwards
 * clicks on the mode buttons. Setting PhotoMode first hides every button and blanks both labels.
 * It then reveals only the button for the chosen mode and loads the label text from a resource
 * key; EnNotSelected leaves everything hidden and blank. Because that reset also clears the type
 * label, set PhotoType after PhotoMode or its text is lost.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace LanvoTor
{
    /// <summary>
    /// ModeLabelControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ModeLabelControl : UserControl
    {
        /// <summary>
        /// EnNotSelected is the only member with no button or label.
        /// </summary>
        public enum EnPhotoMode { EnPanorama, EnCephalo, EnDental, EnCT, EnIPScanner, EnNotSelected }
        /// <summary>
        /// Starts as EnNotSelected, which matches the cleared view the constructor sets up.
        /// </summary>
        private EnPhotoMode _enPhotoMode = EnPhotoMode.EnNotSelected;


        public ModeLabelControl()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent because it uses the named buttons and labels created
            // there.
            ClearMode();
        }
        public EnPhotoMode PhotoMode
        {
            get { return _enPhotoMode; }
            set
            {
                // The reset runs before the switch, so a value that matches no case clears the
                // view while the stored mode keeps its old value.
                DisableModeButton();
                ClearModeText();

                switch (value)
                {
                    case EnPhotoMode.EnPanorama:
                        // Both Opacity and Visibility are set, to undo DisableModeButton, which
                        // zeroes and collapses them.
                        btnPano.Opacity = 1.0;
                        btnPano.Visibility = System.Windows.Visibility.Visible;
                        // FindResource throws if the key is not found in any reachable resource
                        // dictionary.
                        lblMode.Content = (string)FindResource("LangModeLabelPano");
                        _enPhotoMode = EnPhotoMode.EnPanorama;
                        break;

                    case EnPhotoMode.EnCephalo:
                        btnCeph.Opacity = 1.0;
                        btnCeph.Visibility = System.Windows.Visibility.Visible;
                        lblMode.Content = (string)FindResource("LangModeLabelCeph");
                        _enPhotoMode = EnPhotoMode.EnCephalo;

                        break;

                    case EnPhotoMode.EnDental:
                        btnDental.Opacity = 1.0;
                        btnDental.Visibility = System.Windows.Visibility.Visible;
                        lblMode.Content = (string)FindResource("LangModeLabelDent");
                        _enPhotoMode = EnPhotoMode.EnDental;

                        break;

                    case EnPhotoMode.EnCT:
                        btnCT.Opacity = 1.0;
                        btnCT.Visibility = System.Windows.Visibility.Visible;
                        lblMode.Content = (string)FindResource("LangModeLabelCT");
                        _enPhotoMode = EnPhotoMode.EnCT;

                        break;

                    case EnPhotoMode.EnIPScanner:
                        btnIPScan.Opacity = 1.0;
                        btnIPScan.Visibility = System.Windows.Visibility.Visible;
                        lblMode.Content = (string)FindResource("LangModeLabelIPScan");
                        _enPhotoMode = EnPhotoMode.EnIPScanner;

                        break;

                    case EnPhotoMode.EnNotSelected:
                        _enPhotoMode = EnPhotoMode.EnNotSelected;
                        break;
                }
            }
        }

        /// <summary>
        /// Write-only; every PhotoMode assignment clears this text.
        /// </summary>
        public string PhotoType
        {
            set
            {
                lblType.Content = value;
            }
        }

        private void ClearMode()
        {
            ClearModeText();
            DisableModeButton();
        }

        /// <summary>
        /// Clears the type label as well as the mode label.
        /// </summary>
        private void ClearModeText()
        {
            lblMode.Content = "";
            lblType.Content = "";
        }

        private void DisableModeButton()
        {
            btnPano.Opacity = 0.0;
            btnPano.Visibility = System.Windows.Visibility.Collapsed;
            btnDental.Opacity = 0.0;
            btnDental.Visibility = System.Windows.Visibility.Collapsed;
            btnCeph.Opacity = 0.0;
            btnCeph.Visibility = System.Windows.Visibility.Collapsed;
            btnCT.Opacity = 0.0;
            btnCT.Visibility = System.Windows.Visibility.Collapsed;
            btnIPScan.Opacity = 0.0;
            btnIPScan.Visibility = System.Windows.Visibility.Collapsed;
        }

        private event EventHandler modeButtonClick;
        public event EventHandler ModeButtonClick
        {
            add { modeButtonClick += value; }
            remove { modeButtonClick -= value; }
        }
        /// <summary>
        /// The sender passed on is the element that raised the click, not this control.
        /// </summary>
        private void ModeButton_Click(object sender, RoutedEventArgs e)
        {
            if (modeButtonClick != null)
            {
                modeButtonClick(sender, e);
            }
        }
    }
}
