/*
 * Shows one of seven grids, grd0 to grd6, and plays the storyboard resource paired with it, named
 * sb0 to sb6. AnimeType chooses the pair and restarts the animation straight away. Status then
 * starts or stops that storyboard. Both setters share the current storyboard in sb, its resource
 * key in strSbName, and flg, which records whether a storyboard has been begun.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace LanvoTor
{
    /// <summary>
    /// Pano2用Wait
    /// </summary>
    public partial class PanoAnime : UserControl
    {
        public enum enType
        {
            TYPE_0, TYPE_1, TYPE_2, TYPE_3, TYPE_4, TYPE_5, TYPE_6
        }

        /// <summary>
        /// Backing field for Status; Status is the only code that reads or writes it.
        /// </summary>
        private bool _nStatus;
        /// <summary>
        /// Starts as an empty Storyboard, so sb is never null and Remove can be called on it before
        /// any resource has been loaded.
        /// </summary>
        private Storyboard sb = new Storyboard();
        /// <summary>
        /// True after Begin and false after Remove. It stops repeated Status = true assignments
        /// from restarting a storyboard that is already playing.
        /// </summary>
        private bool flg = false;
        /// <summary>
        /// Resource key of the storyboard to play. It defaults to "sb0", matching TYPE_0, until
        /// AnimeType is set.
        /// </summary>
        private string strSbName = "sb0";

        public PanoAnime()
        {
            InitializeComponent();
        }

        public bool Status
        {
            get { return _nStatus; }
            set
            {
                _nStatus = value;

                if (_nStatus == true)
                {
                    // Begins only when nothing is playing, so setting true twice leaves the
                    // running animation alone.
                    if (flg == false)
                    {
                        // Looks up the resource on every start, so a key chosen by AnimeType while
                        // stopped takes effect on the next start.
                        sb = (Storyboard)this.FindResource(strSbName);
                        // Passing true makes the storyboard controllable. Without that, the Remove
                        // calls below could not stop it.
                        sb.Begin(this, true);
                        flg = true;
                    }
                }
                else
                {
                    // Stops the animation and clears its animated values, whether or not it was
                    // running.
                    sb.Remove(this);
                    flg = false;
                }
            }
        }

        public enType AnimeType
        {
            set
            {
                // Each case makes exactly one grid Visible and the other six Hidden. Hidden keeps
                // their layout space, so the control's size does not change when the type changes.
                switch (value)
                {
                    case enType.TYPE_0: 
                        strSbName = "sb0"; grd0.Visibility = Visibility.Visible; grd1.Visibility = Visibility.Hidden; grd2.Visibility = Visibility.Hidden; grd3.Visibility = Visibility.Hidden;
                        grd4.Visibility = Visibility.Hidden; grd5.Visibility = Visibility.Hidden; grd6.Visibility = Visibility.Hidden;
                        break;
                    case enType.TYPE_1: 
                        strSbName = "sb1"; grd0.Visibility = Visibility.Hidden; grd1.Visibility = Visibility.Visible; grd2.Visibility = Visibility.Hidden; grd3.Visibility = Visibility.Hidden;
                        grd4.Visibility = Visibility.Hidden; grd5.Visibility = Visibility.Hidden; grd6.Visibility = Visibility.Hidden;
                        break;
                    case enType.TYPE_2: 
                        strSbName = "sb2"; grd0.Visibility = Visibility.Hidden; grd1.Visibility = Visibility.Hidden; grd2.Visibility = Visibility.Visible; grd3.Visibility = Visibility.Hidden;
                        grd4.Visibility = Visibility.Hidden; grd5.Visibility = Visibility.Hidden; grd6.Visibility = Visibility.Hidden;
                        break;
                    case enType.TYPE_3: 
                        strSbName = "sb3"; grd0.Visibility = Visibility.Hidden; grd1.Visibility = Visibility.Hidden; grd2.Visibility = Visibility.Hidden; grd3.Visibility = Visibility.Visible;
                        grd4.Visibility = Visibility.Hidden; grd5.Visibility = Visibility.Hidden; grd6.Visibility = Visibility.Hidden;
                        break;
                    case enType.TYPE_4: 
                        strSbName = "sb4"; grd0.Visibility = Visibility.Hidden; grd1.Visibility = Visibility.Hidden; grd2.Visibility = Visibility.Hidden; grd3.Visibility = Visibility.Hidden;
                        grd4.Visibility = Visibility.Visible; grd5.Visibility = Visibility.Hidden; grd6.Visibility = Visibility.Hidden;
                        break;
                    case enType.TYPE_5: 
                        strSbName = "sb5"; grd0.Visibility = Visibility.Hidden; grd1.Visibility = Visibility.Hidden; grd2.Visibility = Visibility.Hidden; grd3.Visibility = Visibility.Hidden;
                        grd4.Visibility = Visibility.Hidden; grd5.Visibility = Visibility.Visible; grd6.Visibility = Visibility.Hidden;
                        break;
                    case enType.TYPE_6:
                        strSbName = "sb6"; grd0.Visibility = Visibility.Hidden; grd1.Visibility = Visibility.Hidden; grd2.Visibility = Visibility.Hidden; grd3.Visibility = Visibility.Hidden;
                        grd4.Visibility = Visibility.Hidden; grd5.Visibility = Visibility.Hidden; grd6.Visibility = Visibility.Visible;
                        break;
                    // Only reached when an integer outside 0 to 6 is cast to enType. It falls back
                    // to the TYPE_0 pairing.
                    default: 
                        strSbName = "sb0"; grd0.Visibility = Visibility.Visible; grd1.Visibility = Visibility.Hidden; grd2.Visibility = Visibility.Hidden; grd3.Visibility = Visibility.Hidden;
                        grd4.Visibility = Visibility.Hidden; grd5.Visibility = Visibility.Hidden; grd6.Visibility = Visibility.Hidden;
                        break;
                }
                // Stops the old storyboard before loading the new one, so two animations never run
                // at once.
                sb.Remove(this);
                flg = false;
                sb = (Storyboard)this.FindResource(strSbName);
                // Always restarts here, even if Status is false. Setting AnimeType therefore also
                // turns the animation on, and flg follows to match.
                sb.Begin(this, true);
                flg = true;
            }
        }
    }
}
