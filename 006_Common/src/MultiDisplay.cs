/*
 * Decides once, when the class is first used, whether the program runs in dual-screen mode and
 * which screen is the secondary. Later placement questions are answered from those two cached
 * values. The screen getters pick the primary or the secondary screen from INI settings or
 * left-right position, and return the primary in single mode. The Centerize and Position methods
 * use a screen's full bounds to move a WPF window, a Forms form or the mouse cursor. Only
 * ShowDualModeDetermination re-checks the screens live.
 */
using System.Windows;
using WinForms = System.Windows.Forms;
using System.Drawing;

namespace LanvoTor
{
    /// <summary>
    /// マルチディスプレイ関連の処理群
    /// </summary>
    public static class MultiDisplay
    {
        /// <summary>
        /// 判定用の列挙型
        /// </summary>
        private enum EnScreenModeCheck
        {
            /// <summary>
            /// Results of DetermineScreenMode. The checks run in order, so the first test that
            /// fails decides the value.
            /// </summary>
            SingleScreen,
            MoreThanTwoScreen,
            ResolutionDiffer,
            NotHorizontal,
            DualMode
        };

        // 真ならデュアルモード、偽ならシングルモード
        private static bool _bDualDisplayMode;
        /// <summary>
        /// Set once in the static constructor: the first non-primary screen, or the primary screen
        /// itself when there is only one. The getters therefore always have a screen to return.
        /// </summary>
        private static WinForms.Screen _scrnWinSystemSecondary;

        /// <summary>
        /// 静的コンストラクタ
        /// </summary>
        static MultiDisplay()
        {
            // このクラスがはじめて参照された時に最初に実行される初期化処理

            // 2画面目をとる
            _scrnWinSystemSecondary = WinForms.Screen.PrimaryScreen;
            // The order of AllScreens decides which screen is kept when there are several; only
            // the first non-primary screen is stored.
            foreach (WinForms.Screen scrn in WinForms.Screen.AllScreens)
            {
                if (scrn.Primary == false)
                {
                    _scrnWinSystemSecondary = scrn;
                    break;
                }
            }
            // デュアルモードかどうかを判定してフラグをセットする
            _bDualDisplayMode = (DetermineScreenMode() == EnScreenModeCheck.DualMode);
        }

        /// <summary>
        /// 指定された条件でスクリーンモードを判定する
        /// </summary>
        /// <returns></returns>
        private static EnScreenModeCheck DetermineScreenMode()
        {
            // 接続ディスプレイ数が2枚未満
            // ※一時的にマルチディスプレイ解除できるようにするために、薔薇！のインストール時に
            //   「複数のディスプレイを接続しても、シングルディスプレイ動作します」を設定することにした
            if ((AdrIni.Param.Multi_Display_Mode != 0) || (WinForms.Screen.AllScreens.Length <= 1)) 
            {
                // A non-zero Multi_Display_Mode setting forces single mode even with two screens
                // connected, and so does having only one screen.
                return EnScreenModeCheck.SingleScreen;
            }
            
            // 接続ディスプレイ数が2枚を超えている（3枚以上)
            if (WinForms.Screen.AllScreens.Length > 2)
            {
                // Three or more screens never count as dual, so the static constructor sets single
                // mode in that case.
                return EnScreenModeCheck.MoreThanTwoScreen;
            }

            // ディスプレイの解像度が、ディスプレイ間で異なっている
            if (WinForms.Screen.AllScreens[0].Bounds.Size !=
                WinForms.Screen.AllScreens[1].Bounds.Size)
            {
                // Compares full pixel sizes, so 1920x1080 next to 1920x1200 stops here.
                return EnScreenModeCheck.ResolutionDiffer;
            }

            // 座標が横並びになっていない
            if (WinForms.Screen.AllScreens[0].Bounds.Top !=
                WinForms.Screen.AllScreens[1].Bounds.Top)
            {
                // The two screens must have the same top edge. A screen placed above or below, or
                // shifted down by even one pixel, stops here. Left-right order is not checked.
                return EnScreenModeCheck.NotHorizontal;
            }

            // Reached only with exactly two screens of equal size, side by side at the same top,
            // and with the setting not forcing single mode.
            return EnScreenModeCheck.DualMode;
        }

