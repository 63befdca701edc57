/*
 * Lets the user adjust a freshly captured raw image, then save it or discard it. Window_Loaded
 * reads the defaults for the current image type from the ini files. It moves the incoming raw path
 * into pri_strBaseName, points strPicturePath at a new temporary bitmap and crops the raw file by
 * the configured margins. The native NeoCeph_SaveBitmap3 call then renders it into that bitmap,
 * which Bmp_MemoryLoad displays. Each slider handler updates one of Brightness, Contrast, Gamma or
 * Amount and calls Twain_BitmapChange to render again from the same raw file, while zoom and drag
 * panning only change the scale, rotate and translate transforms. Results travel back in the
 * StructInsertInf copy held in pub_typInsertInf, which l_SaveMCDlg reads after each modal dialog
 * closes.
 */
namespace LanvoTor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    public partial class SavePanoImageCeph : Window
    {
        private const string strIniSaveCMOSFile = "Ceph_Save.ini";
        /// <summary>
        /// Resource id of the cancel confirmation text that EndProc shows when the window is closed
        /// without a save.
        /// </summary>
        private int RES_STR_CANCEL_MES = (int)E_RESOURCEID.PrintMessage4;
        /// <summary>
        /// Single instance handed out by CreateWindow; frmWindow_Closing clears it so the next call
        /// builds a new window.
        /// </summary>
        private static SavePanoImageCeph WindowInstance;
        /// <summary>
        /// Timestamped temporary folder created by l_frmInit that holds the rendered bitmap;
        /// EndProc deletes it. It becomes an empty string when the folder couldn't be created.
        /// </summary>
        private string pri_strTmpDir;
        /// <summary>
        /// Path of the raw capture as it arrived in strPicturePath. RawToCut crops this file in
        /// place, and every render by l_CreateRefFile and Twain_BitmapChange reads from it.
        /// </summary>
        private string pri_strBaseName;
        private long pri_lRadius;
        private long pri_lScope;
        private long pri_lNone;
        private long pri_lRadiusDafault;
        private long pri_lScopeDefault;
        private bool pri_booVisible;
        private long m_lMemoSelectStart;
        private long m_lMemoSelectEnd;
        private bool bOnce;
        /// <summary>
        /// Copy of the insert data taken in the constructor; the rest of the class reads and writes
        /// pub_typInsertInf instead.
        /// </summary>
        private StructInsertInf pri_typInsertInf;
        private string SaveBmpPath = null;
        /// <summary>
        /// Amount, Brightness, Contrast, Gamma and Radius are the parameters Twain_BitmapChange
        /// passes to the native render. Each slider handler updates its own one only when the new
        /// value differs, so an unchanged value never triggers a render. Amount is fifty times the
        /// edge slider step; Contrast and Gamma are slider values divided by 100.
        /// </summary>
        public int Amount;
        public int Brightness = 0;
        public double Contrast = 1.0;
        public double Gamma = 1.0;
        /// <summary>
        /// Defaults read by ReadCMOSSaveParam; l_frmInit derives the starting edge slider step from
        /// iDefAmount.
        /// </summary>
        public int iDefAmount;
        public int iDefRadius;
        public int iRadius;
        /// <summary>
        /// Edge range default from the ini section, limited to 0..500; btnReset turns it into a
        /// slider step by rounding to the nearest multiple of 50.
        /// </summary>
        private int iScope_Default = 100;
        /// <summary>
        /// Main window that supplies localized strings, the patient list and the saved image id.
        /// Only the two-argument constructor sets it.
        /// </summary>
        public MainWindow objMain;
        public int Radius;
        public int Sharp = 0;
        public int Smooth = 0;
        /// <summary>
        /// Holds the current magnification; btnUndo replaces it with a new instance to return to
        /// the starting value.
        /// </summary>
        private AdrZoom zoom = new AdrZoom();
        /// <summary>
        /// Cursors built from embedded resources: the open hand while hovering over the image, the
        /// grasping hand while dragging.
        /// </summary>
        private Cursor _curHandOpen;
        private Cursor _curHandGrasp;
        /// <summary>
        /// Last pointer position inside grdImage, so each MouseMove pans by the distance since the
        /// previous event.
        /// </summary>
        private double _nPreX;
        private double _nPreY;
        /// <summary>
        /// Ini defaults read by ReadCMOSSaveParam and reapplied by btnReset: gamma and contrast in
        /// percent, brightness as an offset, and the edge radius.
        /// </summary>
        private int iGamma_Default;
        private int iContrast_Default;
        private int iBrightness_Default;
        private int iRadius_Default;
        /// <summary>
        /// Crop margins in pixels from NEO_CEPH_C.ini. They are static, so all instances share
        /// them, and RawToCut may widen iCut_Left or iCut_Right to keep the cropped width a
        /// multiple of four.
        /// </summary>
        public static int iCut_Top;
        public static int iCut_Bottom;
        public static int iCut_Left;
        public static int iCut_Right;
        /// <summary>
        /// Set while Twain_BitmapChange runs the native render; a call that arrives meanwhile
        /// returns 0 without rendering.
        /// </summary>
        private bool TWAINBMP_FLG;
        /// <summary>
        /// Working copy of the insert data. StructInsertInf is a struct, so this field and the
        /// caller's variable are separate copies; the caller sees changes only by reading this
        /// field after the dialog closes, as l_SaveMCDlg does.
        /// </summary>
        public StructInsertInf pub_typInsertInf;

        /// <summary>
        /// Copies the caller's insert data into both fields, hides the mirror, rotate, dial, clip
        /// and no-process controls, and builds the two hand cursors. The ref parameter is only
        /// read, so nothing assigned later in this window reaches the caller's variable through it.
        /// </summary>
        public SavePanoImageCeph(ref StructInsertInf typInsertInf, MainWindow objMainWindow)
        {
            this.InitializeComponent();
            this.pri_typInsertInf = typInsertInf;
            this.pub_typInsertInf = typInsertInf;
            this.objMain = objMainWindow;
            this.btnMirror.Visibility = Visibility.Hidden;
            this.btnRotate.Visibility = Visibility.Hidden;
            this.ucToothDial.Visibility = Visibility.Hidden;
            this.btnClip.Visibility = Visibility.Hidden;
            this.btnNoProc.Visibility = Visibility.Hidden;
            // Each resource byte array is wrapped in a MemoryStream for the Cursor constructor and
            // closed once the cursor exists.
            MemoryStream stream = new MemoryStream(LanvoTor.Properties.Resources.hand);
            this._curHandOpen = new Cursor(stream);
            stream.Close();
            stream = new MemoryStream(LanvoTor.Properties.Resources.hand2);
            this._curHandGrasp = new Cursor(stream);
            stream.Close();
            this.imgDispImage.Cursor = this._curHandOpen;
        }

        /// <summary>
        /// Constructor used by CreateWindow; it hides the same controls but leaves objMain, the
        /// insert data and the hand cursors at their defaults.
        /// </summary>
        public SavePanoImageCeph()
        {
            this.InitializeComponent();
            this.btnMirror.Visibility = Visibility.Hidden;
            this.btnRotate.Visibility = Visibility.Hidden;
            this.ucToothDial.Visibility = Visibility.Hidden;
            this.btnClip.Visibility = Visibility.Hidden;
            this.btnNoProc.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Returns the window already created if there is one; otherwise creates one with the
        /// parameterless constructor and keeps it until frmWindow_Closing clears the reference.
        /// </summary>
        public static SavePanoImageCeph CreateWindow()
        {
            if (WindowInstance == null)
            {
                WindowInstance = new SavePanoImageCeph();
                return WindowInstance;
            }
            return WindowInstance;
        }

        /// <summary>
        /// Size of the axis-aligned box around the displayed image after the rotate transform. At a
        /// rotation of 90 degrees a 400 by 300 image gives 300 by 400. MouseMove uses this size to
        /// limit panning.
        /// </summary>
        private Size GetBoundingBox()
        {
            Rect rect = new Rect(new Size(this.imgDispImage.ActualWidth, this.imgDispImage.ActualHeight));
            return this.rotate.TransformBounds(rect).Size;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.EndProc();
        }

        /// <summary>
        /// Opens the edge detail window modally with this window as owner, so this window stays
        /// blocked until that one closes.
        /// </summary>
        private void btnDetail_Click(object sender, RoutedEventArgs e)
        {
            EdgeDetailCeph ceph = EdgeDetailCeph.CreateWindow(this);
            ceph.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            ceph.Owner = this;
            ceph.ShowDialog();
        }

        /// <summary>
        /// Puts the sliders and render parameters back to the ini defaults, then renders once. The
        /// edge step is (iScope_Default + 25) / 50 in integer arithmetic, which rounds to the
        /// nearest step: 100 gives 125 / 50 = 2, and 130 gives 155 / 50 = 3. Amount takes the raw
        /// default rather than the step times 50, so it can differ from what the slider shows.
        /// </summary>
        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            this.ucGammaSlider.Value = Convert.ToInt32(this.iGamma_Default);
            this.ucLightSlider.Value = this.iBrightness_Default;
            this.ucContrastSlider.Value = Convert.ToInt32(this.iContrast_Default);
            this.ucEdgeSlider.Value = (this.iScope_Default + 0x19) / 50;
            // Contrast and Gamma are kept as fractions of the percent defaults, so a default of
            // 120 becomes 1.2.
            this.Contrast = Convert.ToDouble(((double)this.iContrast_Default) / 100.0);
            this.Gamma = Convert.ToDouble(((double)this.iGamma_Default) / 100.0);
            this.Brightness = this.iBrightness_Default;
            this.Amount = this.iScope_Default;
            this.Radius = this.iRadius_Default;
            this.iRadius = this.iRadius_Default;
            this.Twain_BitmapChange();
        }

        /// <summary>
        /// Toggles the lower settings panel. Hiding it sets the height to 536 and showing it sets
        /// 769. Both branches then recenter the window vertically on the primary screen using the
        /// window's Height.
        /// </summary>
        private void btnChange_Click(object sender, RoutedEventArgs e)
        {
            if (this.grdLowerPanel.Visibility == Visibility.Visible)
            {
                this.grdLowerPanel.Visibility = Visibility.Collapsed;
                this.grdOpen.Visibility = Visibility.Visible;
                this.grdClose.Visibility = Visibility.Collapsed;
                this.frmWindow.Height = 536.0;
                this.Top = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - this.Height) / 2.0;
            }
            else
            {
                this.grdLowerPanel.Visibility = Visibility.Visible;
                this.grdClose.Visibility = Visibility.Visible;
                this.grdOpen.Visibility = Visibility.Collapsed;
                this.frmWindow.Height = 769.0;
                this.Top = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - this.Height) / 2.0;
            }
        }

        /// <summary>
        /// Runs NEO_USER.exe with argument 2, blocks until it exits and then reloads the three
        /// keyword lists. The selections are saved as indexes before the reload and restored
        /// afterwards, so they stay at the same positions even if the list contents change. The
        /// button is disabled meanwhile. The finally block pumps pending messages with DoEvents
        /// before enabling it again, and it also runs when the program is missing or fails to
        /// start.
        /// </summary>
        private void btnKeyword_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.btnKeyword.IsEnabled = false;
                string str = AdrCommon.GetAppPath() + @"\NEO_USER.exe";
                // When the program isn't present, only the install directory error is shown and
                // the keyword lists keep their contents.
                if (!File.Exists(str))
                {
                    AdrMessageBox.ShowSmall(this.objMain.strGetString((int)E_NEOERR.NeoErrInstallDir), "", AdrMessageBox.EnBtnFlag.Yes);
                }
                else
                {
                    Process process = Process.Start(str, "2");
                    process.WaitForExit();
                    int[] numArray = new int[] { this.cboKey1.SelectedIndex, this.cboKey2.SelectedIndex, this.cboKey3.SelectedIndex };
                    this.SetKeywords();
                    this.cboKey1.SelectedIndex = numArray[0];
                    this.cboKey2.SelectedIndex = numArray[1];
                    this.cboKey3.SelectedIndex = numArray[2];
                }
            }
            catch (Exception exception)
            {
                AdrException.Process(exception);
            }
            finally
            {
                System.Windows.Forms.Application.DoEvents();
                this.btnKeyword.IsEnabled = true;
            }
        }

        /// <summary>
        /// Asks for another exposure and closes through EndProc; if the user then declines to
        /// close, EndProc sets bNext back to false.
        /// </summary>
        private void btnRePhoto_Click(object sender, RoutedEventArgs e)
        {
            this.pub_typInsertInf.bNext = true;
            this.EndProc();
        }

        /// <summary>
        /// Passes the rendered bitmap path to the TWAIN data source UI while it is still open, then
        /// uninitializes and closes it, waits one second and closes this window. Setting booSave
        /// first makes EndProc skip the cancel question.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            NEO_CEPH_CL_TWAIN_UI.DSUI_XferReady(this.pub_typInsertInf.strPicturePath);
            NEO_CEPH_CL_TWAIN_UI.DSUI_Uninitialize();
            NEO_CEPH_CL_TWAIN_UI.DSUI_CloseDS();
            Thread.Sleep(1000);
            this.pub_typInsertInf.booSave = true;
            this.EndProc();
        }

        /// <summary>
        /// Returns to the view without zoom, rotation or pan by replacing the zoom state with a new
        /// AdrZoom and applying its value to the transforms; both zoom buttons are enabled again.
        /// </summary>
        private void btnUndo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.zoom = new AdrZoom();
                this.btnZoomOut.IsEnabled = true;
                this.btnZoomIn.IsEnabled = true;
                this.scale.ScaleX = this.zoom.Value;
                this.scale.ScaleY = this.zoom.Value;
                this.rotate.Angle = 0.0;
                this.translate.X = 0.0;
                this.translate.Y = 0.0;
            }
            catch (Exception exception)
            {
                AdrException.Process(exception);
            }
        }

        /// <summary>
        /// Keeps the pan in proportion to the zoom by dividing the translation by the old
        /// magnification and multiplying it by the new one. With translate.X at 100, zoom 2 and a
        /// new zoom of 3, the offset becomes 100 / 2 * 3 = 150. The clicked button is passed to
        /// AdrZoom, which returns the new magnification.
        /// </summary>
        private void btnZoomIn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.translate.X /= this.zoom.Value;
                this.translate.Y /= this.zoom.Value;
                double zoomMag = this.zoom.ZoomIn(sender as Button);
                this.btnZoomOut.IsEnabled = true;
                this.scale.ScaleX = zoomMag;
                this.scale.ScaleY = zoomMag;
                this.translate.X *= zoomMag;
                this.translate.Y *= zoomMag;
            }
            catch (Exception exception)
            {
                AdrException.Process(exception);
            }
        }

        /// <summary>
        /// Scales the pan the same way as btnZoomIn, and also limits the image margin to lie
        /// between zero and the grid size minus the scaled image size. With a grid 800 wide and a
        /// 600 wide image at zoom 1.5 (900), Left stays between -100 and 0.
        /// </summary>
        private void btnZoomOut_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.translate.X /= this.zoom.Value;
                this.translate.Y /= this.zoom.Value;
                double zoomMag = this.zoom.ZoomOut(sender as Button);
                this.btnZoomIn.IsEnabled = true;
                this.scale.ScaleX = zoomMag;
                this.scale.ScaleY = zoomMag;
                double x = this.imgDispImage.Margin.Left;
                double y = this.imgDispImage.Margin.Top;
                x = Math.Max(x, this.grdImage.Width - this.imgDispImage.ActualWidth * zoomMag);
                y = Math.Max(y, this.grdImage.Height - this.imgDispImage.ActualHeight * zoomMag);
                x = Math.Min(x, 0.0);
                y = Math.Min(y, 0.0);
                this.imgDispImage.Margin = new Thickness(x, y, 0.0, 0.0);
                this.translate.X *= zoomMag;
                this.translate.Y *= zoomMag;
                // Once the magnification is back to 1 the whole view is reset, which clears any
                // rotation and pan left over from the scaling above.
                if (this.zoom.Value == 1.0)
                {
                    this.scale.ScaleX = this.zoom.Value;
                    this.scale.ScaleY = this.zoom.Value;
                    this.rotate.Angle = 0.0;
                    this.translate.X = 0.0;
                    this.translate.Y = 0.0;
                }
            }
            catch (Exception exception)
            {
                AdrException.Process(exception);
            }
        }

        /// <summary>
        /// Refills each keyword combo box from the database with an empty filter; if one fill
        /// throws, AdrException reports it and the boxes after it stay unfilled.
        /// </summary>
        private void SetKeywords()
        {
            try
            {
                AdrDbCommon.SetKeywordComboBox(ref this.cboKey1, "");
                AdrDbCommon.SetKeywordComboBox(ref this.cboKey2, "");
                AdrDbCommon.SetKeywordComboBox(ref this.cboKey3, "");
            }
            catch (Exception exception)
            {
                AdrException.Process(exception);
            }
        }

        /// <summary>
        /// Rejects a trimmed remark longer than 240 bytes: it shows the note length error and puts
        /// focus back on the remark box.
        /// </summary>
        private bool CheckNoteLength()
        {
            if (this.GetStrByteCnt(this.txbRemark.Text.Trim()) > 240)
            {
                AdrMessageBox.ShowSmall(this.objMain.strGetString((int)E_NEOERR.NeoErrNoteLength), "", AdrMessageBox.EnBtnFlag.Yes);
                this.txbRemark.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Stores the edited image against the existing record whose id is objMain.iSaveImageId. In
        /// order it checks the remark, the device row and the image row, builds a thumbnail, tests
        /// free disk space, updates the image row and its analysis row, writes the thumbnail and
        /// then the picture over the record's two content files, copies both to backup and commits.
        /// After the commit it may also export a JPEG or BMP copy. A successful commit returns
        /// early; any failed step after the space test falls through to a rollback and to deletion
        /// of both content files.
        /// </summary>
        private void CmosImageSaveFunc()
        {
            new StringBuilder(0x200);
            Path.GetDirectoryName(Application.ResourceAssembly.Location);
            // bNext is set before anything else, so it stays true on every return path, including
            // the early returns for a long remark or a missing device or image row.
            this.pub_typInsertInf.bNext = true;
            string path = null;
            bool flag = false;
            try
            {
                int num;
                if (!this.CheckNoteLength())
                {
                    return;
                }
                List<TDevice> list = new List<TDevice>();
                TDevice obj_row = new TDevice();
                obj_row.nDeviceId = int.Parse(this.pub_typInsertInf.strDeviceId);
                list.Add(obj_row);
                // SelectDevice fills the row by id; a failed lookup ends the save before the
                // database is changed.
                if (!AdrDb.CheckResult(AdrDb.SelectDevice(list, 0, 0, AdrDb.SelectOption.ExcludeDeleted)))
                {
                    return;
                }
                TDevice device2 = list.FirstOrDefault<TDevice>();
                int lngImgID = this.objMain.iSaveImageId;
                List<TImage> list5 = new List<TImage>();
                if (!AdrDbCommon.SelectImage(lngImgID, list5))
                {
                    return;
                }
                // path1 receives the picture and strOriginalPath the thumbnail; both names come
                // from the stored image row.
                string path1 = list5[0].strOContentFileName;
                string strOriginalPath = list5[0].strTContentFileName;
                Image o_Image = new Image();
                long fileSize = 0L;
                MemoryStream thumbnailStream = null;
                if (this.pub_typInsertInf.strPicturePath != null)
                {
                    Size size = AdrCommon.SetImageSource(o_Image, this.pub_typInsertInf.strPicturePath);
                    o_Image.Width = size.Width;
                    o_Image.Height = size.Height;
                    // The thumbnail takes the mirror toggle, and the dial position minus one as
                    // its rotation. fileSize is the size of the rendered bitmap and is used in the
                    // free-space test below.
                    thumbnailStream = AdrCommon.MakeThumbnail(o_Image, (this.btnMirror.IsChecked != null) && this.btnMirror.IsChecked.Value, this.ucToothDial.Value - 1);
                    fileSize = new FileInfo(this.pub_typInsertInf.strPicturePath).Length;
                }
                else
                {
                    Size size = AdrCommon.SetImageSource(o_Image, this.pub_typInsertInf.strPicturePath);
                    o_Image.Width = size.Width;
                    o_Image.Height = size.Height;
                    thumbnailStream = AdrCommon.MakeThumbnail(o_Image, (this.btnMirror.IsChecked != null) && this.btnMirror.IsChecked.Value, this.ucToothDial.Value - 1);
                    fileSize = this.pub_typInsertInf.strPicturePath.Length;
                }
                TEnv strEnv = new TEnv();
                if (!AdrDb.CheckResult(AdrDb.SelectEnv(ref strEnv, AdrDb.SelectOption.ExcludeDeleted)))
                {
                    return;
                }
                long freeSpace = 0L;
                long capacity = 0L;
                string drivePath = strEnv.strSavePath3d;
                string path2 = Path.Combine(strEnv.strSavePath3d, this.objMain.lstPtt[0].nPttId.ToString());
                // The patient folder under the 3D save path is created if it is missing, before
                // the space test.
                if (!Directory.Exists(path2))
                {
                    Directory.CreateDirectory(path2);
                }
                AdrCommon.GetDriveSize(drivePath, ref freeSpace, ref capacity);
                // Free space on the drive of strSavePath3d must cover the bitmap plus the
                // thumbnail before anything is written. A shortfall is logged and reported, and
                // the method returns.
                if (freeSpace < (fileSize + thumbnailStream.Length))
                {
                    AdrDb.AddLogs(this.objMain.lstPtt[0].nPttId, 0x15, 1, "{0840}");
                    AdrMessageBox.ShowSmall("{0122}", "", AdrMessageBox.EnBtnFlag.Yes);
                    return;
                }
                // From this point a database transaction may be open, so the catch block rolls
                // back only when this flag is set.
                flag = true;
                Mouse.SetCursor(Cursors.Wait);
                string strKeyword1 = null;
                string strKeyword2 = null;
                string strKeyword3 = null;
                // Keyword keys come from the selected KeyValuePair items; a box with no selection
                // leaves its keyword null.
                if (this.cboKey1.SelectedItem != null)
                {
                    strKeyword1 = ((KeyValuePair<string, string>)this.cboKey1.SelectedItem).Key;
                }
                if (this.cboKey2.SelectedItem != null)
                {
                    strKeyword2 = ((KeyValuePair<string, string>)this.cboKey2.SelectedItem).Key;
                }
                if (this.cboKey3.SelectedItem != null)
                {
                    strKeyword3 = ((KeyValuePair<string, string>)this.cboKey3.SelectedItem).Key;
                }
                TImage iMAGE_ROW = new TImage();
                List<TImage> images = new List<TImage>();
                iMAGE_ROW = list5[0];
                iMAGE_ROW.strNote = this.txbRemark.Text.Trim();
                // The key "00" is stored as null, so choosing that entry clears the keyword.
                iMAGE_ROW.strKeyword1 = (strKeyword1 == "00") ? null : strKeyword1;
                iMAGE_ROW.strKeyword2 = (strKeyword2 == "00") ? null : strKeyword2;
                iMAGE_ROW.strKeyword3 = (strKeyword3 == "00") ? null : strKeyword3;
                iMAGE_ROW.strPhotoer = (string)this.ucPhotographer.GetSelectItem();
                images.Add(iMAGE_ROW);
                // UpdateImage reports the number of rows in num. Anything other than exactly one
                // updated row shows the update error and leads to the rollback below.
                if (AdrDb.CheckResult(AdrDb.UpdateImage(images, out num)))
                {
                    this.pub_typInsertInf.typImage.intImgID = list5[0].nImgId;
                    if (num != 1)
                    {
                        AdrMessageBox.ShowSmall("{0900}", "", AdrMessageBox.EnBtnFlag.Yes);
                    }
                    else
                    {
                        List<TImgAnalysis> list8 = new List<TImgAnalysis>();
                        // The analysis row records the current sliders: contrast and gamma as
                        // fractions (a slider at 120 gives 1.2), brightness unchanged, rotation as
                        // the dial position minus one. Sharpness and smoothing come from the
                        // device's initial values. Window, calibration and flag fields are set to
                        // zero or "0".
                        TImgAnalysis analysis2 = new TImgAnalysis {
                            nPttId = this.objMain.lstPtt[0].nPttId,
                            nImgId = lngImgID,
                            nRotation = this.ucToothDial.Value - 1,
                            strMirror = "0",
                            nBrightness = this.ucLightSlider.Value,
                            nContrast = (decimal)(((double)this.ucContrastSlider.Value) / 100.0),
                            nGamma = (decimal)(((double)this.ucGammaSlider.Value) / 100.0),
                            nSharp = device2.nInitSharp,
                            nSmooth = device2.nInitSmooth,
                            nWindowId = 0,
                            nCalibration = 0M,
                            strReverseFlg = "0",
                            strColorFlg = "0",
                            strLayerFlg = "0",
                            nWindowTop = 0,
                            nWindowLeft = 0,
                            nWindowRight = 0,
                            nWindowBottom = 0,
                            nFiller1 = 0,
                            nFiller2 = 0
                        };
                        list8.Add(analysis2);
                        if (AdrDb.CheckResult(AdrDb.UpdateImgAnalysis(list8, out num)))
                        {
                            if (num != 1)
                            {
                                AdrMessageBox.ShowSmall("{0900}", "", AdrMessageBox.EnBtnFlag.Yes);
                            }
                            else
                            {
                                // An existing thumbnail file is deleted first; then the thumbnail
                                // bytes are written and copied to backup.
                                if (File.Exists(strOriginalPath))
                                {
                                    File.Delete(strOriginalPath);
                                }
                                File.WriteAllBytes(strOriginalPath, thumbnailStream.ToArray());
                                AdrDbCommon.CopyToBackup(strOriginalPath);
                                // Free space is measured again after the thumbnail write. If the
                                // picture would no longer fit, the error is reported and the save
                                // falls through to the rollback.
                                AdrCommon.GetDriveSize(drivePath, ref freeSpace, ref capacity);
                                if (freeSpace < fileSize)
                                {
                                    AdrDb.AddLogs((int)this.pub_typInsertInf.typImage.lngPttID, 0x15, 1, "{0840}");
                                    AdrMessageBox.ShowSmall("{0122}", "", AdrMessageBox.EnBtnFlag.Yes);
                                }
                                else
                                {
                                    // The picture is copied only when a rendered path exists.
                                    // File.Copy here does not overwrite, so an existing file is
                                    // deleted first.
                                    if (this.pub_typInsertInf.strPicturePath != null)
                                    {
                                        if (File.Exists(path1))
                                        {
                                            File.Delete(path1);
                                        }
                                        File.Copy(this.pub_typInsertInf.strPicturePath, path1);
                                    }
                                    AdrDbCommon.CopyToBackup(path1);
                                    if (AdrDb.CheckResult(AdrDb.Commit()))
                                    {
                                        // Export runs only after the commit and only when the
                                        // output file type setting is nonzero. boo_ValidOutFile
                                        // then decides from the image type whether to export, and
                                        // returns the folder and the JPEG quality.
                                        if (int.Parse(AdrIni.Param.CommonOutputFileType) != 0)
                                        {
                                            int num3 = 1;
                                            string strOutPath = null;
                                            if (this.boo_ValidOutFile((int)this.pub_typInsertInf.typImage.intImgType, ref strOutPath, ref num3))
                                            {
                                                string str11;
                                                // A trailing backslash is added to the folder so the
                                                // file name can be appended directly.
                                                if (strOutPath.Substring(strOutPath.Length - 1, 1) != @"\")
                                                {
                                                    strOutPath = strOutPath + @"\";
                                                }
                                                // The patient part of the name is the display id
                                                // unchanged when the format setting is 0 or the id
                                                // already has nine characters. Otherwise the id is
                                                // left-padded with zeros to nine characters; PadLeft
                                                // leaves longer ids as they are.
                                                if (int.Parse(AdrIni.Param.CommonOutputFileFormat) == 0)
                                                {
                                                    str11 = this.objMain.lstPtt[0].strDispPttId;
                                                }
                                                else if (this.objMain.lstPtt[0].strDispPttId.Length == 9)
                                                {
                                                    str11 = this.objMain.lstPtt[0].strDispPttId;
                                                }
                                                else
                                                {
                                                    str11 = this.objMain.lstPtt[0].strDispPttId.PadLeft(9, '0');
                                                }
                                                // The name is built from the patient part, an
                                                // underscore, the image id as four digits, the image
                                                // type, the dental position as two digits and the
                                                // extension. Display id "123" padded to "000000123",
                                                // image id 45, type 3 and position 7 give
                                                // 000000123_0045307.jpg.
                                                string oFileName = strOutPath + str11 + "_";
                                                oFileName = oFileName + string.Format("{0:D4}", lngImgID);
                                                oFileName = oFileName + this.pub_typInsertInf.typImage.intImgType.ToString();
                                                oFileName = oFileName + string.Format("{0:D2}", this.pub_typInsertInf.typImage.intDentalPos);
                                                // The exported copy is rendered from the bitmap with
                                                // the current brightness, contrast and gamma, and
                                                // with sharpening and smoothing set to zero.
                                                AdrImageGear gear = new AdrImageGear(this.pub_typInsertInf.strPicturePath) {
                                                    Brightness = this.ucLightSlider.Value,
                                                    Contrast = ((double)this.ucContrastSlider.Value) / 100.0,
                                                    Gamma = ((double)this.ucGammaSlider.Value) / 100.0,
                                                    Sharp = 0,
                                                    Smooth = 0
                                                };
                                                gear.ImageRestructuring();
                                                // Type 1 writes a JPEG at the configured quality;
                                                // any other nonzero type writes a Windows BMP.
                                                if (int.Parse(AdrIni.Param.CommonOutputFileType) == 1)
                                                {
                                                    oFileName = oFileName + ".jpg";
                                                    gear.SaveFile(oFileName, AdrImageGear.enumAdrSaveFormats.FORMAT_JPEG2, (uint)num3);
                                                }
                                                else
                                                {
                                                    oFileName = oFileName + ".bmp";
                                                    gear.SaveFile(oFileName, AdrImageGear.enumAdrSaveFormats.FORMAT_WINDOWS_BMP);
                                                }
                                            }
                                        }
                                        // A success entry is logged, the cursor goes back to the
                                        // arrow and the completion message is shown with an
                                        // auto-close argument of 4.
                                        AdrDb.AddLogs((int)this.pub_typInsertInf.typImage.lngPttID, 0x15, 0, "{0810}");
                                        flag = false;
                                        Mouse.SetCursor(Cursors.Arrow);
                                        AdrMessageBox.ShowSmallAutoClose("{0100}", "", AdrMessageBox.EnBtnFlag.Yes, 4);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
                // Reached only after a failed step: the transaction is rolled back and both
                // content files of the record are deleted.
                if (AdrDb.CheckResult(AdrDb.Rollback()))
                {
                    flag = false;
                }
                if (path1 != null)
                {
                    File.Delete(path1);
                }
                if (strOriginalPath != null)
                {
                    File.Delete(strOriginalPath);
                }
                thumbnailStream.Close();
                Mouse.SetCursor(Cursors.Arrow);
            }
            catch (Exception exception)
            {
                AdrException.Process(exception);
                if (flag)
                {
                    AdrDb.Rollback();
                    flag = false;
                }
                if (path != null)
                {
                    File.Delete(path);
                }
            }
        }

        /// <summary>
        /// Removes all records of the image whose id is objMain.iSaveImageId. It deletes the backup
        /// exposure folder, the thumbnail JPEG, the image folders under the 2D and backup save
        /// paths, both content rows, and the image row with its flag rows, and then commits. A
        /// failed database step falls through to a rollback, which does not restore the files
        /// already deleted.
        /// </summary>
        private void CMOSEndProc()
        {
            bool flag = false;
            try
            {
                TEnv env = new TEnv();
                if (!AdrDb.CheckResult(AdrDb.SelectEnv(ref env, AdrDb.SelectOption.ExcludeDeleted)))
                {
                    return;
                }
                string strSavePath2d = env.strSavePath2d;
                string strSavePathBackup = env.strSavePathBackup;
                int nPttId = this.objMain.lstPtt[0].nPttId;
                int imgID = this.objMain.iSaveImageId;
                List<TImage> dest = new List<TImage>();
                if (AdrDbCommon.SelectImage(imgID, dest))
                {
                    DateTime dtTakingDate = dest[0].dtTakingDate;
                    // The exposure folder number is digits four to twelve of the taking date
                    // written as yyyyMMddHHmmss. It is parsed as an integer and formatted again
                    // with nine digits, so any leading zeros return in the folder name.
                    string str4 = dtTakingDate.ToString("yyyyMMddHHmmss").Substring(3, 9);
                    int num3 = int.Parse(str4);
                    string str5 = string.Format(@"{0}\ORG_PIC\EXP{1:D9}", strSavePathBackup, num3);
                    this.objMain.pri_clsCCD.DeleteDirectory(str5);
                    // Ids are zero-padded to nine digits, so patient 12 and image 345 give
                    // PTT000000012_IMG000000345.jpg.
                    string path = string.Format(@"{0}\PIC_THUMB\PTT{1:D9}_IMG{2:D9}.jpg", strSavePath2d, nPttId, imgID);
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                    string str7 = string.Format(@"{0}\{1:D}\IMG{2:D9}", strSavePath2d, nPttId, imgID);
                    this.objMain.pri_clsCCD.DeleteDirectory(str7);
                    string str8 = string.Format(@"{0}\{1:D}\IMG{2:D9}", strSavePathBackup, nPttId, imgID);
                    this.objMain.pri_clsCCD.DeleteDirectory(str8);
                    string strSrcContentId = dest[0].strOContentId;
                    int count = 0;
                    if (AdrDb.CheckResult(AdrDb.DeleteContent(strSrcContentId, out count)))
                    {
                        string str10 = dest[0].strTContentId;
                        if (AdrDb.CheckResult(AdrDb.DeleteContent(str10, out count)))
                        {
                            int flagCount = 0;
                            // Flag rows are deleted before image rows, and the commit runs only if
                            // both deletions succeed; evaluation stops at the first failure.
                            if ((AdrDb.CheckResult(AdrDb.DeleteImageForFlag(dest, out flagCount)) && AdrDb.CheckResult(AdrDb.DeleteImage(dest, out count))) && AdrDb.CheckResult(AdrDb.Commit()))
                            {
                                return;
                            }
                        }
                    }
                }
                if (AdrDb.CheckResult(AdrDb.Rollback()))
                {
                    flag = false;
                }
            }
            catch (Exception exception)
            {
                AdrException.Process(exception);
                if (flag)
                {
                    AdrDb.Rollback();
                    flag = false;
                }
            }
        }

        /// <summary>
        /// Loads the display defaults and crop margins for the current image type, and returns
        /// false when the type isn't 0 to 3. Types 0, 1 and 2 read the Pano, TMJ and Tomo sections
        /// with the panoramic crop section. Type 3 reads the Ceph sections with the ceph crop
        /// section. Any other type falls back to the panoramic sections. A value outside its range
        /// is replaced by the built-in default, not clamped: a gamma of 400 becomes 100, not 300.
        /// </summary>
        private bool ReadCMOSSaveParam()
        {
            bool flag = true;
            string appPath = AdrCommon.GetAppPath();
            string lpFileName = appPath + @"\Ceph_Save.ini";
            string lpAppName = null;
            string lpAppName2 = null;
            string lpAppName3 = null;
            if (this.pub_typInsertInf.typImage.intImgType == 0L)
            {
                lpAppName = "PanoImageProcess";
                lpAppName2 = "PanoEdgeHighlight";
                lpAppName3 = "IMAGE_PANO_CUT";
            }
            else if (this.pub_typInsertInf.typImage.intImgType == 1L)
            {
                lpAppName = "TMJImageProcess";
                lpAppName2 = "TMJEdgeHighlight";
                lpAppName3 = "IMAGE_PANO_CUT";
            }
            else if (this.pub_typInsertInf.typImage.intImgType == 2L)
            {
                lpAppName = "TomoImageProcess";
                lpAppName2 = "TomoEdgeHighlight";
                lpAppName3 = "IMAGE_PANO_CUT";
            }
            else if (this.pub_typInsertInf.typImage.intImgType == 3L)
            {
                lpAppName = "CephImageProcess";
                lpAppName2 = "CephEdgeHighlight";
                lpAppName3 = "IMAGE_CEPH_CUT";
            }
            else
            {
                lpAppName = "PanoImageProcess";
                lpAppName2 = "PanoEdgeHighlight";
                lpAppName3 = "IMAGE_PANO_CUT";
                flag = false;
            }
            this.iGamma_Default = clsCCD.GetPrivateProfileInt(lpAppName, "GammaDefault", 100, lpFileName);
            if ((this.iGamma_Default < 1) || (this.iGamma_Default > 300))
            {
                this.iGamma_Default = 100;
            }
            this.iContrast_Default = clsCCD.GetPrivateProfileInt(lpAppName, "ContrastDefault", 100, lpFileName);
            if ((this.iContrast_Default < 0) || (this.iContrast_Default > 500))
            {
                this.iContrast_Default = 100;
            }
            this.iBrightness_Default = clsCCD.GetPrivateProfileInt(lpAppName, "BrightnessDefault", 0, lpFileName);
            if ((this.iBrightness_Default < -128) || (this.iBrightness_Default > 128))
            {
                this.iBrightness_Default = 0;
            }
            this.iRadius_Default = clsCCD.GetPrivateProfileInt(lpAppName2, "RadiusDefault", 4, lpFileName);
            if ((this.iRadius_Default < 0) || (this.iRadius_Default > 10))
            {
                this.iRadius_Default = 4;
            }
            // The radius default is copied into all three radius fields, so Radius, which the
            // renders use, starts equal to the other two.
            this.iRadius = this.iRadius_Default;
            this.iDefRadius = this.iRadius_Default;
            this.Radius = this.iRadius_Default;
            this.iScope_Default = clsCCD.GetPrivateProfileInt(lpAppName2, "RangeDefault", 0, lpFileName);
            if ((this.iScope_Default < 0) || (this.iScope_Default > 500))
            {
                this.iScope_Default = 0;
            }
            this.iDefAmount = this.iScope_Default;
            // Crop margins come from a second ini file. Only negative values are corrected, to 0;
            // there is no upper limit here.
            string str4 = appPath + @"\NEO_CEPH_C.ini";
            iCut_Top = clsCCD.GetPrivateProfileInt(lpAppName3, "Cut_Top", 0, str4);
            if (iCut_Top < 0)
            {
                iCut_Top = 0;
            }
            iCut_Bottom = clsCCD.GetPrivateProfileInt(lpAppName3, "Cut_Bottom", 0, str4);
            if (iCut_Bottom < 0)
            {
                iCut_Bottom = 0;
            }
            iCut_Left = clsCCD.GetPrivateProfileInt(lpAppName3, "Cut_Left", 0, str4);
            if (iCut_Left < 0)
            {
                iCut_Left = 0;
            }
            iCut_Right = clsCCD.GetPrivateProfileInt(lpAppName3, "Cut_Right", 0, str4);
            if (iCut_Right < 0)
            {
                iCut_Right = 0;
            }
            return flag;
        }

        /// <summary>
        /// Clears the single instance so that CreateWindow builds a new window after this one
        /// closes.
        /// </summary>
        private void frmWindow_Closing(object sender, CancelEventArgs e)
        {
            WindowInstance = null;
        }

        /// <summary>
        /// Counts bytes in code page 932 (0x3a4) rather than characters, so a character that takes
        /// two bytes in that code page counts twice toward the remark limit.
        /// </summary>
        private int GetStrByteCnt(string strString)
        {
            return Encoding.GetEncoding(0x3a4).GetByteCount(strString);
        }

        /// <summary>
        /// Starts a drag: it records the pointer position in grdImage and attaches the move,
        /// button-up and leave handlers, which MouseUp or MouseLeave remove again.
        /// </summary>
        private void grdImage_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                this.imgDispImage.Cursor = this._curHandGrasp;
                Point position = Mouse.GetPosition(this.grdImage);
                this._nPreX = position.X;
                this._nPreY = position.Y;
                this.grdImage.MouseMove += new MouseEventHandler(this.grdImage_MouseMove);
                this.grdImage.MouseLeftButtonUp += new MouseButtonEventHandler(this.grdImage_MouseUp);
                this.grdImage.MouseLeave += new MouseEventHandler(this.grdImage_MouseLeave);
            }
            catch (Exception exception)
            {
                AdrException.Process(exception);
            }
        }

        private void grdImage_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                this.grdImage.MouseMove -= new MouseEventHandler(this.grdImage_MouseMove);
                this.grdImage.MouseLeftButtonUp -= new MouseButtonEventHandler(this.grdImage_MouseUp);
                this.grdImage.MouseLeave -= new MouseEventHandler(this.grdImage_MouseLeave);
                this.imgDispImage.Cursor = this._curHandOpen;
            }
            catch (Exception exception)
            {
                AdrException.Process(exception);
            }
        }

        /// <summary>
        /// Pans only while the zoom is above 1 and the left button is down. Each event moves by the
        /// distance since the previous one, doubled when that step is longer than 4 units (squared
        /// length over 16). The result is held within half the difference between the grid and the
        /// scaled bounding box on each side: a grid 800 wide with a box 600 wide at zoom 2 gives
        /// |800 - 1200| / 2 = 200, so translate.X stays within -200..200.
        /// </summary>
        private void grdImage_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.zoom.Value > 1.0)
            {
                try
                {
                    if (Mouse.LeftButton == MouseButtonState.Pressed)
                    {
                        this.imgDispImage.Cursor = this._curHandGrasp;
                        double dFactor = 1.0;
                        Point position = Mouse.GetPosition(this.grdImage);
                        double dX = position.X - this._nPreX;
                        double dY = position.Y - this._nPreY;
                        this._nPreX = position.X;
                        this._nPreY = position.Y;
                        if (((dX * dX) + (dY * dY)) > 16.0)
                        {
                            dFactor = 2.0;
                        }
                        dX = this.translate.X + (dX * dFactor);
                        dY = this.translate.Y + (dY * dFactor);
                        Size boundingBox = this.GetBoundingBox();
                        dX = Math.Max(dX, Math.Abs(this.grdImage.Width - (boundingBox.Width * this.zoom.Value)) * -0.5);
                        dY = Math.Max(dY, Math.Abs(this.grdImage.Height - (boundingBox.Height * this.zoom.Value)) * -0.5);
                        dX = Math.Min(dX, Math.Abs(this.grdImage.Width - (boundingBox.Width * this.zoom.Value)) * 0.5);
                        dY = Math.Min(dY, Math.Abs(this.grdImage.Height - (boundingBox.Height * this.zoom.Value)) * 0.5);
                        this.translate.X = dX;
                        this.translate.Y = dY;
                    }
                }
                catch (Exception exception)
                {
                    AdrException.Process(exception);
                }
            }
        }

        /// <summary>
        /// Ends the drag by removing the handlers added on mouse down and restoring the open hand
        /// cursor.
        /// </summary>
        private void grdImage_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                this.grdImage.MouseMove -= new MouseEventHandler(this.grdImage_MouseMove);
                this.grdImage.MouseLeftButtonUp -= new MouseButtonEventHandler(this.grdImage_MouseUp);
                this.grdImage.MouseLeave -= new MouseEventHandler(this.grdImage_MouseLeave);
                this.imgDispImage.Cursor = this._curHandOpen;
            }
            catch (Exception exception)
            {
                AdrException.Process(exception);
            }
        }

        /// <summary>
        /// Returns whether images of type iType should be exported. It sets strOutPath to the JPEG
        /// folder when the output file type setting is 1 and to the BMP folder otherwise, and types
        /// outside 0..3 return false. The JPEG quality is set only when a JPEG export will happen;
        /// a value outside 1..100 becomes 1, so 150 gives the lowest quality.
        /// </summary>
        public bool boo_ValidOutFile(int iType, ref string strOutPath, ref int iJpgQuality)
        {
            bool flag = false;
            new StringBuilder(0x200);
            if (int.Parse(AdrIni.Param.CommonOutputFileType) == 1)
            {
                strOutPath = AdrIni.Param.JpgOutputPath;
                if (iType == 0)
                {
                    flag = AdrIni.Param.JpgOutputPanorama;
                }
                else if (iType == 1)
                {
                    flag = AdrIni.Param.JpgOutputDental;
                }
                else if (iType == 2)
                {
                    flag = AdrIni.Param.JpgOutputCamera;
                }
                else if (iType == 3)
                {
                    flag = AdrIni.Param.JpgOutputCephalo;
                }
            }
            else
            {
                strOutPath = AdrIni.Param.BmpOutputPath;
                if (iType == 0)
                {
                    flag = AdrIni.Param.BmpOutputPanorama;
                }
                else if (iType == 1)
                {
                    flag = AdrIni.Param.BmpOutputDental;
                }
                else if (iType == 2)
                {
                    flag = AdrIni.Param.BmpOutputCamera;
                }
                else if (iType == 3)
                {
                    flag = AdrIni.Param.BmpOutputCephalo;
                }
            }
            if (flag && (int.Parse(AdrIni.Param.CommonOutputFileType) == 1))
            {
                iJpgQuality = int.Parse(AdrIni.Param.JpgOutputQuality);
                if ((iJpgQuality < 1) || (iJpgQuality > 100))
                {
                    iJpgQuality = 1;
                }
            }
            return flag;
        }

        /// <summary>
        /// Decodes the whole file from memory to read its width and height in pixels.
        /// </summary>
        public static void Bmp_Size(string bmpfilename, ref long lSizeWidth, ref long lSizeHeight)
        {
            MemoryStream stream = new MemoryStream();
            BitmapImage image = new BitmapImage();
            byte[] buffer = File.ReadAllBytes(bmpfilename);
            stream.Write(buffer, 0, buffer.Length);
            stream.Position = 0L;
            image.BeginInit();
            image.StreamSource = stream;
            image.EndInit();
            lSizeWidth = image.PixelWidth;
            lSizeHeight = image.PixelHeight;
            stream.Close();
        }

        /// <summary>
        /// Rounds by adding 0.55 and truncating, so the cut-off is .45 rather than .5: 71.45 gives
        /// 72 and 71.4 gives int(71.95) = 71.
        /// </summary>
        public int i_pixcelToDpi(double dPixcelPerm)
        {
            double num = dPixcelPerm;
            num += 0.55;
            return (int)num;
        }

        /// <summary>
        /// Renders the raw file strBaseName into strRefName using the ini default gamma, brightness
        /// and contrast rather than the current slider fields, and records those defaults in
        /// typAnalysis. Width and height come from the insert data, so they have to match the raw
        /// file as RawToCut left it. The native result is returned; callers treat 0 as success.
        /// </summary>
        public long l_CreateRefFile(string strBaseName, string strRefName, int iRadius, int iScope, long lNone)
        {
            long num = 0L;
            this.pub_typInsertInf.typAnalysis.dblGamma = Convert.ToDouble(((double)this.iGamma_Default) / 100.0);
            this.pub_typInsertInf.typAnalysis.dblBrightness = this.iBrightness_Default;
            this.pub_typInsertInf.typAnalysis.dblContrast = Convert.ToDouble(((double)this.iContrast_Default) / 100.0);
            int lWidth = (int)this.pub_typInsertInf.lSizeWidth;
            int lHeight = (int)this.pub_typInsertInf.lSizeHeight;
            num = clsCCDdll.NeoCeph_SaveBitmap3(strBaseName, lWidth, lHeight, iRadius, iScope, this.pub_typInsertInf.typAnalysis.dblGamma, this.pub_typInsertInf.typAnalysis.dblBrightness, this.pub_typInsertInf.typAnalysis.dblContrast, strRefName);
            return num;
        }

        /// <summary>
        /// Prepares the working files and the controls. It creates a temporary folder named after
        /// the current time followed by "$". It keeps the incoming raw path in pri_strBaseName and
        /// points strPicturePath at a timestamped .bmp in that folder, so renders never overwrite
        /// the raw input. It attaches the mouse and button handlers, then sets the sliders from the
        /// ini defaults for types 0..3 or from fixed values for any other type.
        /// </summary>
        private void l_frmInit()
        {
            bool flag;
            cls_Filectr ctr = new cls_Filectr();
            this.pri_strTmpDir = Path.GetTempPath();
            if (this.pri_strTmpDir.Substring(this.pri_strTmpDir.Length - 1, 1) != @"\")
            {
                this.pri_strTmpDir = this.pri_strTmpDir + @"\";
            }
            this.pri_strTmpDir = this.pri_strTmpDir + string.Format("{0:yyyyMMddhhmmss}", DateTime.Now) + @"$";
            flag = ctr.bCreateFolder(this.pri_strTmpDir);
            if (!flag)
            {
                // If the folder can't be created, the directory part becomes empty and the bitmap
                // path starts with a backslash.
                this.pri_strTmpDir = "";
            }
            this.pri_strBaseName = this.pub_typInsertInf.strPicturePath;
            this.pub_typInsertInf.strPicturePath = this.pri_strTmpDir + @"\" + string.Format("{0:yyyyMMddhhmmss}", DateTime.Now) + ".bmp";
            this.grdImage.MouseDown += new MouseButtonEventHandler(this.grdImage_MouseDown);
            this.btnUndo.Click += new RoutedEventHandler(this.btnUndo_Click);
            this.btnRePhoto.Click += new RoutedEventHandler(this.btnRePhoto_Click);
            this.btnKeyword.Click += new RoutedEventHandler(this.btnKeyword_Click);
            if ((0L <= this.pub_typInsertInf.typImage.intImgType) && (this.pub_typInsertInf.typImage.intImgType <= 3L))
            {
                this.ucContrastSlider.Value = Convert.ToInt32(this.iContrast_Default);
                this.ucGammaSlider.Value = Convert.ToInt32(this.iGamma_Default);
                this.ucLightSlider.Value = this.iBrightness_Default;
                // The edge step is the default amount divided by 50 with truncation, so 120 gives
                // step 2.
                this.ucEdgeSlider.Value = this.iDefAmount / 50;
                this.iDefRadius = this.iRadius_Default;
                this.iRadius = this.iDefRadius;
                this.lbl_P.Content = "P";
                this.lbl_A.Content = "A";
                // TL_3 and TR_3 both show the two orientation labels with the same pair of
                // margins. In TL_3, lbl_A takes the first margin and each label shows the other's
                // letter; in TR_3, lbl_P takes it and the letters stay as set above. Any other
                // mode except TL_1 and TR_1 shows lbl_R instead.
                if (this.pub_typInsertInf.typImage.strPMode == "TL_3")
                {
                    this.lbl_A.Visibility = Visibility.Visible;
                    this.lbl_P.Visibility = Visibility.Visible;
                    this.lbl_A.Margin = new Thickness(1.0, 0.0, 0.0, 6.0);
                    this.lbl_P.Margin = new Thickness(0.0, 0.0, 1.0, 6.0);
                    this.lbl_A.Content = "P";
                    this.lbl_P.Content = "A";
                }
                else if (this.pub_typInsertInf.typImage.strPMode == "TR_3")
                {
                    this.lbl_A.Visibility = Visibility.Visible;
                    this.lbl_P.Visibility = Visibility.Visible;
                    this.lbl_P.Margin = new Thickness(1.0, 0.0, 0.0, 6.0);
                    this.lbl_A.Margin = new Thickness(0.0, 0.0, 1.0, 6.0);
                }
                else if ((this.pub_typInsertInf.typImage.strPMode != "TR_1") && (this.pub_typInsertInf.typImage.strPMode != "TL_1"))
                {
                    this.lbl_R.Visibility = Visibility.Visible;
                }
            }
            else
            {
                // Other image types get fixed values: contrast and gamma 100, brightness 0, amount
                // 100 with edge step 2, radius 4.
                this.ucContrastSlider.Value = 100;
                this.ucGammaSlider.Value = 100;
                this.ucLightSlider.Value = 0;
                this.iDefAmount = 100;
                this.ucEdgeSlider.Value = 2;
                this.iDefRadius = 4;
                this.iRadius = this.iDefRadius;
            }
        }

        /// <summary>
        /// First render after loading; the result is shown only when the native call returns 0.
        /// Bmp_MemoryLoad sets the resolution to at least 72, so the fallback below runs only when
        /// the render failed and the incoming resolution was 0. It then reads the horizontal DPI
        /// from the bitmap and raises it to 72 (0x48) if lower.
        /// </summary>
        private long l_SetPicture()
        {
            System.Windows.Forms.Application.DoEvents();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            long num = this.l_CreateRefFile(this.pri_strBaseName, this.pub_typInsertInf.strPicturePath, (int)this.pri_lRadius, (int)this.pri_lScope, this.pri_lNone);
            if (num == 0L)
            {
                this.Bmp_MemoryLoad(this.pub_typInsertInf.strPicturePath);
            }
            if (this.pub_typInsertInf.typImage.lngResolution == 0L)
            {
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.UriSource = new Uri(System.IO.Path.ChangeExtension(this.pub_typInsertInf.strPicturePath, ".bmp"), UriKind.Absolute);
                image.EndInit();
                this.pub_typInsertInf.typImage.lngResolution = (long)this.i_pixcelToDpi(image.DpiX);
                if (this.pub_typInsertInf.typImage.lngResolution < 0x48L)
                {
                    this.pub_typInsertInf.typImage.lngResolution = 0x48L;
                }
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            return num;
        }

        /// <summary>
        /// Shows one dialog for each insert, lInsertNum times, filling each one from the same
        /// ref_typSaveInf. After each dialog closes it copies booSave, the image id and bNext back;
        /// a count of zero or less shows no dialog. The result is read from the dialog's own
        /// pub_typInsertInf because the constructor never writes to its ref argument.
        /// </summary>
        public void l_SaveMCDlg(long lInsertNum, ref StructSavePictureInf ref_typSaveInf, MainWindow main)
        {
            for (long i = 0L; i <= (lInsertNum - 1L); i += 1L)
            {
                this.pub_typInsertInf.strPicturePath = ref_typSaveInf.strFileName;
                this.pub_typInsertInf.strOutFilePath = ref_typSaveInf.strOutFilePath;
                this.pub_typInsertInf.typImage.lngPttID = ref_typSaveInf.lPatientId;
                this.pub_typInsertInf.typImage.intImgType = (int)ref_typSaveInf.intImgType;
                // Convert.ToInt64 turns a null position into 0 and throws on text that isn't a
                // number.
                this.pub_typInsertInf.typImage.intDentalPos = Convert.ToInt64(ref_typSaveInf.strDentalPos);
                this.pub_typInsertInf.strDeviceId = ref_typSaveInf.strDeviceId;
                this.pub_typInsertInf.typImage.strPMode = ref_typSaveInf.strPMode;
                this.pub_typInsertInf.typImage.strPOrbit = ref_typSaveInf.strPOrbit;
                this.pub_typInsertInf.typImage.intVoltage = ref_typSaveInf.intVoltage;
                this.pub_typInsertInf.typImage.intCurrent = ref_typSaveInf.intCurrent;
                this.pub_typInsertInf.typImage.lngApplyTime = ref_typSaveInf.lngApplyTime;
                this.pub_typInsertInf.typImage.lngResolution = ref_typSaveInf.lngResolution;
                this.pub_typInsertInf.typImage.strInputType = ref_typSaveInf.strInputType;
                this.pub_typInsertInf.strMarkerPath = "";
                this.pub_typInsertInf.lDenoTp = ref_typSaveInf.lDenoTp;
                this.pub_typInsertInf.lRotation = ref_typSaveInf.lRotation;
                this.pub_typInsertInf.lMirror = ref_typSaveInf.lMirror;
                this.pub_typInsertInf.lSizeWidth = ref_typSaveInf.lSizeWidth;
                this.pub_typInsertInf.lSizeHeight = ref_typSaveInf.lSizeHeight;
                // ShowDialog blocks until the dialog closes, so the copy-back below reads its
                // final state.
                SavePanoImageCeph ceph = new SavePanoImageCeph(ref this.pub_typInsertInf, main);
                ceph.ShowDialog();
                this.pub_typInsertInf = ceph.pub_typInsertInf;
                ref_typSaveInf.booSave = this.pub_typInsertInf.booSave;
                ref_typSaveInf.intImgID = this.pub_typInsertInf.typImage.intImgID;
                ref_typSaveInf.bNext = this.pub_typInsertInf.bNext;
            }
        }

        /// <summary>
        /// Lets the user move the window by dragging the header panel.
        /// </summary>
        private void pthMainPanelHeader_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// Renders again only when the brightness slider differs from the cached value, then forces
        /// a garbage collection and pauses 100 ms. The finally block restores the arrow cursor even
        /// when the render throws.
        /// </summary>
        private void scb_lngBrightness_ValueChanged(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Wait;
            try
            {
                if (this.Brightness != this.ucLightSlider.Value)
                {
                    this.Brightness = this.ucLightSlider.Value;
                    this.Twain_BitmapChange();
                    GC.Collect();
                    Thread.Sleep(100);
                }
            }
            catch (Exception exception)
            {
                AdrException.Process(exception);
                return;
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }

        private void scb_lngContrast_ValueChanged(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Wait;
            try
            {
                // Contrast is the slider value over 100 (a slider at 150 gives 1.5), and the
                // comparison is made on that fraction.
                double contrast = ((double)this.ucContrastSlider.Value) / 100.0;
                if (this.Contrast != contrast)
                {
                    this.Contrast = contrast;
                    this.Twain_BitmapChange();
                    GC.Collect();
                    Thread.Sleep(100);
                }
            }
            catch (Exception exception)
            {
                AdrException.Process(exception);
                return;
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }

        private void scb_lngGamma_ValueChanged(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Wait;
            try
            {
                // Same pattern for gamma, again as the slider value over 100.
                double gamma = ((double)this.ucGammaSlider.Value) / 100.0;
                if (this.Gamma != gamma)
                {
                    this.Gamma = gamma;
                    this.Twain_BitmapChange();
                    GC.Collect();
                    Thread.Sleep(100);
                }
            }
            catch (Exception exception)
            {
                AdrException.Process(exception);
                return;
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }

        private void scb_lngRange_ValueChanged(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Wait;
            try
            {
                // The edge amount is the slider step times 50, so step 3 renders with Amount 150.
                int num = this.ucEdgeSlider.Value * 50;
                if (this.Amount != num)
                {
                    this.Amount = num;
                    this.Twain_BitmapChange();
                    GC.Collect();
                    Thread.Sleep(100);
                }
            }
            catch (Exception exception)
            {
                AdrException.Process(exception);
                return;
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }

        public void SaveOutFile(string strOutFilePath)
        {
        }

        /// <summary>
        /// Renders the raw file again into the temporary bitmap with the current Radius, Amount,
        /// Gamma, Brightness and Contrast, and displays the result on success. It does nothing and
        /// returns 0 when there is no raw file yet, for instance before l_frmInit has set
        /// pri_strBaseName, or while another render is running. A nonzero native result is written
        /// to the error log and not shown to the user.
        /// </summary>
        public long Twain_BitmapChange()
        {
            long num = 0L;
            if (((this.pri_strBaseName != null) && File.Exists(this.pri_strBaseName)) && !this.TWAINBMP_FLG)
            {
                this.TWAINBMP_FLG = true;
                num = clsCCDdll.NeoCeph_SaveBitmap3(this.pri_strBaseName, Convert.ToInt32(this.pub_typInsertInf.lSizeWidth), Convert.ToInt32(this.pub_typInsertInf.lSizeHeight), this.Radius, this.Amount, this.Gamma, this.Brightness, this.Contrast, this.pub_typInsertInf.strPicturePath);
                if (num == 0L)
                {
                    this.Bmp_MemoryLoad(this.pub_typInsertInf.strPicturePath);
                }
                this.TWAINBMP_FLG = false;
                if (num != 0L)
                {
                    AdrCommon.LogOutput("Twain_BitmapChange Err : " + num, "NeoCephCL_Err.log");
                }
            }
            return num;
        }

        /// <summary>
        /// Places a WinForms form on the primary screen: centred, at the top left, or centred
        /// horizontally at the top. Centring uses integer division, so a screen 1920 wide and a
        /// form 801 wide give Left 559. Any other mode leaves the form where it is.
        /// </summary>
        public void voi_formPosSet(System.Windows.Forms.Form obj_Form, emFrmPos lMode)
        {
            if (lMode == emFrmPos.DEF_CENTER)
            {
                obj_Form.Left = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - obj_Form.Width) / 2;
                obj_Form.Top = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - obj_Form.Height) / 2;
            }
            else if (lMode == emFrmPos.DEF_LEFT_TOP)
            {
                obj_Form.Left = 0;
                obj_Form.Top = 0;
            }
            else if (lMode == emFrmPos.DEF_CENTER_TOP)
            {
                obj_Form.Left = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - obj_Form.Width) / 2;
                obj_Form.Top = 0;
            }
        }

        /// <summary>
        /// Displays the bitmap and copies its resolution and pixel size into the insert data. The
        /// file is read into memory first, so the displayed image doesn't hold the file and the
        /// next render can overwrite the same path. The resolution is the horizontal DPI rounded by
        /// i_pixcelToDpi and raised to 72 if lower. lSizeWidth and lSizeHeight become the bitmap's
        /// pixel size.
        /// </summary>
        private void Bmp_MemoryLoad(string bmpfilename)
        {
            MemoryStream stream = new MemoryStream();
            BitmapImage image = new BitmapImage();
            byte[] buffer = File.ReadAllBytes(bmpfilename);
            stream.Write(buffer, 0, buffer.Length);
            stream.Position = 0L;
            image.BeginInit();
            image.StreamSource = stream;
            image.EndInit();
            this.imgDispImage.Stretch = Stretch.Uniform;
            this.imgDispImage.Source = image;
            this.pub_typInsertInf.typImage.lngResolution = (long)this.i_pixcelToDpi(image.DpiX);
            if (this.pub_typInsertInf.typImage.lngResolution < 0x48L)
            {
                this.pub_typInsertInf.typImage.lngResolution = 0x48L;
            }
            this.pub_typInsertInf.lSizeWidth = image.PixelWidth;
            this.pub_typInsertInf.lSizeHeight = image.PixelHeight;
        }

        /// <summary>
        /// Closes the window after cleanup. Without a save the user is asked to confirm; answering
        /// No keeps the window open and sets bNext to false. Otherwise the rendered bitmap and the
        /// temporary folder are deleted and booSave is cleared before Close.
        /// </summary>
        private void EndProc()
        {
            string dirPath;
            if (!this.pub_typInsertInf.booSave)
            {
                AdrMessageBox.EnResult result = AdrMessageBox.ShowSmall(this.objMain.strGetString(this.RES_STR_CANCEL_MES), "", AdrMessageBox.EnBtnFlag.YesNo);
                if (result == AdrMessageBox.EnResult.No)
                {
                    this.pub_typInsertInf.bNext = false;
                    return;
                }
            }
            dirPath = this.pri_strTmpDir;
            AdrCommon.DeleteContentFile(this.pub_typInsertInf.strPicturePath);
            AdrCommon.DeleteContentFile(dirPath);
            this.pub_typInsertInf.booSave = false;
            base.Close();
        }

        /// <summary>
        /// Selects the whole remark when it gets focus, and turns the input method on in native
        /// full-shape conversion mode.
        /// </summary>
        private void txbRemark_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                this.txbRemark.SelectAll();
                InputMethod.Current.ImeState = InputMethodState.On;
                InputMethod.Current.ImeConversionMode = ImeConversionModeValues.Native | ImeConversionModeValues.FullShape;
            }
            catch (Exception exception)
            {
                AdrException.Process(exception);
            }
        }

        /// <summary>
        /// Sets up the window once it has loaded, and the order matters. strGetMode runs first and
        /// may change intImgType from the exposure mode, which ReadCMOSSaveParam then uses to
        /// choose its ini sections. The defaults read there feed l_frmInit, which moves the raw
        /// path into pri_strBaseName. RawToCut then crops that file, and l_SetPicture and the final
        /// Twain_BitmapChange render it.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.ucPhotographer.SetHeaderWidth(70.0);
            // The capture SDK's image buffer is released as soon as the window loads.
            NeoPleoraSDK.NeoPleoraSDK_ReleaseImageBuffer();
            this.lbl_A.Visibility = Visibility.Hidden;
            this.lbl_P.Visibility = Visibility.Hidden;
            this.lbl_R.Visibility = Visibility.Hidden;
            // Language 1 switches the captions to English and hides the remark, keyword and
            // photographer controls, moving the remaining groups to fill the space. Any other
            // language shows the Jpn groups instead.
            if (this.objMain.pub_Language == 1)
            {
                this.btnClose.Content = "Close";
                this.btnSave.Content = "Save";
                this.btnRePhoto.Content = "Re.Exposure";
                this.btnRePhoto.FontSize = 12.0;
                this.btnReset.Content = "Reset";
                this.lblContrast.Content = this.objMain.strGetString((int)E_RESOURCEID.Intra_Oral_Exposure_Message48);
                this.lblEdge.FontSize = 12.0;
                this.lblEdge.Content = this.objMain.strGetString((int)E_RESOURCEID.Sharpen);
                this.lblGamma.Content = this.objMain.strGetString((int)E_RESOURCEID.Intra_Oral_Exposure_Message47);
                this.lblLight.Content = this.objMain.strGetString((int)E_RESOURCEID.Intra_Oral_Exposure_Message49);
                this.lblPhotograper.Content = "Taken by";
                this.lblImageSave.Content = "Image Save";
                this.lblImageSaveBack.Content = "Image Save";
                this.lblSavingImage.Content = this.objMain.strGetString((int)E_RESOURCEID.SavingImage);
                this.txtSetOpen.Text = "Setting Open";
                this.txtSetClose.Text = "Setting Close";
                this.btnDetail.Content = "Detail";
                this.grpExpModeEng.Visibility = Visibility.Visible;
                this.grpExpModeJpn.Visibility = Visibility.Collapsed;
                this.txtExpModeJpn.Visibility = Visibility.Collapsed;
                this.grpExpModeEng.Height = 109.0;
                this.grdExpMode.Height = 109.0;
                this.lblMode.Margin = new Thickness(12.0, 32.0, 0.0, 0.0);
                this.lblAngle.Margin = new Thickness(12.0, 54.0, 0.0, 0.0);
                this.lblVolAmp.Margin = new Thickness(12.0, 75.0, 0.0, 0.0);
                this.grdImageProc.Margin = new Thickness(140.0, 477.0, 0.0, 0.0);
                this.grpImageEditEng.Visibility = Visibility.Visible;
                this.grpImageEdit.Visibility = Visibility.Collapsed;
                this.txtImageEdit.Visibility = Visibility.Collapsed;
                this.grdRemark.IsEnabled = false;
                this.grdKeyword.IsEnabled = false;
                this.grdKeyword.Visibility = Visibility.Collapsed;
                this.grdRemark.Visibility = Visibility.Collapsed;
                this.grdImageEdit.Margin = new Thickness(585.0, 240.0, 0.0, 0.0);
                this.grpImageEditEng.Height = 174.0;
                this.grdImageEdit.Height = 174.0;
                this.grdbtnset.Margin = new Thickness(133.0, 34.0, 0.0, 0.0);
                this.txbImageProc.Visibility = Visibility.Collapsed;
                this.ucPhotographer.Visibility = Visibility.Collapsed;
                this.lblPhotograper.Visibility = Visibility.Collapsed;
                this.RectAngle1.Visibility = Visibility.Collapsed;
                this.RectAngle2.Visibility = Visibility.Collapsed;
                this.grpRemark.Visibility = Visibility.Collapsed;
                this.tblRemark.Visibility = Visibility.Collapsed;
                this.lblLight.Height = 24.0;
                this.lblContrast.Height = 24.0;
                this.lblGamma.Height = 24.0;
                this.lblEdge.Height = 24.0;
            }
            else
            {
                this.grpExpModeEng.Visibility = Visibility.Collapsed;
                this.grpExpModeJpn.Visibility = Visibility.Visible;
                this.txtExpModeJpn.Visibility = Visibility.Visible;
                this.grpImageEditEng.Visibility = Visibility.Collapsed;
                this.grpImageEdit.Visibility = Visibility.Visible;
                this.txtImageEdit.Visibility = Visibility.Visible;
            }
            this.lblMode.Content = this.strGetMode();
            // False means the image type wasn't 0 to 3. The error names Ceph_Save.ini, but loading
            // continues with the panoramic defaults.
            bool flag = this.ReadCMOSSaveParam();
            if (!flag)
            {
                AdrMessageBox.ShowSmall(this.objMain.strGetString((int)E_NEOERR.NeoErrSetup) + "\nCeph_Save.ini", "", AdrMessageBox.EnBtnFlag.Yes);
            }
            this.btnClose.Focus();
            this.l_frmInit();
            this.ucEdgeSlider.SliderLargeChange = 1;
            // Cropping comes before both renders because they read pri_strBaseName with the
            // dimensions held in the insert data, which RawToCut shrinks.
            this.RawToCut(this.pri_strBaseName);
            this.l_SetPicture();
            this.lblAngle.Content = "";
            // Voltage and current are shown after their localized labels, with kV and mA suffixes.
            string str = this.objMain.strGetString((int)E_RESOURCEID.Intra_Oral_Exposure_Message30) + " " + Convert.ToString(this.pub_typInsertInf.typImage.intVoltage) + "kV    " + this.objMain.strGetString((int)E_RESOURCEID.Intra_Oral_Exposure_Message32) + " " + Convert.ToString(this.pub_typInsertInf.typImage.intCurrent) + "mA";
            this.lblVolAmp.Content = str;
            if (this.pub_typInsertInf.typImage.intImgType == 0L)
            {
                str = this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure6);
            }
            else if (this.pub_typInsertInf.typImage.intImgType == 3L)
            {
                str = this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure9);
            }
            else
            {
                str = this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure6);
            }
            this.txbRemark.Text = "";
            this.imgDispImage.Stretch = Stretch.Uniform;
            this.btnSave.Click += new RoutedEventHandler(this.btnSave_Click);
            this.btnZoomIn.Click += new RoutedEventHandler(this.btnZoomIn_Click);
            this.btnZoomOut.Click += new RoutedEventHandler(this.btnZoomOut_Click);
            // This render uses Radius, Amount, Gamma, Brightness and Contrast as they stand, not
            // the ini defaults used by l_SetPicture.
            this.Twain_BitmapChange();
        }

        /// <summary>
        /// Crops the raw file of 16-bit values in place by the configured margins and shrinks
        /// lSizeWidth and lSizeHeight to match; with no margins it returns at once. First the kept
        /// width is made a multiple of 4 by adding the remainder to the right margin, or to the
        /// left one when the right margin is 0. For example, width 1000 with left 3 and right 0
        /// keeps 997, the remainder is 1, so the left margin becomes 4 and 996 columns remain. The
        /// crop is skipped when fewer than one row or column would remain; the return value is 0 in
        /// every case.
        /// </summary>
        private long RawToCut(string RawCut_strBaseName)
        {
            long num = 0L;
            int num2 = iCut_Top + iCut_Bottom;
            int num3 = iCut_Left + iCut_Right;
            if ((num2 <= 0) && (num3 <= 0))
            {
                return num;
            }
            int num4 = ((int)this.pub_typInsertInf.lSizeWidth) - num3;
            int num5 = num4 % 4;
            if (num5 != 0)
            {
                num3 += num5;
                if (iCut_Right == 0)
                {
                    iCut_Left += num5;
                }
                else
                {
                    iCut_Right += num5;
                }
            }
            if ((1 <= (((int)this.pub_typInsertInf.lSizeWidth) - num3)) && (1 <= (((int)this.pub_typInsertInf.lSizeHeight) - num2)))
            {
                int num6 = ((int)this.pub_typInsertInf.lSizeHeight) - num2;
                int num7 = ((int)this.pub_typInsertInf.lSizeWidth) - num3;
                short[] array = new short[((int)this.pub_typInsertInf.lSizeWidth) * ((int)this.pub_typInsertInf.lSizeHeight)];
                short[] lpIn = new short[num7 * num6];
                clsCCDdll.ReadBinShort(RawCut_strBaseName, array, ((int)this.pub_typInsertInf.lSizeWidth) * ((int)this.pub_typInsertInf.lSizeHeight));
                // The loops keep rows from iCut_Bottom up to the height minus iCut_Top, and
                // columns from iCut_Right up to the width minus iCut_Left, counted from the start
                // of the raw array. They pack these row by row into lpIn. A width of 8 with right
                // 1 and left 3 keeps columns 1 to 4, four values per row.
                for (int i = 0; i < ((int)this.pub_typInsertInf.lSizeHeight) - iCut_Top; i++)
                {
                    for (int j = 0; j < ((int)this.pub_typInsertInf.lSizeWidth) - iCut_Left; j++)
                    {
                        if (((i <= ((int)this.pub_typInsertInf.lSizeHeight)) && (iCut_Right <= j)) && (iCut_Bottom <= i))
                        {
                            lpIn[(i - iCut_Bottom) * num7 + (j - iCut_Right)] = array[i * ((int)this.pub_typInsertInf.lSizeWidth) + j];
                        }
                    }
                }
                // The cropped data replaces the raw file, so cropping the same file a second time
                // would cut it again.
                clsCCDdll.WriteBinShort(RawCut_strBaseName, lpIn, lpIn.Length);
                array = null;
                lpIn = null;
                this.pub_typInsertInf.lSizeWidth -= num3;
                this.pub_typInsertInf.lSizeHeight -= num2;
            }
            return num;
        }

        /// <summary>
        /// Builds the exposure mode text and, for each known mode, sets the exposure time in
        /// milliseconds and the image type. A null or one-character mode returns an empty string
        /// and changes nothing. An unknown mode sets the time to 0, keeps the type and still
        /// returns the time part. The text is the mode name, three spaces, the detail, four spaces,
        /// then the time label, seconds and unit. P1_A, for example, sets 7000 ms (0x1b58) and type
        /// 0.
        /// </summary>
        private string strGetMode()
        {
            string str;
            string str2;
            string str3;
            string str4 = "";
            string pPMode = this.pub_typInsertInf.typImage.strPMode;
            if (pPMode == null)
            {
                return str4;
            }
            if (pPMode.Length < 2)
            {
                return str4;
            }
            if (pPMode == "P1_A")
            {
                str2 = this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure6);
                str3 = this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure11);
                this.pub_typInsertInf.typImage.lngApplyTime = 0x1b58L;
                this.pub_typInsertInf.typImage.intImgType = 0L;
            }
            else if (pPMode == "P1_C")
            {
                str2 = this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure6);
                str3 = this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure10);
                this.pub_typInsertInf.typImage.lngApplyTime = 0x1b58L;
                this.pub_typInsertInf.typImage.intImgType = 0L;
            }
            else if (pPMode == "P1_V")
            {
                str2 = this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure6);
                str3 = this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure12);
                this.pub_typInsertInf.typImage.lngApplyTime = 0x1b58L;
                this.pub_typInsertInf.typImage.intImgType = 0L;
            }
            else if (pPMode == "P2_A")
            {
                str2 = this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure6);
                str3 = this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure11);
                this.pub_typInsertInf.typImage.lngApplyTime = 0x2ee0L;
                this.pub_typInsertInf.typImage.intImgType = 0L;
            }
            else if (pPMode == "P2_C")
            {
                str2 = this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure6);
                str3 = this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure10);
                this.pub_typInsertInf.typImage.lngApplyTime = 0x2ee0L;
                this.pub_typInsertInf.typImage.intImgType = 0L;
            }
            else if (pPMode == "P2_V")
            {
                str2 = this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure6);
                str3 = this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure12);
                this.pub_typInsertInf.typImage.lngApplyTime = 0x2ee0L;
                this.pub_typInsertInf.typImage.intImgType = 0L;
            }
            else if (pPMode == "T4")
            {
                str2 = this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure7);
                str3 = this.objMain.strGetString((int)E_RESOURCEID.CPC09);
                this.pub_typInsertInf.typImage.lngApplyTime = 0x2ee0L;
                this.pub_typInsertInf.typImage.intImgType = 1L;
            }
            else if (pPMode == "T2")
            {
                str2 = this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure7);
                str3 = this.objMain.strGetString((int)E_RESOURCEID.CPC05);
                this.pub_typInsertInf.typImage.lngApplyTime = 0x1770L;
                this.pub_typInsertInf.typImage.intImgType = 1L;
            }
            else if (pPMode == "MS")
            {
                str2 = this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure8);
                str3 = "";
                this.pub_typInsertInf.typImage.lngApplyTime = 0x1f40L;
                this.pub_typInsertInf.typImage.intImgType = 0L;
            }
            else if (pPMode == "CE_S_1")
            {
                str2 = this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure9);
                str3 = this.objMain.strGetString((int)E_RESOURCEID.CPC09) + " " + this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure14);
                this.pub_typInsertInf.typImage.lngApplyTime = 0xfa0L;
                this.pub_typInsertInf.typImage.intImgType = 3L;
            }
            else if (pPMode == "CE_F_1")
            {
                str2 = this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure9);
                str3 = this.objMain.strGetString((int)E_RESOURCEID.CPC05);
                this.pub_typInsertInf.typImage.lngApplyTime = 0xfa0L;
                this.pub_typInsertInf.typImage.intImgType = 3L;
            }
            else if (pPMode == "CE_S_2")
            {
                str2 = this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure9);
                str3 = this.objMain.strGetString((int)E_RESOURCEID.CPC09) + " " + this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure15);
                this.pub_typInsertInf.typImage.lngApplyTime = 0xb54L;
                this.pub_typInsertInf.typImage.intImgType = 3L;
            }
            else if (pPMode == "CE_F_2")
            {
                str2 = this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure9);
                str3 = this.objMain.strGetString((int)E_RESOURCEID.IntraOralCCD_Message15);
                this.pub_typInsertInf.typImage.lngApplyTime = 0xfa0L;
                this.pub_typInsertInf.typImage.intImgType = 3L;
            }
            else if (pPMode == "TL_1")
            {
                str2 = this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure6);
                str3 = this.objMain.strGetString((int)E_RESOURCEID.CPC01) + this.objMain.strGetString((int)E_RESOURCEID.SettingMessage11);
                this.pub_typInsertInf.typImage.lngApplyTime = 0x1f40L;
                this.pub_typInsertInf.typImage.intImgType = 2L;
            }
            else if (pPMode == "TL_3")
            {
                str2 = this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure6);
                str3 = this.objMain.strGetString((int)E_RESOURCEID.CPC01) + this.objMain.strGetString((int)E_RESOURCEID.SettingMessage12);
                this.pub_typInsertInf.typImage.lngApplyTime = 0x5dc0L;
                this.pub_typInsertInf.typImage.intImgType = 2L;
            }
            else if (pPMode == "TR_1")
            {
                str2 = this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure6);
                str3 = this.objMain.strGetString((int)E_RESOURCEID.CPC02) + this.objMain.strGetString((int)E_RESOURCEID.SettingMessage11);
                this.pub_typInsertInf.typImage.lngApplyTime = 0x1f40L;
                this.pub_typInsertInf.typImage.intImgType = 2L;
            }
            else if (pPMode == "TR_3")
            {
                str2 = this.objMain.strGetString((int)E_RESOURCEID.Digital_Ceph_Exposure6);
                str3 = this.objMain.strGetString((int)E_RESOURCEID.CPC02) + this.objMain.strGetString((int)E_RESOURCEID.SettingMessage12);
                this.pub_typInsertInf.typImage.lngApplyTime = 0x5dc0L;
                this.pub_typInsertInf.typImage.intImgType = 2L;
            }
            else
            {
                str2 = "";
                str3 = "";
                this.pub_typInsertInf.typImage.lngApplyTime = 0L;
            }
            // The time is shown in seconds as a double, so 2900 ms (0xb54) appears as 2.9.
            str = this.objMain.strGetString((int)E_RESOURCEID.Intra_Oral_Exposure_Message34) + " " + (((double)this.pub_typInsertInf.typImage.lngApplyTime) / 1000.0) + this.objMain.strGetString((int)E_RESOURCEID.CPC08);
            return str2 + "   " + str3 + "    " + str;
        }

        /// <summary>
        /// Insert data passed into and out of the dialog by copy. After l_frmInit, strPicturePath
        /// is the rendered bitmap. lSizeWidth and lSizeHeight are the raw dimensions until
        /// Bmp_MemoryLoad replaces them with the bitmap's. booSave and bNext carry the outcome.
        /// </summary>
        public struct StructInsertInf
        {
            public SavePanoImageCeph.typImage typImage;
            public SavePanoImageCeph.typAnalysis typAnalysis;
            public string strPicturePath;
            public string strThumnailPath;
            public string strMarkerPath;
            public string strOraErrMsg;
            public bool booSave;
            public string strDeviceId;
            public string strOutFilePath;
            public SavePanoImageCeph.enImgType lDenoTp;
            public long lSaveQuality;
            public long lRotation;
            public long lMirror;
            public long lSizeWidth;
            public long lSizeHeight;
            public bool bNext;
        }

        /// <summary>
        /// Save data on the caller's side. l_SaveMCDlg copies it into the insert data and writes
        /// booSave, intImgID and bNext back into it.
        /// </summary>
        public struct StructSavePictureInf
        {
            public string strInputType;
            public string strDeviceId;
            public string strOutFilePath;
            public long lPatientId;
            public string strFileName;
            public SavePanoImageCeph.enImgType_N intImgType;
            public string strDentalPos;
            public long lngResolution;
            public SavePanoImageCeph.enImgType lDenoTp;
            public string strPMode;
            public string strPOrbit;
            public long intVoltage;
            public long intCurrent;
            public long lngApplyTime;
            public long lRotation;
            public long lMirror;
            public long lSizeWidth;
            public long lSizeHeight;
            public long intImgID;
            public bool booSave;
            public bool bNext;
        }

        /// <summary>
        /// Placement modes handled by voi_formPosSet.
        /// </summary>
        public enum emFrmPos
        {
            DEF_CENTER = 0,
            DEF_LEFT_TOP = 1,
            DEF_CENTER_TOP = 2
        }

        public enum enImgType
        {
            IMGTYPE_PANO = 0,
            IMGTYPE_DENTAL = 1,
            IMGTYPE_CCD = 2,
            IMGTYPE_CEPH = 3,
            IMGTYPE_MOVIE = 4,
            IMGTYPE_DENOPTIX = 5,
            IMGTYPE_DENTALandCCD = 99
        }

        /// <summary>
        /// The numbering matches the image types set by strGetMode and the sections chosen by
        /// ReadCMOSSaveParam: 0 Pano, 1 TMJ, 2 Tomo, 3 Ceph.
        /// </summary>
        public enum enImgType_N
        {
            IMGTYPE_PANO = 0,
            IMGTYPE_TMJ = 1,
            IMGTYPE_TOMO = 2,
            IMGTYPE_CEPH = 3
        }

        public enum enInputType
        {
            INPUTTYPE_ADR = 0,
            INPUTTYPE_DENO = 1,
            INPUTTYPE_FILE = 2,
            INPUTTYPE_SCANNER = 3,
            INPUTTYPE_CCD = 4
        }

        /// <summary>
        /// In this window only dblGamma, dblBrightness and dblContrast are written, by
        /// l_CreateRefFile, from the ini defaults.
        /// </summary>
        public struct typAnalysis
        {
            public long lngPttID;
            public long intImgID;
            public long intWindowID;
            public double dblCalibration;
            public long intRotation;
            public string strMiroor;
            public double dblBrightness;
            public double dblContrast;
            public double dblGamma;
            public double dblSharp;
            public double dblSmooth;
            public string strReverseFlg;
            public string strColorFlg;
            public string strLayerFlg;
            public long intZoom;
            public long intWindowTop;
            public long intWindowLeft;
            public long intWindowRight;
            public long intWindowBottom;
            public string strDispStatus;
            public string strDispFlg;
            public long lngFiller1;
            public long lngFiller2;
            public string dblRadius;
            public long lngAmount;
        }

        /// <summary>
        /// In this window lngApplyTime and intImgType are set by strGetMode, lngResolution by
        /// Bmp_MemoryLoad and l_SetPicture, and intImgID by CmosImageSaveFunc.
        /// </summary>
        public struct typImage
        {
            public long lngPttID;
            public long intImgID;
            public long intImgType;
            public long intDentalPos;
            public long intDeviceID;
            public long intImageSyzeY;
            public long intImageSyzeX;
            public string strTakingDate;
            public string strImportDate;
            public string strPMode;
            public string strPOrbit;
            public long intVoltage;
            public long intCurrent;
            public long lngApplyTime;
            public string strInputType;
            public long lngResolution;
            public string strNote;
            public string strOCntentID;
            public string strTCntentID;
            public string strMCntentID;
            public string strKeyword1;
            public string strKeyword2;
            public string strKeyword3;
            public string strDelFlg;
            public long lngBkMediaNo;
            public string strVolLabel;
            public string strInsDate;
            public string strUpdDate;
        }
    }
}
