/*
 * Shows a small movable dialog that exists at most once at a time. The private constructor forces
 * callers through CreateWindow, which hands back the open instance or builds a new one. The
 * Closing handler clears the static reference so the next call builds a fresh window, since a
 * closed WPF window cannot be shown again. On load the close button takes focus, dragging the
 * header moves the window, and the close button closes it.
 */
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;

namespace LanvoTor
{
    /// <summary>
    /// Interaction logic for EdgeSimpleCeph.xaml
    /// </summary>
    public partial class EdgeSimpleCeph : Window
    {
        #region//staticフィールド

        /// <summary>
        /// Holds the instance that CreateWindow returns; null when no window is open.
        /// </summary>
        static EdgeSimpleCeph WindowInstance;

        #endregion//staticフィールド
        #region//コンストラクタ

        private EdgeSimpleCeph()
        {
            InitializeComponent();
        }

        #endregion//コンストラクタ
        #region//staticメソッド

        public static EdgeSimpleCeph CreateWindow()
        {
            if (WindowInstance == null)
            {
                WindowInstance = new EdgeSimpleCeph();
                return WindowInstance;
            }
            else
            {
                return WindowInstance;
            }
        }

        #endregion//staticメソッド

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cleared as soon as closing starts, so a CreateWindow call after this point returns a
            // new window.
            WindowInstance = null;
        }

        #region//イベント

        #region//コントロールイベント

        /// <summary>
        /// ウィンドウロードイベント
        /// </summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">ルーテッドイベントの引数</param>
        public void WindowLoaded(object sender, RoutedEventArgs e)
        {
            // Focusing the close button sends keyboard input to it first, so it can be pressed
            // without the mouse.
            btnCloseSimple.Focus();
        }

        /// <summary>
        /// 呼出し元ウィンドウをドラッグして移動可能とする
        /// </summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">ルーテッドイベントの引数</param>
        public void pthMainPanelHeader_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            //ウィンドウをドラッグ
            this.DragMove();
        }

        /// <summary>
        /// 閉じるボタン処理
        /// </summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">ルーテッドイベントの引数</param>
        public void CloseWindow(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 詳しく表示ボタン処理
        /// </summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">ルーテッドイベントの引数</param>
        public void ChangeType(object sender, RoutedEventArgs e)
        {
        }

        #endregion//コントロールイベント

        #endregion//イベント
    }
}