        /// <summary>
        /// 画面に表示する警告メッセージを、条件によって変化させる。
        /// </summary>
        public static void ShowDualModeDetermination()
        {
            // 判定結果に応じて、警告メッセージを表示
            switch (DetermineScreenMode())
            {
                // DualMode, SingleScreen and MoreThanTwoScreen show nothing. Only the two layout
                // problems with a second screen produce a message.
                case EnScreenModeCheck.DualMode:
                default:
                    {
                        break;
                    }
                case EnScreenModeCheck.ResolutionDiffer:
                    // A system INI flag can suppress the size-mismatch message; the message for
                    // screens not side by side cannot be suppressed.
                    if (!AdrIni.System.DisplayDifferentSizeMessageFlag)
                    {
                        AdrMessageBox.ShowMiddle("{0067}", "",
                                                 AdrMessageBox.EnBtnFlag.EnBtnOK);
                    }
                    break;
                case EnScreenModeCheck.NotHorizontal:
                    AdrMessageBox.ShowMiddle("{0068}", "",
                                             AdrMessageBox.EnBtnFlag.EnBtnOK);
                    break;
            }
        }

        /// <summary>
        /// デュアルディスプレイモード設定取得のプロパティ
        /// </summary>
        public static bool DualDisplayMode
        {
            // This value is cached at start-up. Unlike ShowDualModeDetermination, it does not
            // re-check the screens.
            get { return _bDualDisplayMode; }
        }

        /// <summary>
        /// ネオプレミアム共通の既定の表示スクリーン取得
        /// 君はウインドウ中の既定では表示されてほしくないウインドウを２画面目に表示する、って感じで使いたまえ
        /// </summary>
        public static WinForms.Screen GetScreen_ForNeoPremDefault()
        {
            // Primary_Display equal to 1 picks the primary screen, and any other value picks the
            // secondary. The not-default getter below returns the other screen of the pair.
            if (_bDualDisplayMode)
            {
                // ディフォルト表示設定:１にすると画面１を返す。（２だと画面３を返す。実質２画面モード用）
                if (AdrIni.Param.Primary_Display == 1)
                {
                    return WinForms.Screen.PrimaryScreen;
                }
                else
                {
                    return _scrnWinSystemSecondary;
                }
            }
            else
            {
                // シングルディスプレイモードの場合常に常にプライマリ
                return WinForms.Screen.PrimaryScreen;
            }
        }

        /// <summary>
        /// ネオプレミアム共通の既定の表示スクリーン取得の逆側
        /// 君は２画面目に表示されてほしいウインドウを既定のスクリーン「以外」に表示する、って感じで使いたまえ
        /// </summary>
        public static WinForms.Screen GetScreen_ForNeoPremNotDefault()
        {
            // In dual mode this is the exact inverse of the default getter, so the two always
            // return different screens. In single mode both return the primary.
            if (_bDualDisplayMode)
            {
                // ディフォルト表示設定:１にすると画面１を返す。（２だと画面３を返す。実質２画面モード用）
                if (AdrIni.Param.Primary_Display == 1)
                {
                    return _scrnWinSystemSecondary;
                }
                else
                {
                    return WinForms.Screen.PrimaryScreen;
                }
            }
            else
            {
                // シングルディスプレイモードの場合真常にプライマリ
                return WinForms.Screen.PrimaryScreen;
            }
        }

        /// <summary>
        /// 2D画像表示用のスクリーン取得
        /// </summary>
        public static WinForms.Screen GetScreen_For2DImage()
        {
            if (_bDualDisplayMode)
            {
                // Uses the same rule as the default getter but has its own setting, so 2D images
                // can go to a different screen from other windows.
                if (AdrIni.Param.Image_Display_2D == 1)
                {
                    return WinForms.Screen.PrimaryScreen;
                }
                else
                {
                    return _scrnWinSystemSecondary;
                }
            }
            else
            {
                return WinForms.Screen.PrimaryScreen;
            }
        }

        /// <summary>
        /// 3D画像表示用のスクリーン取得
        /// </summary>
        public static WinForms.Screen GetScreen_For3DImage()
        {
            if (_bDualDisplayMode)
            {
                // This setting is independent of the 2D one, so 2D and 3D images can be shown on
                // different screens.
                if (AdrIni.Param.Image_Display_3D == 1)
                {
                    return WinForms.Screen.PrimaryScreen;
                }
                else
                {
                    return _scrnWinSystemSecondary;
                }
            }
            else
            {
                return WinForms.Screen.PrimaryScreen;
            }
        }

