/*
 * A selectable thumbnail tile for an album, made of a radio button, a thumbnail image, a name
 * label and an entry-date label, plus identifiers a host stores on it. The radio button's Checked
 * and Unchecked events are forwarded unchanged through the control's own public events, and so are
 * its double-clicks except right-button ones. Because the events are forwarded unchanged,
 * subscribers receive the radio button as sender. Display state lives in the child controls (name
 * text, date text, the radio button's Tag as index). The album, patient and thumbnail identifiers
 * are plain fields that this class only stores and returns.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace LanvoTor
{
    /// <summary>
    /// Interaction logic for AlbumThumbnailPanel.xaml
    /// </summary>
    public partial class AlbumThumbnailPanel : System.Windows.Controls.UserControl
    {
        #region 参数定义/事件

        /// <summary>
        /// Defaults to -1 until a host assigns an id.
        /// </summary>
        private int _nAlbumId = -1;
        private int _nPatientId = -1;
        private string _strThumbId = null;
        private string _strThumPath = null;
        
        /// <summary>
        /// Stored and returned by DisplayInfo only; nothing in this class interprets it.
        /// </summary>
        private int _nDisplayInfo = 1;

        #endregion

        public AlbumThumbnailPanel()
        {
            InitializeComponent();
        }

        #region Check事件
        public event EventHandler Checked;

        private void rbnSelect_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Copying the delegate to a local before the null check means a subscriber detaching
            // between the check and the call can't cause a null invocation.
            EventHandler eventHandler = Checked;

            if (eventHandler != null)
            {
                eventHandler(sender, e);
            }
        }
        #endregion
        #region Uncheck事件
        public event EventHandler Unchecked;

        private void rbnSelect_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            EventHandler eventHandler = Unchecked;

            if (eventHandler != null)
            {
                eventHandler(sender, e);
            }
        }
        #endregion

        /// <summary>
        /// Write-only; shows or hides the date, image, radio button and background together,
        /// leaving the name label and album line as they are.
        /// </summary>
        public System.Windows.Visibility ImageVisible
        {
            set
            {
                this.txbEntryDate.Visibility = value;
                this.imgThumb.Visibility = value;
                this.rbnSelect.Visibility = value;
                this.recBack.Visibility = value;
            }
        }

        #region UC鼠标双击事件

        public event EventHandler MouseDoubleClickUc;

        private void rbnSelect_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Right-button double-clicks are dropped, so MouseDoubleClickUc fires only for the
            // other buttons.
            if (e.ChangedButton == MouseButton.Right)
            {
                return;
            }

            EventHandler eventHandler = MouseDoubleClickUc;

            if (eventHandler != null)
            {
                eventHandler(sender, e);
            }
        }

        #endregion

        #region property

        public string AlbumName
        {
            get
            {
                return (string)this.txbName.Content;
            }
            set
            {
                this.txbName.Content = value;
            }
        }

        public System.DateTime EntryDate
        {
            get
            {
                // Parses the label text back with current-culture rules, matching the setter's
                // DateTime.ToString(); the default format has no fractions of a second, so
                // 12:30:45.678 reads back as 12:30:45.
                return Convert.ToDateTime(this.txbEntryDate.Content);
            }
            set
            {
                this.txbEntryDate.Content = value.ToString();
            }
        }

        public string ThumbnailImagePath
        {
            get
            {
                return _strThumPath;
            }
            set
            {
                if (value == null)
                {
                    this.imgThumb.Source = null;
                    // The path is stored as given even when no image can be loaded, so the getter
                    // returns what was set, not what is displayed.
                    _strThumPath = value;
                }
                else
                {
                    this.imgThumb.Source = null;
                    _strThumPath = value;

                    // A path that doesn't exist on disk gets a fallback image instead of an empty
                    // tile.
                    if (System.IO.File.Exists(_strThumPath))
                    {
                        AdrCommon.SetImageSource(imgThumb, value);
                    }
                    else
                    {
                        // Relative pack URI to a resource compiled into the NeoResource assembly.
                        imgThumb.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/NeoResource;component/Resource/x.png", UriKind.Relative));
                    }
                }
            }
        }

        #region AlbumLineVisibility
        public System.Windows.Visibility AlbumLineVisibility
        {
            set
            {
                this.AlbumLine1.Visibility = value;
            }
        }

        #endregion

        public Boolean IsChecked
        {
            get
            {
                // RadioButton.IsChecked is bool?, and .Value throws InvalidOperationException when
                // it is null.
                return this.rbnSelect.IsChecked.Value;
            }
            set
            {
                this.rbnSelect.IsChecked = value;
            }
        }

        public Int32 AlbumId
        {
            get
            {
                return _nAlbumId;
            }
            set
            {
                _nAlbumId = value;
            }
        }

        public Int32 PatientId
        {
            get
            {
                return _nPatientId;
            }
            set
            {
                _nPatientId = value;
            }
        }

        public String ThumbId
        {
            get
            {
                return _strThumbId;
            }
            set
            {
                _strThumbId = value;
            }
        }

        public Int32 Index
        {
            get
            {
                // Since forwarded events carry the radio button as sender, a subscriber can
                // recover the index from its Tag; unboxing a Tag that was never set (null) throws.
                return (int)rbnSelect.Tag;
            }
            set
            {
                rbnSelect.Tag = value;
            }
        }

        public Int32 DisplayInfo
        {
            get
            {
                return _nDisplayInfo;
            }
            set
            {
                _nDisplayInfo = value;
            }
        }
        #endregion

    }
}
