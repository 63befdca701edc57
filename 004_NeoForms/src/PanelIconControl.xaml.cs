/*
 * A WPF user control that shows one panel icon chosen from a numbered set, or a blank placeholder
 * when no icon is set. setIcon accepts an enum value or a numeric ID string and checks it against
 * the enum. It then loads a PNG named after the ID from the NeoResource assembly and looks up the
 * icon's text in the application resources, while removeIcon returns the control to the blank
 * state. changeView is the one place that turns the current icon type and the MouseOverResponse
 * flag into the visibility of the checkbox and the two blank borders, so it runs after every
 * change to either. The checkbox's Checked, Unchecked and Click events are re-raised as the
 * control's own events, and two static helpers size an icon column from the screen height and look
 * up whether an ID is marked required.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media.Effects;

using System.Resources;

namespace LanvoTor
{
    public partial class PanelIconControl : UserControl
    {
        /// <summary>
        /// Each value doubles as the icon's ID: setIcon(EnIcon) formats it as four digits to build
        /// the image file name and the text resource key, so EnFileSelectImage (1) becomes "0001"
        /// and EnHelpVersion (1001) stays "1001". Numbers not listed here are rejected by
        /// setIcon(string).
        /// </summary>
        public enum EnIcon  : int        
        {
            // 存在しないアイコン(背景モードで使用)
            EnBlankIcon = 0,
            // ファイルメニュー
            EnFileSelectImage = 1,
            EnFileSelectImageByCTMovie = 2,
            EnFileSelectImageByTime = 3,
            EnFileCloseImage = 4,
            EnFileCloseImageAll = 5,
            EnFileOpenSampleImage = 6,
            EnFileViewHtml1= 7,
            EnFileViewHtml2 = 8,
            EnFileExportVolumeData = 9,
            EnFileExportAutoVolumeData = 10,
            EnFileExportAllImage = 11,
            EnFileExportImage = 12,
            EnFileExportAutoAllImage = 13,
            EnFileExportAutoImage = 14,
            EnFileSaveAutoViewProperties = 15,
            EnFileDICOMSend = 16,
            EnFilePrintWindow = 17,
            EnFilePrintDesktop = 18,
            EnFilePrintManager = 19,
            EnFileDICOMPrint = 20,
            EnFileImport = 21,
            EnFileImportMovie = 22,
            EnFileImportTwain = 23,
            EnFileSelectDevice = 24,
            EnFileGaibuExe = 28,
            // 表示プロパティメニュー
            EnDisplaySelectAlbum = 101,
            EnDisplayCreateAlbum = 102,
            EnDisplayCreateAlbumLayout = 103,
            EnDisplayLightbox = 104,
            EnDisplaySaveWindowPosition = 105,
            // 患者情報メニュー
            EnInfoManageNewPatient = 201,
            EnInfoManageDetailPatient = 202,
            EnInfoManageListPatient = 203,
            EnInfoManageImageInfo = 204,
            EnInfoManageInfoSerach = 205,
            EnInfoManageDICOMHeaderInfo = 206,
            EnInfoManagePatientSelectRelease = 207,
		    // 解析ツールメニュー
            EnAnalysisMeasurementDistance = 301,
            EnAnalysisMeasurementAngle = 302,
            EnAnalysisRotationRight = 303,
            EnAnalysisRotationLeft = 304,
            EnAnalysisPropertiesRotation = 305,
            EnAnalysisPropertiesRotationReset = 306,
            EnAnalysisHorizontal = 307,
            EnAnalysisLens = 308,
            EnAnalysisFilter = 309,
            EnAnalysisSharp = 351,
            EnAnalysisSmooth = 352,
            EnAnalysisEdge = 310,
            EnAnalysisReversWhiteBlack = 311,
            EnAnalysisPaintingOutTool = 312,
            EnAnalysisColoring = 313,
            EnAnalysisResemblanceColor = 314,
            EnAnalysisHistogram = 315,
            EnAnalysisProfile = 316,
            EnAnalysisEmboss = 317,
            EnAnalysisPaintTool = 318,
            EnAnalysisUndo = 319,
            EnAnalysisRedo = 320,
            EnAnalysisReset = 321,
            EnAnalysisJudgmentOsteoporosis = 322,
            EnAnalysisPropertiesMPRViewFault = 323,
            EnAnalysisHandTool = 324,
            EnAnalysisStartStopFaultMovie = 325,
            EnAnalysisPropertiesFaultMovie = 326,
            EnAnalysisSaveFaultMovie = 327,
            EnAnalysisPropertiesRaysum = 328,
            EnAnalysisPreset3D = 329,
            EnAnalysisProperties3DColoring = 330,
            EnAnalysisPropertiesWindow = 331,
            EnAnalysisPropertiesImageDetail = 332,
            EnAnalysisDirection = 333,
            EnAnalysisViewFault = 334,
            EnAnalysisKurinuki = 335,
            EnAnalysisChushutu = 336,
            EnAnalysisPropertiesEndoscope = 337,
            EnAnalysisStartStop3DMovie = 338,
            EnAnalysisProperties3DMovie = 339,
            EnAnalysisSave3DMovie = 340,

            EnAnalysisOutputSTL = 341,
            EnAnalysisRadianceView = 342,
            EnAnalysisMeasurementROI = 343,

            // 表示
            EnViewExpansion = 401,
            EnViewReduction = 402,
            EnViewBrightImage = 403,
            EnViewDarkImage = 404,
            EnViewMatchesScreen = 405,
            EnViewViewDrawingImage = 406,
            EnViewViewMark = 407,
            EnViewAdjustmentImageDetail = 408,
            EnViewProperties2_2View = 409,
            EnViewPropertiesCurveCut = 410,
            EnViewPropertiesToothView = 411,
            EnViewPropertiesTMJView = 412,
            EnViewPropertiesSchaukasten = 413,
            EnViewPropertiesRaysumView = 414,
            EnViewPropertiesImplantDetailView = 415,
            EnViewViewCrossCursor = 416,
            EnViewViewScale = 417,
            EnViewViewRotationAngle = 418,
            EnViewViewImageInfo = 419,
            EnViewViewMarker = 420,
            EnViewViewDirectionChar2D = 421,
            EnViewPropertiesInfoText = 422,
            EnViewPropertiesRotationController = 423,

            // ユーティリティ
            EnUtilitySaveGeneral = 501,
            EnUtilityPropertiesUser = 502,
            EnUtilityPropertiesPassword = 503,
            EnUtilityPropertiesLayout = 504,
            EnUtilityCopyClipBoard = 505,
            EnUtilityEditPanelIcon = 506,
            // ピクチャ
            EnPicturePanorama = 601,
            EnPictureDental = 602,
            EnPictureCamera = 603,
            EnPictureCeph = 604,
            EnPictureDeno = 605,
            EnPictureMovie = 606,
            EnPictureCT = 607,
            EnPictureOrderList = 608,
            EnPictureOrder = 609,
            // ウィンドウ
            EnWindowViewArray = 701,
            EnWindowViewRepeated = 702,
            EnWindowViewArrange = 703,
            EnWindowViewArrayVertical = 704,
            EnWindowViewArrayHorizontal = 705,
            EnWindowView2_2 = 706,
            EnWindowViewCurvedCutImage = 707,
            EnWindowViewCurvedCut3D = 708,
            EnWindowViewToothDetail = 709,
            EnWindowViewSideJMJAnalyze = 710,
            EnWindowView3Panel = 711,
            EnWindowViewRaysum = 712,
            EnWindowViewImplantDetail = 713,
            EnWindowViewCurvedCutSchaukasten = 714,
            EnWindowView3DDisp = 715,

            // インプラント
            EnImplantPropertiesPlan = 801,
            EnImplantNewPlan = 802,
            EnImplantLoadPlan = 803,
            EnImplantSavePlan = 804,
            EnImplantAutoSavePlan = 805,
            EnImplantPlanProperties = 806,
            EnImplantPropertiesImplant = 807,
            EnImplantChangeFicscha = 808,
            EnImplantInsert = 809,
            EnImplantFocus = 810,
            EnImplantChange = 811,
            EnImplantDelete = 812,
            EnImplantViewOutline = 813,
            EnImplantViewImplant = 814,
            EnImplantViewHacdaMark = 815,
            EnImplantViewSafetyMargin = 816,
            EnImplantPropertiesHacdaMark = 817,
            EnImplantPropertiesSafetyMargin = 818,
            // 解説
            EnExplanationDrawDesktop = 901,
            EnExplanationStart3Ddata = 902,
            EnExplanationStartDental = 903,
            EnExplanationStartHYGINE = 904,
            EnExplanationStartAICeph = 905,

            // ヘルプ
            EnHelpVersion = 1001,
            EnHelpHelpNEO = 1002,

            EnAnalysisRotationRightLeft = 1201,
            EnViewExpansionReduction = 1202,
            EnViewBrightImageDarkImage = 1203
        }

        /// <summary>
        /// _IconType is EnBlankIcon whenever no icon is shown. _IconID keeps the string exactly as
        /// passed to setIcon, so "1" and "0001" select the same type but build different file names
        /// and resource keys.
        /// </summary>
        private EnIcon _IconType;
        private string _IconID;
        private string _IconText;
        private bool _MouseOverResponse;
        private bool _ToolTipVisible;

        public EnIcon IconType
        {
            get { return _IconType; }
        }
        public string IconID
        {
            get { return _IconID; }
        }
        public string IconText
        {
            get { return _IconText; }
        }
        /// <summary>
        /// The setter calls changeView so the blank placeholder switches between its two borders at
        /// once; it has no visible effect while an icon is shown.
        /// </summary>
        public bool MouseOverResponse
        {
            get { return _MouseOverResponse; }
            set 
            {
                _MouseOverResponse = value;
                changeView();
            }
        }
        /// <summary>
        /// Only read inside setIcon, so changing it leaves an existing tooltip as it is until the
        /// next setIcon call.
        /// </summary>
        public bool ToopTipVisible
        {
            get { return _ToolTipVisible; }
            set { _ToolTipVisible = value; }
        }


        /// <summary>
        /// changeView runs last so the blank border is visible before any icon is assigned.
        /// </summary>
        public PanelIconControl()
        {
            InitializeComponent();

            //マウスオーバー時に陰影付加取消
            _MouseOverResponse = false;

            _ToolTipVisible = false;
            _IconType = EnIcon.EnBlankIcon;
            _IconID = "";
            _IconText = "";
            changeView();
        }

        /// <summary>
        /// D4 pads to four digits, e.g. EnViewExpansion (401) becomes "0401"; the alignment of 0
        /// adds no padding.
        /// </summary>
        public void setIcon(EnIcon enIcon)
        {
            setIcon( string.Format("{0,0:D4}",Convert.ToInt32(enIcon)) );
        }
        public void setIcon(string strIconID)
        {

            // An empty ID clears a shown icon here; if the control is already blank, TryParse
            // fails on "" and removeIcon does nothing, so an empty ID always ends in the blank
            // state.
            if ((strIconID == "") && (_IconType != EnIcon.EnBlankIcon))
            {
                removeIcon();
                return;
            }
            int n;
            // Non-numeric text and numbers outside the enum clear the current icon rather than
            // keep it. An ID of "0" passes both checks and continues with EnBlankIcon as the type,
            // so changeView keeps the checkbox hidden even though an image is loaded.
            if( int.TryParse(strIconID, out n) )
            {
                if( Enum.IsDefined(typeof(EnIcon),n))
                {
                    _IconID = strIconID;
                    _IconType = (EnIcon)n;
                }
                else
                {
                    removeIcon();
                    return;
                }
            }
            else
            {
                removeIcon();
                return;
            }

            // The relative pack URI points into the NeoResource assembly, e.g. ID "0401" loads
            // Resource/PanelIcon/Icon_0401.png.
            BitmapImage bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.UriSource 
                = new Uri("/NeoResource;component/Resource/PanelIcon/Icon_"+_IconID+".png", UriKind.Relative);
            bitmap.EndInit();
            imgIcon.Source = bitmap;
            // The visibility updates before the text lookup, so the icon appears even if the text
            // step below throws.
            changeView();

            // The key is "LangIconText" plus the ID, e.g. "LangIconText0401". A missing key yields
            // null, and the ID itself is then used as the text.
            _IconText = (string)Application.Current.Resources[ "LangIconText" + _IconID ];
            if (_IconText == null) _IconText = _IconID;

            // The tooltip is built only here from the current flag and text; when the flag is off,
            // any earlier tooltip is cleared.
            if (_ToolTipVisible)
            {
                ToolTip toolTip = new ToolTip();
                toolTip.Content = _IconText;
                chkIcon.ToolTip = toolTip;
            }
            else
            {
                chkIcon.ToolTip = null;
            }
        }

        /// <summary>
        /// Does nothing when the control is already blank. The checkbox's checked state is left
        /// unchanged.
        /// </summary>
        public void removeIcon()
        {
            if (_IconType != EnIcon.EnBlankIcon)
            {
                imgIcon.Source = null;
                _IconType = EnIcon.EnBlankIcon;
                _IconID = "";
                _IconText = "";
                changeView();
            }
        }

        /// <summary>
        /// The result is always even because the row count is doubled. For a 1080-pixel display:
        /// 1080 - 92 = 988, integer division by 48 gives 20, and doubling gives 40 icons.
        /// </summary>
        public static int GetIconCountByScreenHeight()
        {
            int iIcon = 0;

            //画面縦サイズを見てアイコン数を決める
            int iScreenHeight = MultiDisplay.GetCurrentDisplayModeHeight();
            iScreenHeight -= 92;
            iIcon = Convert.ToInt32( iScreenHeight / 48 );
            iIcon = iIcon * 2;
            return iIcon;
        }

        /// <summary>
        /// The checkbox is passed on as sender, not this control, and the RoutedEventArgs travel as
        /// plain EventArgs.
        /// </summary>
        public event EventHandler Checked;
        private void chkIcon_Checked(object sender, RoutedEventArgs e)
        {
            if (Checked != null) Checked(sender, e);
        }


        public event EventHandler Unchecked;
        private void chkIcon_Unchecked(object sender, RoutedEventArgs e)
        {
            if (Unchecked != null) Unchecked(sender, e);
        }

        public event EventHandler Click;
        private void chkIcon_Click(object sender, RoutedEventArgs e)
        {
            if (Click != null) Click(sender, e);
        }

        /// <summary>
        /// The getter reads .Value, so the checkbox must hold true or false; an indeterminate
        /// (null) state throws InvalidOperationException.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return chkIcon.IsChecked.Value;
            }
            set
            {
                chkIcon.IsChecked = value;
            }
        }

        /// <summary>
        /// With an icon, only the checkbox shows. When blank, the checkbox is hidden and exactly
        /// one of the two borders shows: brdActiveBlank when MouseOverResponse is set, brdBlank
        /// otherwise.
        /// </summary>
        private void changeView()
        {
            if (_IconType != EnIcon.EnBlankIcon)
            {
                chkIcon.Visibility= Visibility.Visible;
                brdBlank.Visibility = Visibility.Hidden;
                brdActiveBlank.Visibility = Visibility.Hidden;
            }
            else
            {
                chkIcon.Visibility = Visibility.Hidden;
                if (_MouseOverResponse)
                {
                    brdBlank.Visibility = Visibility.Hidden;
                    brdActiveBlank.Visibility = Visibility.Visible;
                }
                else
                {
                    brdBlank.Visibility = Visibility.Visible;
                    brdActiveBlank.Visibility = Visibility.Hidden;
                }
            }
        }


        /// <summary>
        /// Scans the rows of AdrDefine.strMenuAndIconStatus and compares column 1 with the ID by
        /// exact string match, so "401" does not match a row holding "0401". The first matching row
        /// decides: column 2 must be the exact string "True" to return true. No match returns
        /// false.
        /// </summary>
        public static bool IsRequired(string strIconId)
        {
            bool bResult = false;

            for (int i = 0; i < AdrDefine.strMenuAndIconStatus.GetLength(0); i++)
            {
                if (AdrDefine.strMenuAndIconStatus[i, 1] == strIconId)
                {
                    if (AdrDefine.strMenuAndIconStatus[i, 2] == "True")
                    {
                        bResult = true;
                        break;
                    }
                    else
                    {
                        bResult = false;
                        break;
                    }
                }
            }

            return bResult;
        }
    }
}