        /// <summary>
        /// 左側スクリーン取得
        /// </summary>
        public static WinForms.Screen GetLeftSideScreen()
        {
            if (_bDualDisplayMode)
            {
                // Compares left edges only. Dual mode already requires equal tops, so the screen
                // with the smaller Left is the left one.
                if (WinForms.Screen.PrimaryScreen.Bounds.Left < _scrnWinSystemSecondary.Bounds.Left)
                {
                    return WinForms.Screen.PrimaryScreen;
                }
                else
                {
                    return _scrnWinSystemSecondary;
                }
            }
            else
            {
                return WinForms.Screen.PrimaryScreen;
            }
        }

        /// <summary>
        /// 右側スクリーン取得
        /// </summary>
        public static WinForms.Screen GetRightSideScreen()
        {
            if (_bDualDisplayMode)
            {
                // The strict comparison mirrors GetLeftSideScreen, so in dual mode the two methods
                // return different screens.
                if (WinForms.Screen.PrimaryScreen.Bounds.Left > _scrnWinSystemSecondary.Bounds.Left)
                {
                    return WinForms.Screen.PrimaryScreen;
                }
                else
                {
                    return _scrnWinSystemSecondary;
                }
            }
            else
            {
                return WinForms.Screen.PrimaryScreen;
            }
        }

        /// <summary>
        /// マウスが存在するスクリーン取得
        /// </summary>
        public static WinForms.Screen GetMouseContainedScreen()
        {
            // Works in either mode and can return a third screen, because it asks the system for
            // the screen under the cursor instead of using the cached pair.
            return WinForms.Screen.FromPoint(WinForms.Cursor.Position);
        }

        /// <summary>
        /// 指定したスクリーンは左側か
        /// </summary>
        public static bool IsScreenLeftSide(WinForms.Screen scrnToCompare)
        {
            // Uses the cached dual-mode flag through GetLeftSideScreen, so in single mode the
            // comparison is against the primary screen.
            return Equals(scrnToCompare, GetLeftSideScreen());
        }

        /// <summary>
        /// 指定したスクリーンは右側か
        /// </summary>
        public static bool IsScreenRightSide(WinForms.Screen scrnToCompare)
        {
            return Equals(scrnToCompare, GetRightSideScreen());
        }

        /// <summary>
        /// 現在の表示モード時の最大幅を取得
        /// </summary>
        public static int GetCurrentDisplayModeWidth()
        {
            if (_bDualDisplayMode)
            {
                // In dual mode the width is the sum of both screens, so two 1920-wide screens give
                // 3840.
                return WinForms.Screen.PrimaryScreen.Bounds.Width + _scrnWinSystemSecondary.Bounds.Width;
            }
            else
            {
                // In single mode the default getter returns the primary, so this is the primary
                // screen's width.
                return GetScreen_ForNeoPremDefault().Bounds.Width;
            }
        }

        /// <summary>
        /// 現在の表示モード時の最大の高さを取得
        /// </summary>
        public static int GetCurrentDisplayModeHeight()
        {
            // The default screen's height is used in both modes. This works for dual mode because
            // dual mode requires both screens to be the same size.
            return GetScreen_ForNeoPremDefault().Bounds.Height;
        }

        /// <summary>
        /// 現在の表示時の最大サイズを取得
        /// </summary>
        /// <returns></returns>
        public static System.Drawing.Size GetCurrentDisplayModeSize()
        {
            return new System.Drawing.Size(GetCurrentDisplayModeWidth(), GetCurrentDisplayModeHeight());
        }

        /// <summary>
        /// 現在の表示時の最大表示領域を取得
        /// </summary>
        /// <returns></returns>
        public static Rectangle GetCurrentDisplayModeBounds()
        {
            if (_bDualDisplayMode)
            {
                Rectangle rectLeft = GetLeftSideScreen().Bounds;
                Rectangle rectRight = GetRightSideScreen().Bounds;

                // Starts at the left screen's top-left corner and spans both widths; the left
                // screen's height is valid because the sizes are equal. For two 1920x1080 screens
                // at x=0 and x=1920, the result is (0, 0, 3840, 1080).
                return new Rectangle(rectLeft.Left,
                                     rectLeft.Top,
                                     rectLeft.Width + rectRight.Width,
                                     rectLeft.Height);
            }
            else
            {
                return GetScreen_ForNeoPremDefault().Bounds;
            }
        }

