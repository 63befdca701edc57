/*
 * Provides a single detail window for changing the edge-enhancement radius and amount of a
 * SavePanoImageCeph, and redraws the image when a slider is released or reset. CreateWindow always
 * returns the one live instance. Window_Loaded copies the saved radius and the edge slider value,
 * multiplied by 50, into the sliders and attaches the handlers. Window_Closing writes both values
 * back, dividing the range by 50, and clears the instance. ChangeType hands over to an EdgeSimple
 * window built on the same picture, and that window feeds its changes back into the same save
 * object.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace LanvoTor
{
    /// <summary>
    /// EdgeDetail.xaml の相互作用ロジック
    /// </summary>
    public partial class EdgeDetailCeph : Window
    {
        // ウインドウインスタンス
        static private EdgeDetailCeph WindowInstance = null;

        // エッジ処理クラス
        private SavePanoImageCeph SaveImg = null;

        private MainWindow main = null;

        #region コンストラクタ

        /// <summary>
        /// Private, so instances come only from CreateWindow. The simple-mode button is hidden in
        /// this window.
        /// </summary>
        private EdgeDetailCeph(SavePanoImageCeph save)
        {
            this.InitializeComponent();
            this.btnSimple.Visibility = Visibility.Hidden;
            this.SaveImg = save;
        }

        #endregion
        #region ウインドウ作成

        /// <summary>
        /// Instance インスタンスを取得します。
        /// </summary>
        /// <returns>EdgeDetailWindow.Instance</returns>
        public static EdgeDetailCeph CreateWindow(SavePanoImageCeph save)
        {
            // static のWindowを制御し、２重に開かないように対策している
            if (WindowInstance == null)
            {
                // The save object is taken only when the window is first built. Later calls return
                // the existing window with the SaveImg it already holds, whatever save is passed.
                WindowInstance = new EdgeDetailCeph(save);
                return WindowInstance;
            }
            return WindowInstance;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            this.SaveImg.iRadius = this.ucSliderRadius.Value;
            // This is the inverse of the multiply in Window_Loaded: a range value of 100 puts 2
            // back on the edge slider.
            this.SaveImg.ucEdgeSlider.Value = this.ucSliderRange.Value / 50;
            // Clearing the instance lets the next CreateWindow build a fresh window.
            WindowInstance = null;
        }

        #endregion

        public void Window_Loaded(object sender, RoutedEventArgs e)
        {
            MultiDisplay.CenterizeWindow_ForMouseContainedScreen(this);
            // Language 1 gets localized labels, a smaller radius label at a shifted margin, and
            // English button captions.
            if (this.SaveImg.objMain.pub_Language == 1)
            {
                this.lblRadius.FontSize = 10;
                this.lblRadius.Margin = new Thickness(15, 56, 0, 0);
                this.lblRadius.Content = this.SaveImg.objMain.strGetString((int)e_ResUIMessage.RES_MSG_A_WIN_EG_DT_RDS);
                this.lblRange.Content = this.SaveImg.objMain.strGetString((int)e_ResUIMessage.RES_MSG_A_WIN_EG_DT_RNG);
                this.lblTitleDetail.Content = this.SaveImg.objMain.strGetString((int)e_ResUIMessage.RES_MSG_EDGE_ENHANCE) + " (Detail)";
                this.lblTitleDetailBack.Content = this.SaveImg.objMain.strGetString((int)e_ResUIMessage.RES_MSG_EDGE_ENHANCE) + " (Detail)";
                this.btnCloseDetail.Content = "Close";
                this.btnResetDetail.Content = "Reset";
            }
            this.ucSliderRadius.Value = this.SaveImg.iRadius;
            // The scale of 50 matches Window_Closing, so an edge slider value of 2 shows here as
            // 100.
            this.ucSliderRange.Value = this.SaveImg.ucEdgeSlider.Value * 50;
            // The handlers are attached on load. Redraws fire when the slider loses mouse capture,
            // which is when a drag is released, not on every value step.
            this.ucSliderRadius.LostMouseCapture += new MouseEventHandler(this.ucSliderRadius_LostMouseCapture);
            this.ucSliderRange.LostMouseCapture += new MouseEventHandler(this.ucSliderRange_LostMouseCapture);
            this.btnResetDetail.Click += new RoutedEventHandler(this.btnResetDetail_Click);
            this.btnCloseDetail.Focus();
        }

        private void btnResetDetail_Click(object sender, RoutedEventArgs e)
        {
            this.ucSliderRadius.Value = this.SaveImg.iDefRadius;
            this.ucSliderRange.Value = this.SaveImg.iDefAmount;
            // The wait cursor is restored in finally, even when an exception is passed to
            // AdrException.
            this.Cursor = Cursors.Wait;
            try
            {
                // Both values are pushed, with one Twain_BitmapChange, only when either default
                // differs from the current Radius or Amount.
                if ((this.SaveImg.Radius != this.ucSliderRadius.Value) || (this.SaveImg.Amount != this.ucSliderRange.Value))
                {
                    this.SaveImg.Radius = this.ucSliderRadius.Value;
                    this.SaveImg.Amount = this.ucSliderRange.Value;
                    this.SaveImg.Twain_BitmapChange();
                }
            }
            catch (Exception exception1)
            {
                AdrException.Process(exception1);
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }

        }

        private void ucSliderRange_LostMouseCapture(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Wait;
            try
            {
                // Skipping equal values avoids rerunning Twain_BitmapChange when the slider was
                // released without moving.
                if (this.SaveImg.Amount != this.ucSliderRange.Value)
                {
                    this.SaveImg.Amount = this.ucSliderRange.Value;
                    this.SaveImg.Twain_BitmapChange();
                }
            }
            catch (Exception exception1)
            {
                AdrException.Process(exception1);
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }

        private void ucSliderRadius_LostMouseCapture(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Wait;
            try
            {
                if (this.SaveImg.Radius != this.ucSliderRadius.Value)
                {
                    this.SaveImg.Radius = this.ucSliderRadius.Value;
                    this.SaveImg.Twain_BitmapChange();
                }
            }
            catch (Exception exception1)
            {
                AdrException.Process(exception1);
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }
        public void pthMainPanelHeader_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            this.DragMove();
        }

        public void CloseWindow(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        public void ChangeType(object sender, RoutedEventArgs e)
        {
            // The simple window works on a new AdrImageGear loaded from the picture path, seeded
            // with the current radius and amount.
            EdgeSimple edge = EdgeSimple.CreateWindow();
            // 画像（撮影画像と今の半径・強度）を渡す
            AdrImageGear gear = new AdrImageGear(this.SaveImg.pub_typInsertInf.strPicturePath) { Radius = this.SaveImg.Radius, Amount = this.SaveImg.Amount };
            edge.cImageGear = gear;
            // 簡易のスライダーで変えた半径・強度を保存画面に返して描き直す（詳細のスライダーと同じ）
            edge.WindowReDrawing += (s, ev) =>
            {
                // Each redraw from the simple window copies the gear values into SaveImg and
                // redraws, so both modes edit the same save screen.
                this.SaveImg.Radius = gear.Radius;
                this.SaveImg.Amount = gear.Amount;
                this.SaveImg.Twain_BitmapChange();
            };

            edge.Top = Top;
            edge.Left = Left;
            edge.Owner = Owner;
            edge.Show();
            // The simple window takes this window's position and owner before this one closes, and
            // closing runs Window_Closing.
            Close();
        }
    }
}
