/*
 * A user control that shows an image on a toggle button beside a number label, with a three-way
 * state that picks the button's style. Clicking the button in EnNone moves it to EnCheck before
 * the Click event is raised. Clicks never change EnCheck or EnSave, so those states change only
 * when a caller sets State.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace LanvoTor
{
    /// <summary>
    /// CheckSaveImage.xaml の相互作用ロジック
    /// </summary>
    public partial class CheckSaveImage : UserControl
    {
        public enum EnState
        {
            EnNone, EnCheck, EnSave
        }

        public CheckSaveImage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts at EnNone. Only the State setter and the click handler change it.
        /// </summary>
        private EnState _enState = EnState.EnNone;

        #region properties

        public object Number
        {
            get { return lblNumber.Content; }
            set { lblNumber.Content = value; }
        }
        public bool IsEnabled
        {
            // Reads and writes the inner button's enabled flag, not the user control's own.
            get { return this.btnToggle.IsEnabled; }
            set { this.btnToggle.IsEnabled = value; }
        }

        public EnState State
        {
            get { return _enState; }
            set
            {
                _enState = value;
                // Each state maps to one named style looked up with FindResource, which throws if
                // the key cannot be found.
                if (_enState == EnState.EnNone) { this.btnToggle.Style = (Style)this.FindResource("CheckSaveImage"); }
                if (_enState == EnState.EnCheck) { this.btnToggle.Style = (Style)this.FindResource("CheckSaveImageCheck"); }
                if (_enState == EnState.EnSave) { this.btnToggle.Style = (Style)this.FindResource("CheckSaveImageSave"); }
            }
        }
        public ImageSource Source
        {
            set
            {
                // Each set builds a new Image and replaces the button content. There is no getter,
                // so DispImage reads the image back.
                Image dispimg = new Image();
                dispimg.Source = value;

                this.btnToggle.Content = dispimg; 
            }
        }
        public Image DispImage
        {
            // Returns null if the button has no content, and the cast fails if the content is not
            // an Image.
            get { return (Image)this.btnToggle.Content; }
        }

        #endregion 

        #region public event
        public event EventHandler Click;
        #endregion

        #region event

        private void btnToggle_Click(object sender, RoutedEventArgs e)
        {
            // The state changes before the handlers run, so subscribers already see EnCheck.
            if (_enState == EnState.EnNone){
                State = EnState.EnCheck;
            }

            if (this.Click != null)
            {
                // Passes the inner button as sender, not this control.
                this.Click(sender, e);
            }
        }

        #endregion
    }
}
