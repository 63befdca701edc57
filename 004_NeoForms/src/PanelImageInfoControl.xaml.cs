/*
 * Shows one image entry as a thumbnail tile. Most setters write straight into the XAML elements:
 * thumbnail, name and ID labels, date label, volume label, type icons and spinner. Patient ID,
 * image ID, index and check state are also kept in fields so callers can read them back. The check
 * state is held both in _blnCheck and in the chkOrangeCheck box; the IsChecked setter and the
 * frame's click handler update the two together, and the getter reads only the field. Clicks on
 * the orange frame, and double clicks other than right-button ones, are passed on through the
 * Click and ImageDoubleClick events with the handler's own sender and arguments.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace LanvoTor
{
    /// <summary>
    /// PanelImageInfoControl.xaml の相互作用ロジック
    /// </summary>
    public partial class PanelImageInfoControl : UserControl
    {
        /// <summary>
        /// 画像タイプ
        /// </summary>
        public enum EnImageType
        {
            /// <summary>
            /// 選択なし
            /// </summary>
            enNotSelected = -1,

            /// <summary>
            /// パノラマ
            /// </summary>
            enPanorama = 0,

            /// <summary>
            /// アプリケーション連携
            /// </summary>
            enDental = 1,

            /// <summary>
            /// オーラルカメラ
            /// </summary>
            enOralCamera = 2,

            /// <summary>
            /// セファロ
            /// </summary>
            enCephalo = 3,

            /// <summary>
            /// 動画
            /// </summary>
            enMovie = 4,

            /// <summary>
            /// 口腔内スキャナー
            /// </summary>
            enIPScanner = 5,

            /// <summary>
            /// フリー
            /// </summary>
            enFree = 6,

            /// <summary>
            /// CT
            /// </summary>
            enCT = 7,

            /// <summary>
            /// アプリケーション連携または口腔内カメラ
            /// </summary>
            enDentalOrOral = 99,
        }

        /// <summary>
        /// Path last given to SourceImagePath, kept even when the file is missing, so the getter
        /// returns what was set rather than what is shown.
        /// </summary>
        private string _strImagePath;
        /// <summary>
        /// Mirror of chkOrangeCheck; IsChecked returns this field, so any change to the box must
        /// also be written here, as the IsChecked setter and rbnOrangeFrame_Click do.
        /// </summary>
        private bool _blnCheck;
        /// <summary>
        /// Index set by the owner; the Index setter also copies it into rbnOrangeFrame.Tag.
        /// </summary>
        private int _nIndex;

        /// <summary>
        /// サムネイル表示非表示プロパティ
        /// </summary>
        public Visibility ThumbnailVisibility
        {
            set
            {
                // Hides or shows the thumbnail and the date together; TakingDateVisibility changes
                // only the date, so whichever setter runs last decides the date label.
                grdThumb.Visibility = value;
                lblDate.Visibility = value;
            }
        }

        /// <summary>
        /// VolumeLabelプロパティ
        /// </summary>
        public string VolumeLabel
        {
            set
            {
                // Null and empty both hide the label; Hidden rather than Collapsed keeps its space
                // in the layout, so the rest of the tile does not shift.
                if (value == "" || value == null)
                {
                    lblVolLabel.Visibility = Visibility.Hidden;
                }
                else
                {
                    lblVolLabel.Visibility = Visibility.Visible;
                }

                // Content is written in both branches, so a hidden label still holds the empty or
                // null value.
                lblVolLabel.Content = value;
            }
        }

        //// 基礎画像の種類
        private EnImageType _enCurrentType = EnImageType.enNotSelected;

        //// 患者ID
        private int _nPatientID = -1;

        //// 画像ID
        private int _nImgId = -1;

        /// <summary>
        /// 撮影日表示非表示プロパティ
        /// </summary>
        public Visibility TakingDateVisibility
        {
            set
            {
                lblDate.Visibility = value;
            }
        }

        public PanelImageInfoControl()
        {
            InitializeComponent();
            // Seeds the date label with the current time so the TakingDate getter has a parseable
            // string before any caller sets a date.
            lblDate.Content = DateTime.Now.ToString();
        }

        /// <summary>
        /// SourceImagePathプロパティ
        /// </summary>
        public string SourceImagePath
        {
            get
            {
                return _strImagePath;
            }
            set
            {
                //// 初めにnullを設定することで、SourceImagePathに現れる画像を更新できる
                if (value == null)
                {
                    // Null clears the thumbnail and the stored path and skips the file check
                    // entirely.
                    imgThumbnail.Source = null;
                    _strImagePath = value;
                    return;
                }

                //// 初めにnullを設定することで、SourceImagePathに現れる画像を更新できる
                imgThumbnail.Source = null;
                _strImagePath = value;

                // Only an existing file is loaded; any other string, including a path to a deleted
                // file, falls through to a packaged icon.
                if (File.Exists(_strImagePath) == true)
                {
                    //// ロックが発生しない
                    AdrCommon.SetImageSource(imgThumbnail, _strImagePath);
                }
                else //// ファイルが無い場合はデフォルトのアイコンを返す
                {
                    // The literal value "Reconstruction" selects its own icon; every other missing
                    // path gets the generic one.
                    if (_strImagePath == "Reconstruction")
                    {
                        // Relative pack URI into a referenced resource assembly; a new BitmapImage
                        // is created on every set, not cached.
                        imgThumbnail.Source = new BitmapImage(new Uri("/NeoResource;component/Resource/Reconstruction.png", UriKind.Relative));
                    }
                    else
                    {
                        imgThumbnail.Source = new BitmapImage(new Uri("/NeoResource;component/Resource/x.png", UriKind.Relative));
                    }
                }
            }
        }

        /// <summary>
        /// 患者名
        /// </summary>
        public string PatientName
        {
            set
            {
                lblName.Content = value;
            }

            get
            {
                // Reads back from the label itself; no separate field holds the name.
                return (string)lblName.Content;
            }
        }

        /// <summary>
        /// 撮影日
        /// </summary>
        public DateTime TakingDate
        {
            set
            {
                // The date is stored only as the label's text via DateTime.ToString, so the getter
                // re-parses it and the value comes back without fractions of a second.
                lblDate.Content = value.ToString();
            }

            get
            {
                // Convert.ToDateTime parses the label text with the current culture, the same
                // culture ToString used in the setter and the constructor.
                return Convert.ToDateTime(lblDate.Content);
            }
        }

        /// <summary>
        /// 画像の種類
        /// </summary>
        public EnImageType ImageTypeIcon
        {
            get
            {
                return _enCurrentType;
            }

            set
            {
                // The type is stored before the icons change, so the getter reports the last value
                // set even when it is not a declared member.
                _enCurrentType = value;
                // Each named image type shows the shadow plus exactly one matching icon;
                // enNotSelected, enDentalOrOral and any undeclared value hide all nine images.
                // Opacity is used instead of Visibility, so hidden icons keep their place in the
                // layout. Example: enCT (7) sets imgShadow and imgCt to 1 and the other seven
                // images to 0.
                switch (_enCurrentType)
                {
                    case EnImageType.enNotSelected:
                        imgShadow.Opacity = 0;
                        imgPanorama.Opacity = 0;
                        imgDental.Opacity = 0;
                        imgOral.Opacity = 0;
                        imgCephalo.Opacity = 0;
                        imgMovie.Opacity = 0;
                        imgIpscanner.Opacity = 0;
                        imgFree.Opacity = 0;
                        imgCt.Opacity = 0;
                        break;
                    case EnImageType.enPanorama:
                        imgShadow.Opacity = 1;
                        imgPanorama.Opacity = 1;
                        imgDental.Opacity = 0;
                        imgOral.Opacity = 0;
                        imgCephalo.Opacity = 0;
                        imgMovie.Opacity = 0;
                        imgIpscanner.Opacity = 0;
                        imgFree.Opacity = 0;
                        imgCt.Opacity = 0;
                        break;
                    case EnImageType.enDental:
                        imgShadow.Opacity = 1;
                        imgPanorama.Opacity = 0;
                        imgDental.Opacity = 1;
                        imgOral.Opacity = 0;
                        imgCephalo.Opacity = 0;
                        imgMovie.Opacity = 0;
                        imgIpscanner.Opacity = 0;
                        imgFree.Opacity = 0;
                        imgCt.Opacity = 0;
                        break;
                    case EnImageType.enOralCamera:
                        imgShadow.Opacity = 1;
                        imgPanorama.Opacity = 0;
                        imgDental.Opacity = 0;
                        imgOral.Opacity = 1;
                        imgCephalo.Opacity = 0;
                        imgMovie.Opacity = 0;
                        imgIpscanner.Opacity = 0;
                        imgFree.Opacity = 0;
                        imgCt.Opacity = 0;
                        break;
                    case EnImageType.enCephalo:
                        imgShadow.Opacity = 1;
                        imgPanorama.Opacity = 0;
                        imgDental.Opacity = 0;
                        imgOral.Opacity = 0;
                        imgCephalo.Opacity = 1;
                        imgMovie.Opacity = 0;
                        imgIpscanner.Opacity = 0;
                        imgFree.Opacity = 0;
                        imgCt.Opacity = 0;
                        break;
                    case EnImageType.enMovie:
                        imgShadow.Opacity = 1;
                        imgPanorama.Opacity = 0;
                        imgDental.Opacity = 0;
                        imgOral.Opacity = 0;
                        imgCephalo.Opacity = 0;
                        imgMovie.Opacity = 1;
                        imgIpscanner.Opacity = 0;
                        imgFree.Opacity = 0;
                        imgCt.Opacity = 0;
                        break;
                    case EnImageType.enIPScanner:
                        imgShadow.Opacity = 1;
                        imgPanorama.Opacity = 0;
                        imgDental.Opacity = 0;
                        imgOral.Opacity = 0;
                        imgCephalo.Opacity = 0;
                        imgMovie.Opacity = 0;
                        imgIpscanner.Opacity = 1;
                        imgFree.Opacity = 0;
                        imgCt.Opacity = 0;
                        break;
                    case EnImageType.enFree:
                        imgShadow.Opacity = 1;
                        imgPanorama.Opacity = 0;
                        imgDental.Opacity = 0;
                        imgOral.Opacity = 0;
                        imgCephalo.Opacity = 0;
                        imgMovie.Opacity = 0;
                        imgIpscanner.Opacity = 0;
                        imgFree.Opacity = 1;
                        imgCt.Opacity = 0;
                        break;
                    case EnImageType.enCT:
                        imgShadow.Opacity = 1;
                        imgPanorama.Opacity = 0;
                        imgDental.Opacity = 0;
                        imgOral.Opacity = 0;
                        imgCephalo.Opacity = 0;
                        imgMovie.Opacity = 0;
                        imgIpscanner.Opacity = 0;
                        imgFree.Opacity = 0;
                        imgCt.Opacity = 1;
                        break;
                    case EnImageType.enDentalOrOral:
                        imgShadow.Opacity = 0;
                        imgPanorama.Opacity = 0;
                        imgDental.Opacity = 0;
                        imgOral.Opacity = 0;
                        imgCephalo.Opacity = 0;
                        imgMovie.Opacity = 0;
                        imgIpscanner.Opacity = 0;
                        imgFree.Opacity = 0;
                        imgCt.Opacity = 0;
                        break;
                    // Reached by any integer cast to EnImageType that is not a declared member,
                    // such as 8.
                    default:
                        imgShadow.Opacity = 0;
                        imgPanorama.Opacity = 0;
                        imgDental.Opacity = 0;
                        imgOral.Opacity = 0;
                        imgCephalo.Opacity = 0;
                        imgMovie.Opacity = 0;
                        imgIpscanner.Opacity = 0;
                        imgFree.Opacity = 0;
                        imgCt.Opacity = 0;
                        break;
                }

            }
        }

        /// <summary>
        /// 処理中の場合のみ表示になる
        /// </summary>
        public Visibility SpannerVisibility
        {
            set
            {
                // Only sets the spinner's visibility; nothing else in the control shows or hides
                // it.
                spaner.Visibility = value;
            }
        }

        /// <summary>
        /// Checkedプロパティ
        /// </summary>
        public bool IsChecked
        {
            set
            {
                // Setting the box here does not raise the Click event, which only
                // rbnOrangeFrame_Click fires.
                chkOrangeCheck.IsChecked = value;
                _blnCheck = value;
            }

            get
            {
                return _blnCheck;
            }
        }

        /// <summary>
        /// オレンジ枠存在フラグ
        /// </summary>
        public bool LastSelect
        {
            set
            {
                // Selection frame state is kept only in rbnOrangeFrame and is independent of
                // IsChecked; the getter reads it back from the button.
                rbnOrangeFrame.IsChecked = value;
            }

            get
            {
                // オレンジ枠確認
                return (bool)rbnOrangeFrame.IsChecked;
            }
        }

        /// <summary>
        /// PatientID プロパティ
        /// </summary>
        public int PatientID
        {
            set
            {
                // Plain storage: PatientID does not update lblId; DispPatientID sets the shown
                // text separately.
                _nPatientID = value;
            }

            get
            {
                return _nPatientID;
            }
        }

        /// <summary>
        /// PatientID 表示用プロパティ 表示レイアウトの調整で文字列が必要になった
        /// </summary>
        public string DispPatientID
        {
            set
            {
                // String form for display only; it is never parsed into PatientID.
                lblId.Content = value;
            }

            get
            {
                return (string)lblId.Content;
            }
        }

        /// <summary>
        /// ImgID プロパティ
        /// </summary>
        public int ImgID
        {
            set
            {
                // Stays -1 from its field initializer until a caller sets an image ID.
                _nImgId = value;
            }

            get
            {
                return _nImgId;
            }
        }

        /// <summary>
        /// Index プロパティ
        /// </summary>
        public int Index
        {
            set
            {
                _nIndex = value;
                // The index also goes into the frame's Tag, so code that holds only rbnOrangeFrame
                // can recover which tile it belongs to.
                rbnOrangeFrame.Tag = value;
            }

            get
            {
                return _nIndex;
            }
        }

        /// <summary>
        /// User Control Loadedイベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">ルーテッドイベント</param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// クリック
        /// </summary>
        public event EventHandler Click;

        /// <summary>
        /// オレンジ枠クリック
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">ルーテッドイベント</param>
        private void rbnOrangeFrame_Click(object sender, RoutedEventArgs e)
        {
            //// IsCheckedの入れ替え
            if ((bool)chkOrangeCheck.IsChecked)
            {
                // Clicking the frame toggles the check state, updating the box and the field
                // together so IsChecked stays in step with what is drawn.
                chkOrangeCheck.IsChecked = false;
                _blnCheck = false;
            }
            else
            {
                chkOrangeCheck.IsChecked = true;
                _blnCheck = true;
            }

            // Click is raised after the toggle, so subscribers reading IsChecked see the new
            // state; the sender passed on is the handler's sender, not this control.
            if (Click != null)
            {
                Click(sender, e);
            }
        }

        /// <summary>
        /// ダブルクリック
        /// </summary>
        public event EventHandler ImageDoubleClick;

        /// <summary>
        /// オレンジ枠ダブルクリック
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">マウスイベント</param>
        private void rbnOrangeFrame_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Right-button double clicks are dropped; only other buttons raise ImageDoubleClick.
            if (e.ChangedButton == MouseButton.Right)
            {
                return;
            }

            if (ImageDoubleClick != null)
            {
                ImageDoubleClick(sender, e);
            }
        }
    }
}
