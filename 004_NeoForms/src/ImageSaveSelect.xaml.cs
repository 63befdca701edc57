/*
 * A WPF dialog where the user picks a folder from a tree and chooses BMP or JPEG output, with a
 * quality value for JPEG. CreateWindow keeps one shared instance in a static field, and
 * Window_Closing clears that field. On load, the tree is expanded down to the path already in
 * txtPath. From then on, each tree selection writes its Dires FullName back into txtPath. The
 * Select button checks that the folder exists and can be listed before closing with DialogResult
 * true, after which the caller reads DirName, Format and JpegQuality.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.IO;
namespace LanvoTor
{
    /// <summary>
    /// ImageSaveSelect.xaml の相互作用ロジック
    /// </summary>
    public partial class ImageSaveSelect : Window
    {
        // ==============================================================
        //                          public 変数
        // ==============================================================
        public static ImageSaveSelect _WindowInstance;
        /// <summary>
        /// Reset to false in Window_Closing together with the shared instance.
        /// </summary>
        public static bool _blnIsShow = false;

        public enum enFormat
        {
            enBmp,
            enJpg
        }
        // ==============================================================
        //                         private 変数
        // ==============================================================
        private bool _blnShouldRegister = false;

        #region constructor
        public ImageSaveSelect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the existing instance or builds one. If the constructor throws, the exception
        /// goes to AdrException.Process and whatever the field holds is returned, which is null on
        /// a first call.
        /// </summary>
        public static ImageSaveSelect CreateWindow()
        {
            try
            {
                if (_WindowInstance == null)
                {
                    _WindowInstance = new ImageSaveSelect();
                }
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }

            return _WindowInstance;
        }

        #endregion
        #region public function
        /// <summary>
        /// get or set directory name
        /// </summary>
        public string DirName
        {
            get
            {
                return this.txtPath.Text;
            }
            set
            {
                this.txtPath.Text = value;
            }
        }

        public bool ShouldRegister
        {
            get
            {
                return _blnShouldRegister;
            }
            set
            {
                _blnShouldRegister = value;
            }
        }

        /// <summary>
        /// Get or set JPEG quality setting.
        /// </summary>
        public int JpegQuality
        {
            get
            {
                return this.ucQualityValue.Value;
            }

            set
            {
                this.ucQualityValue.Value = value;
            }
        }

        /// <summary>
        /// Get save format
        /// </summary>
        public enFormat Format
        {
            get
            {
                // IsChecked is a nullable bool. Any state other than BMP being checked is reported
                // as JPEG.
                if (this.rboSaveBmp.IsChecked.Value)
                    return enFormat.enBmp;
                else
                    return enFormat.enJpg;
            }
        }
        #endregion

        #region evnet
        private void rboSaveJpg_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Checked can be raised while the XAML is still loading, before this field is
                // connected. A null here means there is nothing to enable yet.
                if (this.ucQualityValue == null)
                {
                    return;
                }

                this.ucQualityValue.IsEnabled = true;
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void rboSaveBmp_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.ucQualityValue == null)
                {
                    return;
                }

                // BMP has no quality setting, so the quality control is disabled while BMP is
                // chosen.
                this.ucQualityValue.IsEnabled = false;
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
                // For a window shown with ShowDialog, setting DialogResult also closes it. A
                // failed check therefore ends the dialog with false once the message box has been
                // dismissed.
                if (!CheckDirectory(this.txtPath.Text))
                {
                    this.DialogResult = false;
                    return;
                }

                this.DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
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
        #endregion

        #region private function
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The handler is subscribed only after this call, so selections made synchronously
                // while expanding toward the path do not rewrite txtPath.
                ExpandAndSelectItem(this.treeView1, this.txtPath.Text);

                this.treeView1.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(treeView1_SelectedItemChanged);

                this.btnClose.Focus();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void treeView1_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // If the selection is cleared or is not a Dires, the cast gives null and reading
                // FullName throws. That exception is passed to AdrException.Process.
                this.txtPath.Text = (this.treeView1.SelectedItem as Dires).FullName;
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                DragMove();
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Any key pressed while Alt is held is marked handled, so it stops routing here.
                if ((e.KeyboardDevice.Modifiers & ModifierKeys.Alt) != 0)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // A closed WPF window cannot be shown again. Clearing the field lets the next
                // CreateWindow build a fresh instance.
                _WindowInstance = null;
                _blnIsShow = false;
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }

        private bool CheckDirectory(string strDir)
        {
            // The check runs in two stages: the folder must exist, and then its files must be
            // listable. The message codes are passed to AdrMessageBox as they stand.
            if (!Directory.Exists(strDir))
            {
                AdrMessageBox.ShowSmall("{0040}", "", AdrMessageBox.EnBtnFlag.enOk); //文件夹不存在
                return false;
            }

            try
            {
                DirectoryInfo dif = new DirectoryInfo(strDir);
                // The returned array is discarded. Only whether the listing throws matters, for
                // example when access to the folder is denied.
                dif.GetFiles();
            }
            catch
            {
                AdrMessageBox.ShowSmall("{0051}", "", AdrMessageBox.EnBtnFlag.enOk);
                return false;
            }

            return true;

        }
        #endregion

        /// <summary>
        /// Walks one level of the tree and recurses toward strPath. An exact FullName match selects
        /// that node and stops. A prefix match selects, expands and descends into the node. Folder
        /// names get a backslash appended before the prefix test, while drive entries are compared
        /// as they are. Example: with strPath "C:\Data\Img", the folder "C:\Data" is tested as
        /// "C:\Data\" and matches, but "C:\Dat" is tested as "C:\Dat\" and does not.
        /// </summary>
        private static void ExpandAndSelectItem(ItemsControl parentContainer, string strPath)
        {
            foreach (var d in parentContainer.Items.OfType<Dires>())
            {
                var currentContainer = parentContainer.ItemContainerGenerator.ContainerFromItem(d) as TreeViewItem;
                // Items whose containers have not been generated yet are skipped, so unrealized
                // nodes are never matched.
                if (currentContainer != null)
                {
                    if (strPath == d.FullName)
                    {
                        currentContainer.IsSelected = true;
                        currentContainer.BringIntoView();
                        currentContainer.Focus();
                        break;
                    }
                    else if (strPath.StartsWith(d.FullName + (d.blnIsDrive ? "" : "\\")))
                    {
                        currentContainer.IsSelected = true;
                        currentContainer.BringIntoView();
                        currentContainer.Focus();
                        currentContainer.IsExpanded = true;

                        // Expanding a node may not create its child containers at once. When they
                        // are missing, the descent waits for the generator to report
                        // ContainersGenerated, recurses, and then unsubscribes itself. The handler
                        // variable is declared as null first so the delegate can refer to itself
                        // when it removes itself.
                        if (currentContainer.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
                        {
                            EventHandler eventhandler = null;
                            eventhandler = delegate
                                {
                                    if (currentContainer.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
                                    {
                                        ExpandAndSelectItem(currentContainer, strPath);
                                        currentContainer.ItemContainerGenerator.StatusChanged -= eventhandler;
                                    }
                                };
                            currentContainer.ItemContainerGenerator.StatusChanged += eventhandler;
                        }
                        else
                        {
                            ExpandAndSelectItem(currentContainer, strPath);
                        }
                        // Only the first matching child is followed, since one path leads through
                        // at most one branch per level.
                        break;
                    }
                }
            }
        }

        private void treeView1_SelectedItemChanged_1(object sender, RoutedPropertyChangedEventArgs<object> e)
        {

        }

    }
}