        /// <summary>
        /// ウインドウを中央に移動（WPF専用）：ネオプレミアム共通の既定の表示スクリーンに移動
        /// </summary>
        public static void CenterizeWindow_ForNeoPremDefault(Window winTarget)
        {
            // 選択スクリーン
            Rectangle rectWorkingArea = GetScreen_ForNeoPremDefault().Bounds;

            // Centres the window in the screen's full bounds using the window's ActualWidth and
            // ActualHeight. Example: a 1920x1080 screen at Left 1920 and an 800x600 window give
            // Left = 1920 + 560 = 2480 and Top = 240. ActualWidth and ActualHeight are 0 until the
            // window has been laid out.
            winTarget.Left = rectWorkingArea.Left + (rectWorkingArea.Width - winTarget.ActualWidth) / 2;
            winTarget.Top = rectWorkingArea.Top + (rectWorkingArea.Height - winTarget.ActualHeight) / 2;
        }

        /// <summary>
        /// ウインドウを中央に移動（WPF専用）：逆側のスクリーンに移動
        /// </summary>
        public static void CenterizeWindow_ForNeoPremNotDefault(Window winTarget)
        {
            // 選択スクリーン
            Rectangle rectWorkingArea = GetScreen_ForNeoPremNotDefault().Bounds;

            // Same centring arithmetic as the default-screen version, applied to the other screen
            // of the pair.
            winTarget.Left = rectWorkingArea.Left + (rectWorkingArea.Width - winTarget.ActualWidth) / 2;
            winTarget.Top = rectWorkingArea.Top + (rectWorkingArea.Height - winTarget.ActualHeight) / 2;
        }

        /// <summary>
        /// フォームを中央に移動（Formのみ）：2D画像表示
        /// </summary>
        public static void CenterizeWindow_For2DImage(WinForms.Form frmTarget)
        {
            // 2D画像表示スクリーン
            Rectangle rectWorkingArea = GetScreen_For2DImage().Bounds;

            // Uses the form's current Width and Height. Integer division drops the half pixel when
            // the difference is odd.
            frmTarget.Left = rectWorkingArea.Left + (rectWorkingArea.Width - frmTarget.Width) / 2;
            frmTarget.Top = rectWorkingArea.Top + (rectWorkingArea.Height - frmTarget.Height) / 2;
        }

        /// <summary>
        /// ウインドウを中央に移動（WPFのみ）：2D画像表示
        /// </summary>
        public static void CenterizeWindow_For2DImage(Window winTarget)
        {
            // 2D画像表示スクリーン
            Rectangle rectWorkingArea = GetScreen_For2DImage().Bounds;

            winTarget.Left = rectWorkingArea.Left + (rectWorkingArea.Width - winTarget.ActualWidth) / 2;
            winTarget.Top = rectWorkingArea.Top + (rectWorkingArea.Height - winTarget.ActualHeight) / 2;
        }

        /// <summary>
        /// ウインドウを中央に移動（WPFのみ）：2D画像サブ用
        /// </summary>
        public static void CenterizeWindow_For2DSub(WinForms.Form frmParent2D, Window winTarget)
        {
            // Centres on whichever screen holds the largest part of the given form, whatever the
            // dual-mode setting.
            Rectangle rectWorkingArea = WinForms.Screen.GetBounds(frmParent2D);

            winTarget.Left = rectWorkingArea.Left + (rectWorkingArea.Width - winTarget.ActualWidth) / 2;
            winTarget.Top = rectWorkingArea.Top + (rectWorkingArea.Height - winTarget.ActualHeight) / 2;
        }

        /// <summary>
        /// ウインドウを中央に移動（WPFのみ）：3D画像表示
        /// </summary>
        public static void CenterizeWindow_For3DImage(Window winTarget)
        {
            // 3D画像表示スクリーン
            Rectangle rectWorkingArea = GetScreen_For3DImage().Bounds;

            winTarget.Left = rectWorkingArea.Left + (rectWorkingArea.Width - winTarget.ActualWidth) / 2;
            winTarget.Top = rectWorkingArea.Top + (rectWorkingArea.Height - winTarget.ActualHeight) / 2;
        }

        /// <summary>
        /// ウインドウを中央に移動（WPF専用）：マウスが現在あるスクリーンに移動
        /// </summary>
        public static void CenterizeWindow_ForMouseContainedScreen(Window winTarget)
        {
            // 選択スクリーン
            Rectangle rectWorkingArea = WinForms.Screen.GetBounds(WinForms.Cursor.Position);

            // GetBounds(Point) gives the screen that contains the cursor, so the window follows
            // the mouse, even onto a third screen.
            winTarget.Left = rectWorkingArea.Left + (rectWorkingArea.Width - winTarget.ActualWidth) / 2;
            winTarget.Top = rectWorkingArea.Top + (rectWorkingArea.Height - winTarget.ActualHeight) / 2;
        }

