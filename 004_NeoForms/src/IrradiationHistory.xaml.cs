/*
 * Shows the irradiation records read by AdrCommon.ReadIrradiateInfo in a list and lets the user
 * pick one. The caller sets IndexSelect before showing the window. On load, that index becomes the
 * list's selection. On Select, the list's current index is written back to IndexSelect and the
 * dialog closes with true. Close returns false instead.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;
using LanvoTor;

namespace LanvoTor
{
    /// <summary>
    /// IrradiationHistory.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class IrradiationHistory : Window
    {
        private int _iIndexSelect;

        public int IndexSelect
        {
            get { return _iIndexSelect; }
            set { _iIndexSelect = value; }
        }

        public IrradiationHistory()
        {
            InitializeComponent();
        }

        private void pthMainPanelHeader_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Dragging the header moves the borderless window.
                DragMove();
            }
            catch (System.Exception ex)
            {
                AdrException.Process(ex);
            }
        } // pthMainPanelHeader_MouseLeftButtonDown

        private void btnSelect_Click(object sender, RoutedEventArgs e)
        {
            // SelectedIndex is -1 when no row is selected, so the caller may receive -1.
            this.IndexSelect = this.lstPatient.SelectedIndex;

            this.DialogResult = true;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            MultiDisplay.CenterizeWindow_ForMouseContainedScreen(this);

            this.lstPatient. ItemsSource = AdrCommon.ReadIrradiateInfo();            
            // This must follow the ItemsSource assignment, because the index refers to rows of the
            // list just read.
            this.lstPatient.SelectedIndex = this.IndexSelect;
            this.lstPatient.ScrollIntoView(this.lstPatient.SelectedItem);

            this.btnClose.Focus();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                //No ALT key input
                if ((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) != 0)
                {
                    // Marking Alt combinations handled stops them from routing any further.
                    e.Handled = true;
                }
            }
            catch (System.Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
