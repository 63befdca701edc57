/*
 * Folder picker window built on a tree of Dires nodes. On load the tree is expanded to the path in
 * the text box, and selecting a node copies its full path into that box. Select and Register both
 * check that the folder exists and that its files can be listed, then close with a true result.
 * Register also sets ShouldRegister so the caller can tell the buttons apart, and VisibilityEntry
 * decides whether Register is shown. One instance is kept in _WindowInstance through CreateWindow
 * and released on closing, with _blnIsShow marking whether a window is open.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Linq;

namespace LanvoTor
{
    /// <summary>
    /// Folderselect.xaml の相互作用ロジック
    /// </summary>
    public partial class FolderSelect : Window
    {
        //alwasayonで表示するときのインスタンス
        public static FolderSelect _WindowInstance = null;
        public static bool _blnIsShow = false;

        private bool _blnShouldRegister = false;

        /// <summary>
        /// Returns the open instance if there is one. Once Closing clears it, a new window is
        /// built, since a closed WPF window cannot be shown again.
        /// </summary>
        public static FolderSelect CreateWindow()
        {
            try
            {
                if (_WindowInstance == null)
                {
                    _WindowInstance = new FolderSelect();
                }
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }

            return _WindowInstance;
        }

        public FolderSelect()
        {
            InitializeComponent();
            // Set in the constructor rather than in CreateWindow, so a window created with new
            // directly also counts as shown.
            _blnIsShow = true;
        }

        /// <summary>
        /// フォルダ名称プロパティ
        /// </summary>
        public string DirName
        {
            get { return this.txtPath.Text; }
            set { this.txtPath.Text = value; }
        }

        /// <summary>
        /// 登録用か
        /// </summary>
        /// <returns>
        /// true  : 登録する
        /// false : 登録しない
        /// </returns>
        public bool ShouldRegister
        {
            get { return _blnShouldRegister; }
            set { _blnShouldRegister = value; }
        }

        private void btnSelect_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (CheckDirectory(this.txtPath.Text) == false)
                {
                    // Setting DialogResult on a modally shown window closes it, so a failed check
                    // ends the dialog with false once the message is dismissed.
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

        /// <summary>
        /// キャプションプロパティ
        /// </summary>
        public string FormCaption
        {
            set { this.Caption.Content = value; }
        }

        /// <summary>
        /// 登録ボタンプロパティ
        /// </summary>
        public System.Windows.Visibility VisibilityEntry
        {
            set { this.btnEnter.Visibility = value; }
        }

        private void btnEnter_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (CheckDirectory(this.txtPath.Text) == false)
                {
                    // The chained assignment gives ShouldRegister and the dialog result the same
                    // value, true only when the folder passes the check.
                    this.DialogResult = ShouldRegister = false;
                    return;
                }

                this.DialogResult = ShouldRegister = true;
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

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Expansion runs before the selection handler is attached, so the selections it
                // makes synchronously along the path do not rewrite txtPath.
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
                // This text is what CheckDirectory validates and what DirName returns to the
                // caller.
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
                this.DragMove();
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

        /// <summary>
        /// フォルダの存在とDB登録可能かをチェック
        /// </summary>
        /// <param name="strDir">登録ディレクトリ</param>
        /// <returns>
        /// true  : 正常
        /// false : 異常
        /// </returns>
        private bool CheckDirectory(string strDir)
        {
            //phtルートが存在しているか
            if (!Directory.Exists(strDir))
            {
                // Directory.Exists returns false rather than throwing for a null, empty or
                // malformed path, so each of those lands here.
                AdrMessageBox.ShowSmall("{0040}", "", AdrMessageBox.EnBtnFlag.eOK);
                return false;
            }

            try
            {
                DirectoryInfo dir = new DirectoryInfo(strDir);
                // Listing the files is only a readability probe; the array is never used. Any
                // exception, such as missing access rights, rejects the folder.
                FileInfo[] files = dir.GetFiles();
            }
            catch
            {
                AdrMessageBox.ShowSmall("{0051}", "", AdrMessageBox.EnBtnFlag.eOK);
                return false;
            }

            return true;
        }

        #region "パス表示"

        /// <summary>
        /// パスの対象を表示する
        /// </summary>
        /// <param name="parentContainer">ツリービュー</param>
        /// <param name="strPath">TextBoxパス</param>
        private static void ExpandAndSelectItem(ItemsControl parentContainer, String strPath)
        {
            // Only nodes whose containers already exist are tried; an item without a generated
            // container is skipped.
            foreach (var item in parentContainer.Items.OfType<Dires>())
            {
                var currentContainer = parentContainer.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                if (currentContainer == null)
                {
                    continue;
                }

                // Matching is case-sensitive, so a typed "c:\data" does not match the node
                // "C:\Data" and the tree stops at that level.
                if (strPath == item.FullName)
                {
                    //一致するならフォーカスをあてる
                    currentContainer.IsSelected = true;
                    currentContainer.BringIntoView();
                    currentContainer.Focus();
                    break;
                }
                //Child要素もあるか？
                else if (strPath.StartsWith(item.FullName + (item.blnIsDrive ? "" : @"\")))
                {
                    currentContainer.IsSelected = true;
                    currentContainer.BringIntoView();
                    currentContainer.Focus();
                    // expand the child item
                    currentContainer.IsExpanded = true;

                    // it may have not been generated if it is forst item of the collection
                    if (currentContainer.ItemContainerGenerator.Status != System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                    {
                        // Children of a node just expanded may not have containers yet. The
                        // handler waits for ContainersGenerated, recurses into the node, then
                        // unsubscribes itself so it runs once.
                        EventHandler handler = null;
                        handler = (object subSender, EventArgs subE) =>
                        {
                            if (currentContainer.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                            {
                                //再起
                                ExpandAndSelectItem(currentContainer, strPath);
                                currentContainer.ItemContainerGenerator.StatusChanged -= handler;
                            }
                        };
                        currentContainer.ItemContainerGenerator.StatusChanged += handler;
                    }
                    else
                    {
                        //再起
                        ExpandAndSelectItem(currentContainer, strPath);
                    }
                    // Only the first matching branch is followed.
                    break;
                }
            }

            return;
        }

        #endregion

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Clearing the static reference lets CreateWindow build a fresh window next time.
                _WindowInstance = null;
                _blnIsShow = false;
            }
            catch (Exception ex)
            {
                AdrException.Process(ex);
            }
        }
    }
}