        /// <summary>
        /// ウインドウを画面の右下に表示（WPFのみ・2D画像表示用）
        /// </summary>
        public static void PositionWindowBottomRight_For2DSub(WinForms.Form frmParent2D, Window winTarget)
        {
            Rectangle rectWorkingArea = WinForms.Screen.GetBounds(frmParent2D);

            // Lines up the window's right and bottom edges with the screen's. It uses the window's
            // Width and Height properties, not ActualWidth and ActualHeight.
            winTarget.Left = rectWorkingArea.Right - winTarget.Width;
            winTarget.Top = rectWorkingArea.Bottom - winTarget.Height;
        }

        /// <summary>
        /// ウインドウを右下に移動：指定したWPFウインドウのが現在あるスクリーンに移動（WPFのみ・2D画像表示用）
        /// </summary>
        /// <param name="winParent">親ウインドウ</param>
        /// <param name="winTarget">表示したいウインドウ</param>
        public static void PositionWindowBottomRight_For2DSub(Window winParent, Window winTarget)
        {
            // Builds a rectangle from the parent window's position and actual size, each cut to
            // int. It then asks for the screen that holds the largest part of that rectangle.
            Rectangle rectWorkingArea =
                WinForms.Screen.GetBounds(new Rectangle((int)winParent.Left,
                                                        (int)winParent.Top,
                                                        (int)winParent.ActualWidth,
                                                        (int)winParent.ActualHeight));

            winTarget.Left = rectWorkingArea.Right - winTarget.Width;
            winTarget.Top = rectWorkingArea.Bottom - winTarget.Height;
        }

        /// <summary>
        /// ウインドウを右下に移動（WPFのみ）：プライマリスクリーン最下部固定
        /// </summary>
        public static void PositionWindowBottomRight_OfPrimary(Window winTarget)
        {
            // プライマリスクリーン領域サイズ取得
            Rectangle rectWorkingArea = WinForms.Screen.PrimaryScreen.Bounds;

            // Uses the full screen bounds, not the working area, so the window can cover the
            // taskbar region.
            winTarget.Left = rectWorkingArea.Right - winTarget.Width;
            winTarget.Top = rectWorkingArea.Bottom - winTarget.Height;
        }

        /// <summary>
        /// ウインドウを上部左に移動（WPFのみ):現在のデュアルディスプレイモードの設定に合わせたネオプレミアム共通の既定のスクリーン
        /// </summary>
        public static void PositionWindowTopLeft_NeoPremDefault(Window winTarget)
        {
            // ネオプレミアム共通の既定のスクリーン取得
            Rectangle rectWorkingArea = GetScreen_ForNeoPremDefault().Bounds;

            winTarget.Left = rectWorkingArea.Left;
            winTarget.Top = rectWorkingArea.Top;
        }
        /// <summary>
        /// ウインドウを上部左に移動（WPFのみ)
        /// </summary>
        public static void PositionWindowTopLeft_LeftScreen(Window winTarget)
        {
            Rectangle rectWorkingArea = GetLeftSideScreen().Bounds;

            winTarget.Left = rectWorkingArea.Left;
            winTarget.Top = rectWorkingArea.Top;
        }

        /// <summary>
        /// ウインドウを上部右に移動（WPFのみ）
        /// </summary>
        public static void PositionWindowTopRight_RightScreen(Window winTarget)
        {
            Rectangle rectWorkingArea = GetRightSideScreen().Bounds;

            // The added 10 puts the window 10 units further right than flush with the screen's
            // right edge.
            winTarget.Left = rectWorkingArea.Right - winTarget.Width + 10;
            winTarget.Top = rectWorkingArea.Top;
        }

        /// <summary>
        /// マウスカーソル位置を移動させる：ネオプレミアム基本スクリーン中央
        /// </summary>
        public static void CenterizeMouseCursor_ForNeoPremDefault()
        {
            // ネオプレミアム基本スクリーン（メインスクリーン）の領域を取得
            Rectangle rectWorkingArea = GetScreen_ForNeoPremDefault().Bounds;

            // マウスカーソルをネオプレミアム基本スクリーン中央に移動
            WinForms.Cursor.Position = new System.Drawing.Point(rectWorkingArea.Left + rectWorkingArea.Width/2,
                                                                rectWorkingArea.Top + rectWorkingArea.Height/2);
        }
    }
}
