/*
 * Builds the borderless 1140×700 main window entirely in code and handles its exposure-dial,
 * size-preset, test-mode and key-command logic. The layout places each element by a top-left
 * margin plus a size, via voi_SetLayout. Each mode group and each size button is covered by a
 * half-transparent grey rectangle that greys it out. Dial events and size right-clicks read and
 * write the per-mode defaults in pri_clsCCD.typDigicephInf.typDefSetting, and clear the L/M/S
 * buttons when the dials leave a preset. Device exchanges go through pri_clsCCDdll. ComTimerNonFlg
 * is raised to 1 around a command or a modal dialog and reset to 0 afterwards, and any send
 * failure shows a message and closes the window.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Xml.Serialization;

namespace LanvoTor
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// 診療種別開始日時
        /// </summary>
        private static DateTime dtStTime = DateTime.Now;
        private static MainWindow _WindowInstance = null;
        /// <summary>
        /// Holds the last Setting dialog opened by a size right-click; each handler replaces it
        /// with a new instance before showing it modally.
        /// </summary>
        private static Setting _frmSetting = null;

        private static bool flgCalibMode = false;

        // 被写体
        public enum DigiPanoOrbit
        {
            Adult = 1,
            Child = 2
        }

        // 撮影モード
        public enum EXP_MODE
        {
            /// <summary>
            /// These values are compared as ints against pri_clsCCD.pri_iSelectMode in the key
            /// handler and CmosSetCmd, so each number, including the gap between Mode_Pano and
            /// Mode_MS, must stay as it is.
            /// </summary>
            Mode_None = 0,
            Mode_Pano = 1,      // パノラマ
            Mode_MS = 3,        // 上顎洞
            Mode_T4 = 4,        // 顎関節 ： 開口
            Mode_T2 = 5,        // 顎関節 ： 閉口
            Mode_TR = 6,        // 顎関節 ： TR
            Mode_TL = 7,        // 顎関節 ： TL
            Mode_CE_S = 8,        // セファロ ： Small
            Mode_CE_F = 9,        // セファロ ： Full
            Mode_CE_F_2 = 10,       // セファロ ： Full(低被ばく)
        };

        // 各部位(CT)
        private enum PART_L_CT
        {
            Part_L_CT = 0,
        };

        // 各部位(MIRROR_CT)
        private enum PART_M_CT
        {
            Part_I_CT_L = 1,
            Part_I_CT_M = 2,
            Part_I_CT_R = 3,
        };

        // 各部位(DIGIPANO)
        private enum PART_DIGIPANO
        {
            Part_DigiPano = 0,
        };

        private enum PART_CEPH
        {
            Part_Ceph_LA = 1,
            Part_Ceph_LAs = 2,
            Part_Ceph_PA = 3,
            Part_Ceph_OC = 4
        };

        // ディスプレイモード
        private enum DispMode : int
        {
            CCD = 0,
            FPD = 1,
            /// <summary>
            /// Disp_Main is an alias sharing the value 0 with CCD, so both names compare equal.
            /// </summary>
            Disp_Main = CCD,
        };

        private enum EnCurrentMode : int
        {
            CCD = 0,
        };

        // 半固定撮影の種類
        public enum FluoroMode : int
        {
            Mode_CT = 0,
            Mode_Ceph = 1,
            Mode_DigiPano = 2
        };

        /// <summary>
        /// 画面レイアウト生成
        /// </summary>
        public void InitializeComponent()
        {
            Window = this;
            Width = 1140;
            Height = 700;
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            Loaded += Window_Loaded;
            Closing += Window_Closing;

            Outer = new Grid();
            Outer.Height = Height;
            Content = Outer;

            // 使用禁止の時に重ねる半透明の覆い
            System.Windows.Media.Brush brsDisabled = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(128, 128, 128, 128));

            // フラッシュ表示
            pthFlash = new Border();
            voi_SetLayout(pthFlash, 1060, 10, 60, 20);
            Outer.Children.Add(pthFlash);

            System.Windows.Shapes.Path pthMove = new System.Windows.Shapes.Path();
            pthMove.Data = new System.Windows.Media.RectangleGeometry(new Rect(0, 0, 1040, 40));
            pthMove.Fill = System.Windows.Media.Brushes.SteelBlue;
            voi_SetLayout(pthMove, 0, 0, double.NaN, double.NaN);
            pthMove.MouseLeftButtonDown += OnMouseLeftButtonDown;
            Outer.Children.Add(pthMove);

            // 担当者・撮影者
            ucDoctorName = new HeaderComboBox();
            voi_SetLayout(ucDoctorName, 40, 50, 300, 30);
            Outer.Children.Add(ucDoctorName);
            lblPhotographer = new System.Windows.Controls.Label();
            voi_SetLayout(lblPhotographer, 350, 50, 150, 30);
            Outer.Children.Add(lblPhotographer);

            // 患者情報
            PttInfoDisp = new Grid();
            voi_SetLayout(PttInfoDisp, 520, 50, 580, 60);
            Outer.Children.Add(PttInfoDisp);
            imaFemaleIcon = new System.Windows.Controls.Image();
            PttInfoDisp.Children.Add(imaFemaleIcon);
            imaMaleIcon = new System.Windows.Controls.Image();
            PttInfoDisp.Children.Add(imaMaleIcon);
            imaChildIcon = new System.Windows.Controls.Image();
            PttInfoDisp.Children.Add(imaChildIcon);
            lblDispID = new System.Windows.Controls.Label();
            PttInfoDisp.Children.Add(lblDispID);
            lblPatientID = new System.Windows.Controls.Label();
            PttInfoDisp.Children.Add(lblPatientID);
            lblAge = new System.Windows.Controls.Label();
            PttInfoDisp.Children.Add(lblAge);
            lblPatientAge = new System.Windows.Controls.Label();
            PttInfoDisp.Children.Add(lblPatientAge);
            lblName = new System.Windows.Controls.Label();
            PttInfoDisp.Children.Add(lblName);
            lblPatientName = new System.Windows.Controls.Label();
            PttInfoDisp.Children.Add(lblPatientName);
            lblPatienFurigana = new System.Windows.Controls.Label();
            PttInfoDisp.Children.Add(lblPatienFurigana);

            System.Windows.Controls.Image imaMove = new System.Windows.Controls.Image();
            voi_SetLayout(imaMove, 5, 5, 30, 30);
            imaMove.MouseLeftButtonDown += OnMouseLeftButtonDown;
            Outer.Children.Add(imaMove);

            // サイズ選択
            grdBackPanel = new Grid();
            grdBackPanel.VerticalAlignment = VerticalAlignment.Top;
            grdBackPanel.Height = 220;
            grdBackPanel.Margin = new Thickness(980, 278, 40, 0);
            Outer.Children.Add(grdBackPanel);
            rbnSizeL = new System.Windows.Controls.RadioButton();
            rbnSizeL.Checked += rbnSize_Checked;
            rbnSizeL.Click += rbnSize_Click;
            rbnSizeL.MouseRightButtonDown += rbnSizeL_MouseRightButtonDown;
            voi_SetLayout(rbnSizeL, 10, 20, 100, 40);
            grdBackPanel.Children.Add(rbnSizeL);
            rbnSizeM = new System.Windows.Controls.RadioButton();
            rbnSizeM.Checked += rbnSize_Checked;
            rbnSizeM.Click += rbnSize_Click;
            rbnSizeM.MouseRightButtonDown += rbnSizeM_MouseRightButtonDown;
            voi_SetLayout(rbnSizeM, 10, 90, 100, 40);
            grdBackPanel.Children.Add(rbnSizeM);
            rbnSizeS = new System.Windows.Controls.RadioButton();
            rbnSizeS.Checked += rbnSize_Checked;
            rbnSizeS.Click += rbnSize_Click;
            rbnSizeS.MouseRightButtonDown += rbnSizeS_MouseRightButtonDown;
            voi_SetLayout(rbnSizeS, 10, 160, 100, 40);
            grdBackPanel.Children.Add(rbnSizeS);
            rctDisabledSizeL = new System.Windows.Shapes.Rectangle();
            voi_SetLayout(rctDisabledSizeL, 10, 20, 100, 40);
            rctDisabledSizeL.Fill = brsDisabled;
            grdBackPanel.Children.Add(rctDisabledSizeL);
            rctDisabledSizeM = new System.Windows.Shapes.Rectangle();
            voi_SetLayout(rctDisabledSizeM, 10, 90, 100, 40);
            rctDisabledSizeM.Fill = brsDisabled;
            grdBackPanel.Children.Add(rctDisabledSizeM);
            rctDisabledSizeS = new System.Windows.Shapes.Rectangle();
            voi_SetLayout(rctDisabledSizeS, 10, 160, 100, 40);
            rctDisabledSizeS.Fill = brsDisabled;
            grdBackPanel.Children.Add(rctDisabledSizeS);

            // 撮影方法（左から並べ、表示しないグループは詰める）
            StackPanel pnlModeGroup = new StackPanel();
            pnlModeGroup.Orientation = System.Windows.Controls.Orientation.Horizontal;
            voi_SetLayout(pnlModeGroup, 40, 278, double.NaN, 220);
            Outer.Children.Add(pnlModeGroup);

            // パノラマ
            grpPano = new Grid();
            grpPano.Width = 220;
            pnlModeGroup.Children.Add(grpPano);
            pnlPanorama = new System.Windows.Controls.GroupBox();
            grpPano.Children.Add(pnlPanorama);
            grdPanoButton = new Grid();
            grdPanoButton.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(70, GridUnitType.Star) });
            grdPanoButton.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(70, GridUnitType.Star) });
            pnlPanorama.Content = grdPanoButton;
            rbnChild = new System.Windows.Controls.RadioButton();
            // 撮影方法のボタンはグリッドをまたいで1つのグループ（速度・BiteWing・断層の枚数・左右はそれぞれ別のグループ）
            rbnChild.GroupName = "Mode";
            rbnChild.Checked += rbnPictureMode_Checked;
            rbnChild.Click += rbnMode_Click;
            grdPanoButton.Children.Add(rbnChild);
            rbnAdault = new System.Windows.Controls.RadioButton();
            rbnAdault.GroupName = "Mode";
            rbnAdault.Checked += rbnPictureMode_Checked;
            rbnAdault.Click += rbnMode_Click;
            Grid.SetRow(rbnAdault, 1);
            grdPanoButton.Children.Add(rbnAdault);
            rbnOlso = new System.Windows.Controls.RadioButton();
            rbnOlso.GroupName = "Mode";
            rbnOlso.Checked += rbnPictureMode_Checked;
            rbnOlso.Click += rbnMode_Click;
            Grid.SetRow(rbnOlso, 2);
            rbnOlso.Visibility = Visibility.Hidden;
            grdPanoButton.Children.Add(rbnOlso);
            rdoBW_Normal = new System.Windows.Controls.RadioButton();
            rdoBW_Normal.GroupName = "BiteWing";
            rdoBW_Normal.Checked += rbnBW_Checked;
            grdPanoButton.Children.Add(rdoBW_Normal);
            lblBW_Normal = new System.Windows.Controls.Label();
            grdPanoButton.Children.Add(lblBW_Normal);
            rdoBW_BiteWing = new System.Windows.Controls.RadioButton();
            rdoBW_BiteWing.GroupName = "BiteWing";
            rdoBW_BiteWing.Checked += rbnBW_Checked;
            grdPanoButton.Children.Add(rdoBW_BiteWing);
            lblBW_BiteWing = new System.Windows.Controls.Label();
            grdPanoButton.Children.Add(lblBW_BiteWing);
            rbnSpeedFast = new System.Windows.Controls.RadioButton();
            rbnSpeedFast.GroupName = "Speed";
            rbnSpeedFast.Checked += rbnTime_Checked;
            rbnSpeedFast.Click += rbnTime_Click;
            voi_SetSpeedLayout(rbnSpeedFast, System.Windows.HorizontalAlignment.Left);
            grdPanoButton.Children.Add(rbnSpeedFast);
            rbnSpeedNomal = new System.Windows.Controls.RadioButton();
            rbnSpeedNomal.GroupName = "Speed";
            rbnSpeedNomal.Checked += rbnTime_Checked;
            rbnSpeedNomal.Click += rbnTime_Click;
            voi_SetSpeedLayout(rbnSpeedNomal, System.Windows.HorizontalAlignment.Right);
            grdPanoButton.Children.Add(rbnSpeedNomal);
            rctDisabledPano = new System.Windows.Shapes.Rectangle();
            rctDisabledPano.Fill = brsDisabled;
            grpPano.Children.Add(rctDisabledPano);

            // 顎関節
            grpAgo = new Grid();
            grpAgo.Width = 140;
            pnlModeGroup.Children.Add(grpAgo);
            pnlTMJ = new System.Windows.Controls.GroupBox();
            grpAgo.Children.Add(pnlTMJ);
            grdAgoButton = new Grid();
            grdAgoButton.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(100, GridUnitType.Star) });
            pnlTMJ.Content = grdAgoButton;
            rbnYokoAgo = new System.Windows.Controls.RadioButton();
            rbnYokoAgo.GroupName = "Mode";
            rbnYokoAgo.Checked += rbnPictureMode_Checked;
            rbnYokoAgo.Click += rbnMode_Click;
            grdAgoButton.Children.Add(rbnYokoAgo);
            rbnShomenAgo = new System.Windows.Controls.RadioButton();
            rbnShomenAgo.GroupName = "Mode";
            rbnShomenAgo.Checked += rbnPictureMode_Checked;
            rbnShomenAgo.Click += rbnMode_Click;
            Grid.SetRow(rbnShomenAgo, 1);
            rbnShomenAgo.Visibility = Visibility.Hidden;
            grdAgoButton.Children.Add(rbnShomenAgo);
            rctDisabledAgo = new System.Windows.Shapes.Rectangle();
            rctDisabledAgo.Fill = brsDisabled;
            grpAgo.Children.Add(rctDisabledAgo);

            // 上顎洞
            grpUwaAgo = new Grid();
            grpUwaAgo.Width = 120;
            pnlModeGroup.Children.Add(grpUwaAgo);
            pnlUwaAgo = new System.Windows.Controls.GroupBox();
            grpUwaAgo.Children.Add(pnlUwaAgo);
            rbnJogakudo = new System.Windows.Controls.RadioButton();
            rbnJogakudo.GroupName = "Mode";
            rbnJogakudo.Checked += rbnPictureMode_Checked;
            rbnJogakudo.Click += rbnMode_Click;
            pnlUwaAgo.Content = rbnJogakudo;
            rctDisabledJogaku = new System.Windows.Shapes.Rectangle();
            rctDisabledJogaku.Fill = brsDisabled;
            grpUwaAgo.Children.Add(rctDisabledJogaku);

            // 断層
            grpTomo = new Grid();
            grpTomo.Width = 220;
            pnlModeGroup.Children.Add(grpTomo);
            pnlTomo = new System.Windows.Controls.GroupBox();
            grpTomo.Children.Add(pnlTomo);
            Grid grdTomoButton = new Grid();
            grdTomoButton.RowDefinitions.Add(new RowDefinition());
            grdTomoButton.RowDefinitions.Add(new RowDefinition());
            grdTomoButton.RowDefinitions.Add(new RowDefinition());
            grdTomoButton.ColumnDefinitions.Add(new ColumnDefinition());
            grdTomoButton.ColumnDefinitions.Add(new ColumnDefinition());
            pnlTomo.Content = grdTomoButton;
            rbnTomo = new System.Windows.Controls.RadioButton();
            rbnTomo.GroupName = "Mode";
            rbnTomo.Checked += rbnPictureMode_Checked;
            rbnTomo.Click += rbnMode_Click;
            Grid.SetColumnSpan(rbnTomo, 2);
            grdTomoButton.Children.Add(rbnTomo);
            rbnTomo1Pic = new System.Windows.Controls.RadioButton();
            rbnTomo1Pic.GroupName = "TomoCount";
            rbnTomo1Pic.Checked += rbnTomoCnt_Checked;
            rbnTomo1Pic.Click += rbnTomoOpt_Click;
            Grid.SetRow(rbnTomo1Pic, 1);
            Grid.SetColumn(rbnTomo1Pic, 0);
            grdTomoButton.Children.Add(rbnTomo1Pic);
            rbnTomo3Pic = new System.Windows.Controls.RadioButton();
            rbnTomo3Pic.GroupName = "TomoCount";
            rbnTomo3Pic.Checked += rbnTomoCnt_Checked;
            rbnTomo3Pic.Click += rbnTomoOpt_Click;
            Grid.SetRow(rbnTomo3Pic, 1);
            Grid.SetColumn(rbnTomo3Pic, 1);
            grdTomoButton.Children.Add(rbnTomo3Pic);
            rbnTomoLeft = new System.Windows.Controls.RadioButton();
            rbnTomoLeft.GroupName = "TomoSide";
            rbnTomoLeft.Checked += rbnTomoLR_Checked;
            rbnTomoLeft.Click += rbnTomoOpt_Click;
            Grid.SetRow(rbnTomoLeft, 2);
            Grid.SetColumn(rbnTomoLeft, 0);
            grdTomoButton.Children.Add(rbnTomoLeft);
            rbnTomoRight = new System.Windows.Controls.RadioButton();
            rbnTomoRight.GroupName = "TomoSide";
            rbnTomoRight.Checked += rbnTomoLR_Checked;
            rbnTomoRight.Click += rbnTomoOpt_Click;
            Grid.SetRow(rbnTomoRight, 2);
            Grid.SetColumn(rbnTomoRight, 1);
            grdTomoButton.Children.Add(rbnTomoRight);
            rctDisabledTomo = new System.Windows.Shapes.Rectangle();
            rctDisabledTomo.Fill = brsDisabled;
            grpTomo.Children.Add(rctDisabledTomo);

            // セファロ
            grpCeph = new Grid();
            grpCeph.Width = 240;
            pnlModeGroup.Children.Add(grpCeph);
            pnlCeph = new System.Windows.Controls.GroupBox();
            grpCeph.Children.Add(pnlCeph);
            grdCephButton = new Grid();
            grdCephButton.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(100, GridUnitType.Star) });
            grdCephButton.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(100, GridUnitType.Star) });
            pnlCeph.Content = grdCephButton;
            rbnCephYoko = new System.Windows.Controls.RadioButton();
            rbnCephYoko.GroupName = "Mode";
            rbnCephYoko.Checked += rbnPictureMode_Checked;
            rbnCephYoko.Click += rbnMode_Click;
            rbnCephYoko.VerticalAlignment = VerticalAlignment.Top;
            grdCephButton.Children.Add(rbnCephYoko);
            rbnCephYokoTan = new System.Windows.Controls.RadioButton();
            rbnCephYokoTan.GroupName = "Mode";
            rbnCephYokoTan.Click += rbnMode_Click;
            rbnCephYokoTan.Checked += rbnPictureMode_Checked;
            rbnCephYokoTan.VerticalAlignment = VerticalAlignment.Top;
            rbnCephYokoTan.Visibility = Visibility.Hidden;
            Grid.SetColumn(rbnCephYokoTan, 1);
            grdCephButton.Children.Add(rbnCephYokoTan);
            lblCephNorm = new System.Windows.Controls.Label();
            lblCephNorm.Visibility = Visibility.Hidden;
            Grid.SetRow(lblCephNorm, 1);
            grdCephButton.Children.Add(lblCephNorm);
            lblCephTan = new System.Windows.Controls.Label();
            lblCephTan.Visibility = Visibility.Hidden;
            Grid.SetRow(lblCephTan, 1);
            Grid.SetColumn(lblCephTan, 1);
            grdCephButton.Children.Add(lblCephTan);
            rbnCephShomen = new System.Windows.Controls.RadioButton();
            rbnCephShomen.GroupName = "Mode";
            rbnCephShomen.Checked += rbnPictureMode_Checked;
            rbnCephShomen.Click += rbnMode_Click;
            rbnCephShomen.VerticalAlignment = VerticalAlignment.Center;
            grdCephButton.Children.Add(rbnCephShomen);
            lblShukon = new System.Windows.Controls.Label();
            voi_SetLayout(lblShukon, 20, double.NaN, double.NaN, double.NaN);
            lblShukon.VerticalAlignment = VerticalAlignment.Bottom;
            grdCephButton.Children.Add(lblShukon);
            rbnShukon = new System.Windows.Controls.RadioButton();
            rbnShukon.GroupName = "Mode";
            rbnShukon.Checked += rbnPictureMode_Checked;
            rbnShukon.Click += rbnMode_Click;
            rbnShukon.VerticalAlignment = VerticalAlignment.Bottom;
            grdCephButton.Children.Add(rbnShukon);
            rctDisabledCeph = new System.Windows.Shapes.Rectangle();
            rctDisabledCeph.Fill = brsDisabled;
            grpCeph.Children.Add(rctDisabledCeph);

            // 撮影モード
            grdModeSatuei = new Grid();
            voi_SetLayout(grdModeSatuei, 40, 510, 1060, 170);
            Outer.Children.Add(grdModeSatuei);
            lblMessage = new System.Windows.Controls.Label();
            voi_SetLayout(lblMessage, 0, 0, 1060, 40);
            lblMessage.FontSize = 18;
            grdModeSatuei.Children.Add(lblMessage);

            // オペレーションパネル
            grpOperationPanel = new Grid();
            voi_SetLayout(grpOperationPanel, 0, 50, 1060, 110);
            grdModeSatuei.Children.Add(grpOperationPanel);
            pnlOperationPanel = new System.Windows.Controls.GroupBox();
            grpOperationPanel.Children.Add(pnlOperationPanel);
            Grid grdOperationButton = new Grid();
            pnlOperationPanel.Content = grdOperationButton;
            btnReset = new System.Windows.Controls.Button();
            btnReset.Click += btnReset_Click;
            voi_SetLayout(btnReset, 20, 10, 150, 50);
            grdOperationButton.Children.Add(btnReset);
            btnReady = new System.Windows.Controls.Button();
            btnReady.Click += btnReady_Click;
            voi_SetLayout(btnReady, 190, 10, 150, 50);
            grdOperationButton.Children.Add(btnReady);
            btnReadyOn = new System.Windows.Controls.Button();
            btnReadyOn.Click += btnReady_Click;
            voi_SetLayout(btnReadyOn, 190, 10, 150, 50);
            btnReadyOn.Visibility = Visibility.Hidden;
            grdOperationButton.Children.Add(btnReadyOn);
            lblCalibMode = new System.Windows.Controls.Label();
            voi_SetLayout(lblCalibMode, 360, 10, 200, 50);
            lblCalibMode.Content = "Calibration";
            lblCalibMode.Visibility = Visibility.Hidden;
            grdOperationButton.Children.Add(lblCalibMode);
            btnClose = new System.Windows.Controls.Button();
            btnClose.Click += btnClose_Click;
            voi_SetLayout(btnClose, 880, 10, 150, 50);
            grdOperationButton.Children.Add(btnClose);
            btnTestMode = new System.Windows.Controls.Button();
            btnTestMode.Click += btnTestMode_Click;
            voi_SetLayout(btnTestMode, 580, 10, 150, 50);
            btnTestMode.Content = "kV / mA";
            btnTestMode.Visibility = Visibility.Hidden;
            grdOperationButton.Children.Add(btnTestMode);

            // オーダーモード
            grdModeOrder = new Grid();
            voi_SetLayout(grdModeOrder, 40, 510, 1060, 110);
            grdModeOrder.Visibility = Visibility.Hidden;
            Outer.Children.Add(grdModeOrder);
            btnOrder = new System.Windows.Controls.Button();
            btnOrder.Click += btnOrder_Click;
            btnOrder.Content = "Order";
            voi_SetLayout(btnOrder, 20, 30, 150, 50);
            grdModeOrder.Children.Add(btnOrder);
            btnClose2 = new System.Windows.Controls.Button();
            btnClose2.Click += btnClose_Click;
            btnClose2.Content = "Close";
            voi_SetLayout(btnClose2, 880, 30, 150, 50);
            grdModeOrder.Children.Add(btnClose2);

            // ダイヤル(電圧・電流)・時間
            ucDenatsu = new DialControl();
            ucDenatsu.ValueChanged += ucDenatsu_ValueChanged;
            ((UIElement)ucDenatsu).MouseLeftButtonUp += ucDenatsu_MouseLeftButtonUp;
            ((UIElement)ucDenatsu).LostMouseCapture += ucDialControl_Event;
            ((UIElement)ucDenatsu).MouseMove += ucDialControl_Event;
            voi_SetLayout(ucDenatsu, 40, 50, double.NaN, double.NaN);
            Outer.Children.Add(ucDenatsu);
            ucDenryu = new DialControl2();
            ucDenryu.ValueChanged += ucDenryu_ValueChanged;
            ((UIElement)ucDenryu).MouseLeftButtonUp += ucDenryu_MouseLeftButtonUp;
            ((UIElement)ucDenryu).LostMouseCapture += ucDialControl_Event;
            ((UIElement)ucDenryu).MouseMove += ucDialControl_Event;
            voi_SetLayout(ucDenryu, 300, 50, double.NaN, double.NaN);
            Outer.Children.Add(ucDenryu);
            ucJikan = new BlueWindowLabel();
            voi_SetLayout(ucJikan, 560, 50, double.NaN, double.NaN);
            Outer.Children.Add(ucJikan);
        }

        /// <summary>
        /// 画面要素を左上からの位置と大きさで置く（NaN は自動）
        /// </summary>
        private static void voi_SetLayout(FrameworkElement element, double dLeft, double dTop, double dWidth, double dHeight)
        {
            // Left/Top alignment makes Margin.Left and Margin.Top act as absolute coordinates
            // inside the parent Grid, instead of offsets from a centred position.
            element.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            element.VerticalAlignment = VerticalAlignment.Top;
            // A NaN position becomes a zero margin, so the element sits at the parent's edge on
            // that axis. For example, (20, NaN, NaN, NaN) gives Margin (20,0,0,0).
            element.Margin = new Thickness(double.IsNaN(dLeft) ? 0 : dLeft, double.IsNaN(dTop) ? 0 : dTop, 0, 0);
            // NaN is passed straight through because WPF treats a NaN Width or Height as Auto,
            // letting the element size to its content.
            element.Width = dWidth;
            element.Height = dHeight;
        }

        /// <summary>
        /// パノラマの速度ボタンをボタン欄の下の余白に置く
        /// </summary>
        private static void voi_SetSpeedLayout(FrameworkElement element, System.Windows.HorizontalAlignment enAlign)
        {
            // Spanning three rows covers every row of the panorama button grid, because WPF clamps
            // the span to the rows that exist, so Bottom alignment anchors to that grid's lower
            // edge.
            Grid.SetRowSpan(element, 3);
            element.HorizontalAlignment = enAlign;
            element.VerticalAlignment = VerticalAlignment.Bottom;
            // The -48 bottom margin pushes the button 48 units below the grid's edge, into the
            // space under the button rows. The Left or Right alignment passed in puts the fast and
            // normal speed buttons side by side.
            element.Margin = new Thickness(0, 0, 0, -48);
        }

        /// <summary>
        /// 曝射条件(管電圧[kV])変更ボタンクリック
        /// </summary>
        private void btnTestMode_Click(object sender, RoutedEventArgs e)
        {
            // ComTimerNonFlg is set to 1 and the start timer is stopped for as long as the modal
            // dialog is open. Both are restored at the end whatever the dialog returned.
            ComTimerNonFlg = 1;
            tmStart.Enabled = false;
            pri_clsCCD.voi_ClickBeep();

            // 連続撮影設定によって「テストモードボタン」の動作が異なる
            iEnabledTomo = pri_clsCCD.typDigicephInf.imodeTomo;

            // Holding Shift at click time passes true to the TestMode constructor, otherwise
            // false. Both branches show the dialog modally, so DialogResult is read only after it
            // has closed.
            TestMode dlgTestMode;

            // Shiftキー押下時の場合、管電流ダイアルを無効にする
            if ((System.Windows.Forms.Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                dlgTestMode = new TestMode(this, true);
                dlgTestMode.ShowDialog();
            }
            else
            {
                dlgTestMode = new TestMode(this, false);
                dlgTestMode.ShowDialog();
            }

            // 連続撮影で発生する自動設定を元に戻すため、連続撮影設定を一時無効化する。

            // Yesボタンの場合、テスト撮影を行う。
            if (dlgTestMode.DialogResult == System.Windows.Forms.DialogResult.Yes)
            {
                // Writes back the imodeTomo value captured before the dialog, and only on Yes.
                // _bOptionTomography becomes true for 1 and false for any other value.
                pri_clsCCD.typDigicephInf.imodeTomo = iEnabledTomo;
                if (iEnabledTomo == 1) _bOptionTomography = true;
                else _bOptionTomography = false;

                // The current mode _NowMode is reapplied through DispModeChange only after the
                // tomography flag has been reset, so the redraw sees the restored setting.
                DispModeChange(_NowMode);

                // 半固定CT → パノラマ切替時に連続撮影無効となるように切り替える。
                if (pri_clsCCD.typDigicephInf.imodeTomo == 0 && pri_clsCCD.typDigicephInf.iDefMode == 10)
                {
                    // Calls the mode click handler directly with rbnAdault as sender, reusing this
                    // click's routed args, as if the adult panorama button had been pressed.
                    rbnMode_Click(rbnAdault, e);
                }
            }
            // Reached on every dialog result: reenables command polling and the start timer, then
            // refreshes the button state through voi_btStatSet.
            ComTimerNonFlg = 0;
            tmStart.Enabled = true;
            voi_btStatSet();
        }

        /// <summary>
        /// Sends "ds", polls up to 10 seconds for a reply, and spreads its space-separated fields
        /// into device fields. It returns 0 on success, the nonzero acknowledge code if the send
        /// fails, or -1 on timeout. Either failure closes the wait form, shows a message and closes
        /// the window.
        /// </summary>
        public long l_RcvDeviceSetting()
        {
            int lRetCode = 0;
            String strRecvCmd = "";
            String strSVal = "";
            // Holds at most 20 fields. Slots that the reply never reaches stay null, and any text
            // after the twentieth field is dropped.
            String[] arrStr = new String[20];
            int i = 0;
            int index = 0;

            ComTimerNonFlg = 1;

            pri_clsCCDdll.iSendCommandAck(this, "ds", ref lRetCode);
            // The flag is cleared right after the send, before the reply is polled, not after the
            // reply arrives.
            ComTimerNonFlg = 0;
            if (lRetCode != 0)
            {
                Wait.CloseWaitForm();
                AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.IntraOralCCD_Message3) + "\n" + strGetString((int)E_RESOURCEID.IntraOralCCD_Message4), "", AdrMessageBox.EnBtnFlag.OK);
                this.Close();

                return lRetCode;
            }

            DateTime dtRecvLimit = DateTime.Now.AddSeconds(10);
            while (true)
            {
                // Each pass runs vTimRs before reading the received command. The first non-empty
                // string ends the wait, and a 1 ms sleep between passes keeps the loop from
                // spinning.
                pri_clsCCDdll.vTimRs();
                strRecvCmd = pri_clsCCDdll.strGetRecvCmd();
                if (strRecvCmd != "")
                    break;
                if (DateTime.Now > dtRecvLimit)
                {
                    Wait.CloseWaitForm();
                    AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.IntraOralCCD_Message3) + "\n" + strGetString((int)E_RESOURCEID.IntraOralCCD_Message4), "", AdrMessageBox.EnBtnFlag.OK);
                    this.Close();

                    lRetCode = -1;
                    return lRetCode;
                }
                System.Threading.Thread.Sleep(1);
            }
            // A reply that does not start with "ds" leaves every device field untouched and still
            // returns 0.
            if (strRecvCmd.Substring(0, 2) == "ds")
            {
                // Drops the command word. For example, "ds 1 0 2 …" leaves "1 0 2 …", which the
                // loop then cuts at each space: arrStr[0]="1", arrStr[1]="0", and so on. The last
                // field has no trailing space and is taken whole.
                index = strRecvCmd.IndexOf(" ");
                strSVal = strRecvCmd.Substring(index + 1);
                for (i = 0; i < arrStr.Length; i++)
                {
                    index = strSVal.IndexOf(" ");
                    if (index < 0)
                    {
                        arrStr[i] = strSVal;
                        break;
                    }
                    arrStr[i] = strSVal.Substring(0, index);
                    strSVal = strSVal.Substring(index + 1);
                }
                // Fields map by position, so the reply order must match these assignments.
                // Convert.ToInt32 returns 0 for a null slot and throws FormatException for
                // non-numeric text.
                iCephPlace = Convert.ToInt32(arrStr[0]);
                iAutoPower = Convert.ToInt32(arrStr[1]);
                iDisplayMode = Convert.ToInt32(arrStr[2]);
                iElecPP[0] = Convert.ToInt32(arrStr[3]);
                iElecPP[1] = Convert.ToInt32(arrStr[4]);
                iElecPP[2] = Convert.ToInt32(arrStr[5]);
                iElecPP[3] = Convert.ToInt32(arrStr[6]);
                iElecPP[4] = Convert.ToInt32(arrStr[7]);
                iElecPP[5] = Convert.ToInt32(arrStr[8]);
                iCurOffSet = Convert.ToInt32(arrStr[9]);
                iCurMultiVal = Convert.ToInt32(arrStr[10]);
                iVoltOffSet = Convert.ToInt32(arrStr[11]);
                iCooling = Convert.ToInt32(arrStr[12]);
                iFaultRight_Yoffset = Convert.ToInt32(arrStr[13]);
                iFaultRight_Roffset = Convert.ToInt32(arrStr[14]);
                iFaultLeft_Yoffset = Convert.ToInt32(arrStr[15]);
                iFaultLeft_Roffset = Convert.ToInt32(arrStr[16]);
                iFaultLeft_ArmOriginAngle = Convert.ToInt32(arrStr[17]);
                iFaultCollimator = Convert.ToInt32(arrStr[18]);
                // パネル解像度取得コードを追加
                if (arrStr[19] == "" || arrStr[19] == null) arrStr[19] = "0";

                // The twentieth field sets pri_lFPS: "1" gives 200, "0" or a missing field gives
                // 300, and any other value is used as the number itself, so "250" gives 250.
                if (arrStr[19] == "1")
                {
                    pri_clsCCD.pri_lFPS = 200;
                }
                else if (arrStr[19] == "0")
                {
                    pri_clsCCD.pri_lFPS = 300;
                }
                else
                {
                    pri_clsCCD.pri_lFPS = Convert.ToInt32(arrStr[19]);
                }
            }
            return lRetCode;
        }

        /// <summary>ダイヤル(電圧)値変更イベント(ucDenatsu)</summary>
        /// <remarks>
        /// 功能		：ダイヤル(電圧)値変更イベント
        /// </remarks>
        ///-----------------------------------------------------------------------------------
        private void ucDenatsu_ValueChanged(object sender, EventArgs e)
        {
            // Beeps only while the left mouse button is held, so value changes set from code are
            // silent. Any change still clears the L/M/S selection so that no preset appears chosen
            // for the new dial value.
            if (System.Windows.Input.Mouse.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                pri_clsCCD.voi_ClickBeep();
            }
            rbnSizeL.IsChecked = false;
            rbnSizeM.IsChecked = false;
            rbnSizeS.IsChecked = false;
        }

        /// <summary>ダイヤル(電流)値変更イベント(ucDenryu)</summary>
        /// <remarks>
        /// 功能		：ダイヤル(電流)値変更イベント
        /// </remarks>
        ///-----------------------------------------------------------------------------------
        private void ucDenryu_ValueChanged(object sender, EventArgs e)
        {
            if (System.Windows.Input.Mouse.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                pri_clsCCD.voi_ClickBeep();
            }
            rbnSizeL.IsChecked = false;
            rbnSizeM.IsChecked = false;
            rbnSizeS.IsChecked = false;
        }



        /// <summary> ダイヤル(電圧)左クリック解除イベント（DialControl:UIElement.MouseLeftButtonUp)</summary>
        /// <remarks>
        /// 功能		：ダイヤル(電圧)左クリック解除イベント
        /// </remarks>
        ///-----------------------------------------------------------------------------------
        private void ucDenatsu_MouseLeftButtonUp(object sender, EventArgs e)
        {
            // Releasing the mouse on a dial also clears all three size buttons, which covers a
            // drag that ends without a value change.
            rbnSizeL.IsChecked = false;
            rbnSizeM.IsChecked = false;
            rbnSizeS.IsChecked = false;
        }

        /// <summary> ダイヤル(電流)左クリック解除イベント（DialControl2:UIElement.MouseLeftButtonUp)</summary>
        /// <remarks>
        /// 功能		：ダイヤル(電流)左クリック解除イベント
        /// </remarks>
        ///-----------------------------------------------------------------------------------
        private void ucDenryu_MouseLeftButtonUp(object sender, EventArgs e)
        {
            rbnSizeL.IsChecked = false;
            rbnSizeM.IsChecked = false;
            rbnSizeS.IsChecked = false;
        }

        /// <summary>
        /// Only sounds the click beep; the size itself is handled by the Checked handler.
        /// </summary>
        private void rbnSize_Click(object sender, RoutedEventArgs e)
        {
            pri_clsCCD.voi_ClickBeep();
        }

        /// <summary>サイズ「L」ラジオボタン右クリックイベント(rbnSizeL)</summary>
        /// <remarks>
        /// 功能		：サイズ「L」ラジオボタン右クリックイベント
        /// </remarks>
        ///-----------------------------------------------------------------------------------
        private void rbnSizeL_MouseRightButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Acts only when L is already the selected size: opens Setting modally for the current
            // mode at size position 0. Afterwards both dials are reloaded from slot 0 of that
            // mode's defaults. i_GetMode is called again here, so the mode in effect after the
            // dialog decides which defaults are read.
            if (SelectSize == SizeOption.SizeL)
            {
                _frmSetting = new Setting(ref pri_clsCCD, this);
                _frmSetting.m_lModePos = pri_clsCCD.i_GetMode();
                _frmSetting.m_lSizePos = 0;
                _frmSetting.ShowDialog();

                ucDenatsu.Value = pri_clsCCD.typDigicephInf.typDefSetting[pri_clsCCD.i_GetMode()].iVoltDef[0];
                ucDenryu.Value = pri_clsCCD.typDigicephInf.typDefSetting[pri_clsCCD.i_GetMode()].iElecDef[0];
            }
        }

        /// <summary>サイズ「M」ラジオボタン右クリックイベント(rbnSizeM)</summary>
        /// <remarks>
        /// 功能		：サイズ「M」ラジオボタン右クリックイベント
        /// </remarks>
        ///-----------------------------------------------------------------------------------
        private void rbnSizeM_MouseRightButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Same as the L handler with size position 1, so M edits and reloads slot 1 of the
            // mode's volt and current defaults.
            if (SelectSize == SizeOption.SizeM)
            {
                _frmSetting = new Setting(ref pri_clsCCD, this);
                _frmSetting.m_lModePos = pri_clsCCD.i_GetMode();
                _frmSetting.m_lSizePos = 1;
                _frmSetting.ShowDialog();

                ucDenatsu.Value = pri_clsCCD.typDigicephInf.typDefSetting[pri_clsCCD.i_GetMode()].iVoltDef[1];
                ucDenryu.Value = pri_clsCCD.typDigicephInf.typDefSetting[pri_clsCCD.i_GetMode()].iElecDef[1];
            }
        }

        /// <summary>サイズ「S」ラジオボタン右クリックイベント(rbnSizeS)</summary>
        /// <remarks>
        /// 功能		：サイズ「S」ラジオボタン右クリックイベント
        /// </remarks>
        ///-----------------------------------------------------------------------------------
        private void rbnSizeS_MouseRightButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Same as the L handler with size position 2, the S slot.
            if (SelectSize == SizeOption.SizeS)
            {
                _frmSetting = new Setting(ref pri_clsCCD, this);
                _frmSetting.m_lModePos = pri_clsCCD.i_GetMode();
                _frmSetting.m_lSizePos = 2;
                _frmSetting.ShowDialog();

                ucDenatsu.Value = pri_clsCCD.typDigicephInf.typDefSetting[pri_clsCCD.i_GetMode()].iVoltDef[2];
                ucDenryu.Value = pri_clsCCD.typDigicephInf.typDefSetting[pri_clsCCD.i_GetMode()].iElecDef[2];
            }
        }

        /// <summary>ダイヤルコントロールイベント(ucDialControl)</summary>
        /// <remarks>
        /// 功能		：ダイヤルコントロールイベント
        /// </remarks>
        ///-----------------------------------------------------------------------------------
        private void ucDialControl_Event(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Runs on mouse move and on lost capture for both dials. It decides whether the dials
            // still match the preset chosen by iSelectDef, then copies both dial values into
            // iVoltVal and iElecVal in every case.
            bool flgManual = false;
            int lvVal = ucDenatsu.Value;
            int leVal = ucDenryu.Value;
            int lmVal = pri_clsCCD.i_GetMode();

            int liVolt = 0;
            int liElec = 0;
            int liSel = 0;

            liSel = pri_clsCCD.typDigicephInf.typDefSetting[lmVal].iSelectDef;
            // When iSelectDef is -1, meaning no preset, the comparison values stay 0/0, so any
            // nonzero dial counts as manual.
            if (liSel != -1)
            {
                liVolt = pri_clsCCD.typDigicephInf.typDefSetting[lmVal].iVoltDef[liSel];
                liElec = pri_clsCCD.typDigicephInf.typDefSetting[lmVal].iElecDef[liSel];
            }

            if (0 <= lmVal && lmVal <= 16)
            {
                // For example, with preset 1 at 70 kV / 8 and the voltage dial moved to 72,
                // iSelectDef becomes -1 and the size buttons are cleared. A matching dial leaves
                // both untouched.
                if (lvVal != liVolt || leVal != liElec)
                {
                    pri_clsCCD.typDigicephInf.typDefSetting[lmVal].iSelectDef = -1;
                    flgManual = true;
                }
            }

            if (flgManual)
            {
                rbnSizeL.IsChecked = false;
                rbnSizeM.IsChecked = false;
                rbnSizeS.IsChecked = false;
            }

            iVoltVal = ucDenatsu.Value;
            iElecVal = ucDenryu.Value;
        }
        /// <summary>
        /// Turns a key into a device command: T toggles test mode, H toggles half mode only while
        /// the kV/mA button is visible, and C toggles calibration only while it is hidden. Any
        /// other key returns without sending anything. lTmp starts at 1 (switch on) and becomes 0
        /// when the mode is already on, so T with lModeTest 1 sends "t0".
        /// </summary>
        private void voi_SndKeyFunc(System.Windows.Input.Key KeyCode)
        {
            int iRet = 0;
            long lTmp = 1;
            string strCommand;
            if (KeyCode == System.Windows.Input.Key.T)
            {
                if (pri_clsCCD.typDigicephInf.lModeTest == 1)
                {
                    lTmp = 0;
                }
                strCommand = "t";
            }
            else if (btnTestMode.Visibility == System.Windows.Visibility.Visible && KeyCode == System.Windows.Input.Key.H)
            {
                if (pri_clsCCD.typDigicephInf.lModeHalf == 1)
                {
                    lTmp = 0;
                }
                strCommand = "h";
            }
            else if (btnTestMode.Visibility != System.Windows.Visibility.Visible && KeyCode == System.Windows.Input.Key.C)
            {
                if (pri_booCalibModeFlag)
                {
                    pri_booCalibModeFlag = false;
                    lblCalibMode.Visibility = System.Windows.Visibility.Hidden;
                    // Restores the exposure time saved on entry only if the time is still the 1
                    // that entering calibration forced.
                    if (ucJikan.Value == 1)
                    {
                        ucJikan.Value = iModeTime;
                    }
                    strCommand = "t";
                    lTmp = 0;
                }
                else
                {
                    pri_booCalibModeFlag = true;
                    if (IsCephSensor(pri_clsCCD.pri_iSelectMode))
                    {
                        if (pri_clsCCD.pri_iSelectMode != (int)EXP_MODE.Mode_CE_F)
                        {
                            ucDenatsu.Value = 90;
                            ucDenryu.Value = 12;
                        }
                        else
                        {
                            ucDenatsu.Value = 60;
                            ucDenryu.Value = 12;
                        }
                    }
                    else
                    {
                        ucDenatsu.Value = 70;
                        ucDenryu.Value = 8;
                    }
                    // Saves the current time before forcing it to 1, so leaving calibration can
                    // put it back.
                    iModeTime = ucJikan.Value;
                    ucJikan.Value = 1;
                    rbnSizeL.IsChecked = false;
                    rbnSizeM.IsChecked = false;
                    rbnSizeS.IsChecked = false;
                    lblCalibMode.Visibility = System.Windows.Visibility.Visible;
                    strCommand = "tc";
                    // lTmp may be replaced by a sensor-dependent value, so entering calibration
                    // sends "tc" followed by 1 to 4. For example, Mode_CE_S gives "tc2".
                    CmosSetCmd(pri_clsCCD.pri_iSelectMode, ref lTmp);
                }
            }
            else
            {
                return;
            }

            // The suffix is the on/off value or the calibration value. For example, "h" with
            // lModeHalf 0 becomes "h1".
            strCommand = strCommand + System.Convert.ToString(lTmp);
            pri_clsCCDdll.iSendCommandAck(this, strCommand, ref iRet);
            // A failed acknowledge shows the message with the command text appended and closes the
            // window before any local state is changed.
            if (iRet != 0)
            {
                AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : " + strCommand, "", AdrMessageBox.EnBtnFlag.OK);
                this.Close();
                return;
            }

            // 連続撮影ラジオボタンのＩＤ保持
            if (KeyCode != System.Windows.Input.Key.T)
            {
                if (lTmp == 1)
                {
                    if (KeyCode == System.Windows.Input.Key.H)
                        vSetStat(5);
                    else if (KeyCode == System.Windows.Input.Key.P)
                        vSetStat(6);
                    else if (KeyCode == System.Windows.Input.Key.C)
                        voi_btStatSet();
                }
                else
                {
                    voi_btStatSet();
                }
            }
            else
            {
                voi_btStatSet();
            }

            // Switching any mode off (lTmp 0) sets state 1, then sends "PS" and, only if that
            // succeeds, "c1". A failure of either shows one message naming both commands and
            // closes the window.
            if (lTmp == 0)
            {
                strCommand = "c1";
                vSetStat(1);
                pri_clsCCDdll.iSendCommandAck(this, "PS", ref iRet);
                if (iRet == 0)
                {
                    pri_clsCCDdll.iSendCommandAck(this, strCommand, ref iRet);
                }
                if (iRet != 0)
                {
                    AdrMessageBox.ShowSmall(strGetString((int)E_RESOURCEID.Panoramic_Capture_Message69) + "\nCmd : PS/" + strCommand, "", AdrMessageBox.EnBtnFlag.OK);
                    this.Close();
                    return;
                }
            }

            // Test-mode bookkeeping happens only after the commands succeed. Turning test mode off
            // keeps the dial values as lVolt/lElec and clears half and pack. Turning it on zeroes
            // lVolt/lElec and shows the kV/mA button. The dials are then set from lVolt/lElec, so
            // on shows 0 and off keeps the values.
            if (KeyCode == System.Windows.Input.Key.T)
            {
                pri_clsCCD.typDigicephInf.lModeTest = lTmp;
                if (pri_clsCCD.typDigicephInf.lModeTest == 0)
                {
                    ucDenatsu.Zero = false;
                    ucDenryu.Zero = false;
                    // 被写体選択設定
                    pri_clsCCD.typDigicephInf.lModeHalf = 0;
                    pri_clsCCD.typDigicephInf.lModePack = 0;
                    // 前回値を記憶
                    pri_clsCCD.typDigicephInf.lVolt = ucDenatsu.Value;
                    pri_clsCCD.typDigicephInf.lElec = ucDenryu.Value;
                    // 曝射条件(mkv)変更ボタン
                    btnTestMode.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    ucDenatsu.Zero = true;
                    ucDenryu.Zero = true;

                    pri_clsCCD.typDigicephInf.lVolt = 0;
                    pri_clsCCD.typDigicephInf.lElec = 0;
                    // 曝射条件(mkv)変更ボタン
                    btnTestMode.Visibility = System.Windows.Visibility.Visible;
                    // パノラマDigi部でつまみ部の撮影Ｎｏをテスト時に変更する対応
                    vSetStat(pri_clsCCD.pub_lStat);
                }
                ucDenatsu.Value = (int)pri_clsCCD.typDigicephInf.lVolt;
                ucDenryu.Value = (int)pri_clsCCD.typDigicephInf.lElec;
            }
            else if (btnTestMode.Visibility == System.Windows.Visibility.Visible && KeyCode == System.Windows.Input.Key.H)
            {
                // Records the half-mode state that was sent and always clears lModePack.
                pri_clsCCD.typDigicephInf.lModeHalf = lTmp;
                pri_clsCCD.typDigicephInf.lModePack = 0;
            }
        }

        private void GetLang()
        {
            uint lThreadLcid;

            lThreadLcid = MainWindow.GetThreadLocale();

            // 日本語
            if (lThreadLcid == 1041)
            {
                ComInfo.iLanguage = ComInfo.JPN;
            }
            else
            {
                ComInfo.iLanguage = ComInfo.ENG;
            }
            ComInfo.iLanguage = ComInfo.ENG;
        }

        /// <summary>
        /// Chooses the value appended to "tc" when entering calibration. For the pano-sensor test,
        /// Mode_CE_F_2 gives 1 and any other mode gives 4. For the ceph-sensor test, Mode_CE_S
        /// gives 2 and any other mode gives 3. If neither test matches, lTmp keeps the value it
        /// came in with.
        /// </summary>
        private void CmosSetCmd(int iSelectMode, ref long lTmp)
        {
            if (IsPanoSensor(iSelectMode))
            {
                if (iSelectMode == (int)EXP_MODE.Mode_CE_F_2)
                {
                    lTmp = 1;
                }
                else
                {
                    lTmp = 4;
                }
            }
            else if (IsCephSensor(iSelectMode))
            {
                if (iSelectMode == (int)EXP_MODE.Mode_CE_S)
                {
                    lTmp = 2;
                }
                else
                {
                    lTmp = 3;
                }
            }
        }

        /// <summary>
        /// Removes 0001.raw, 0001.bmp and temp.bmp from ORG_PIC_PATH. Each file is checked and
        /// deleted on its own, so a missing one does not stop the others.
        /// </summary>
        private void OrgFileDel()
        {
            // 'ファイル削除機能
            if (File.Exists(ORG_PIC_PATH + "\\0001.raw"))
                File.Delete(ORG_PIC_PATH + "\\0001.raw");
            if (File.Exists(ORG_PIC_PATH + "\\0001.bmp"))
                File.Delete(ORG_PIC_PATH + "\\0001.bmp");
            if (File.Exists(ORG_PIC_PATH + "\\temp.bmp"))
                File.Delete(ORG_PIC_PATH + "\\temp.bmp");

        }
    }
}
