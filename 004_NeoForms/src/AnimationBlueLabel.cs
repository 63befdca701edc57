/*
 * Shows one of four animated panels at a time, chosen by the integer Animation property. Values 1
 * to 4 each make one grid visible, hide the other three, start the storyboard found under that
 * case's resource key, and remove the other storyboards from this control; 0 and any other value
 * stop all four and hide every grid. Across setter calls, the storyboard fields keep the last
 * started storyboards so a later switch can remove them, and the flags record which one is
 * running.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace LanvoTor
{
	public partial class AnimationBlueLabel : UserControl
	{
        /// <summary>
        /// Each field starts as an empty storyboard, so Remove can be called on it before its
        /// resource has been looked up; a case replaces its own field with the looked-up resource
        /// each time that case's block runs.
        /// </summary>
        Storyboard start = new Storyboard();
        Storyboard take = new Storyboard();
        Storyboard get = new Storyboard();
        Storyboard pro = new Storyboard();


        /// <summary>
        /// Backing value of Animation; it starts at 0, so assigning 0 before any other value hits
        /// the equality check and changes nothing.
        /// </summary>
        int _nNum;
        public int Animation
        {
            get { return _nNum; }
            set
            {
                // Assigning the current value returns here, so a running storyboard is not
                // restarted and visibility is left as it is.
                if (_nNum == value) return;
                
                _nNum = value;

                switch (_nNum)
                {
                    // Removing each storyboard from this control ends its effect on the animated
                    // properties, so the panels stop animating before they collapse.
                    case 0:
                        start.Remove(this);
                        take.Remove(this);
                        get.Remove(this);
                        pro.Remove(this);

                        grdStart.Visibility = Visibility.Collapsed;
                        grdTake.Visibility = Visibility.Collapsed;
                        grdGet.Visibility = Visibility.Collapsed;
                        grdPro.Visibility = Visibility.Collapsed;

                        _nStartFlg = false;
                        _nTakeFlg = false;
                        _nGetFlg = false;
                        _nProFlg = false;

                        break;
                    case 1:
                        if (!_nStartFlg)
                        {
                            // FindResource searches this control and its ancestors for the key and
                            // throws if none holds it.
                            start = (Storyboard)this.FindResource("sbStart");

                            grdStart.Visibility = Visibility.Visible;
                            grdTake.Visibility = Visibility.Collapsed;
                            grdGet.Visibility = Visibility.Collapsed;
                            grdPro.Visibility = Visibility.Collapsed;

                            // Passing true makes the storyboard controllable, which is what lets
                            // the later Remove(this) calls stop it.
                            start.Begin(this, true);
                            take.Remove(this);
                            get.Remove(this);
                            pro.Remove(this);

                            // After a case from 1 to 4 runs, exactly one flag is true, and the
                            // guard at the top of that case skips the whole block while its own
                            // flag is set.
                            _nStartFlg = true;
                            _nTakeFlg = false;
                            _nGetFlg = false;
                            _nProFlg = false;

                        }
                        break;
                    case 2:
                        if (!_nTakeFlg)
                        {
                            // Example: going from 1 to 2 loads sbTake, leaves grdTake as the only
                            // visible grid, removes start and begins take.
                            take = (Storyboard)this.FindResource("sbTake");

                            grdStart.Visibility = Visibility.Collapsed;
                            grdTake.Visibility = Visibility.Visible;
                            grdGet.Visibility = Visibility.Collapsed;
                            grdPro.Visibility = Visibility.Collapsed;

                            start.Remove(this);
                            take.Begin(this, true);
                            get.Remove(this);
                            pro.Remove(this);

                            _nStartFlg = false;
                            _nTakeFlg = true;
                            _nGetFlg = false;
                            _nProFlg = false;
                        }
                        break;
                    case 3:
                        if (!_nGetFlg)
                        {
                            get = (Storyboard)this.FindResource("sbGet");

                            grdStart.Visibility = Visibility.Collapsed;
                            grdTake.Visibility = Visibility.Collapsed;
                            grdGet.Visibility = Visibility.Visible;
                            grdPro.Visibility = Visibility.Collapsed;

                            start.Remove(this);
                            take.Remove(this);
                            get.Begin(this, true);
                            pro.Remove(this);

                            _nStartFlg = false;
                            _nTakeFlg = false;
                            _nGetFlg = true;
                            _nProFlg = false;
                        }
                        break;
                    case 4:
                        if (!_nProFlg)
                        {
                            pro = (Storyboard)this.FindResource("sbPro");

                            grdStart.Visibility = Visibility.Collapsed;
                            grdTake.Visibility = Visibility.Collapsed;
                            grdGet.Visibility = Visibility.Collapsed;
                            grdPro.Visibility = Visibility.Visible;

                            pro.Begin(this, true);
                            start.Remove(this);
                            take.Remove(this);
                            get.Remove(this);



                            pro.Begin(this, true);

                            _nStartFlg = false;
                            _nTakeFlg = false;
                            _nGetFlg = false;
                            _nProFlg = true;
                        }
                        break;
                    // Any value outside 0 to 4, such as -1 or 5, gets the same full stop and reset
                    // as 0.
                    default:
                        start.Remove(this);
                        take.Remove(this);
                        get.Remove(this);
                        pro.Remove(this);

                        grdStart.Visibility = Visibility.Collapsed;
                        grdTake.Visibility = Visibility.Collapsed;
                        grdGet.Visibility = Visibility.Collapsed;
                        grdPro.Visibility = Visibility.Collapsed;

                        _nStartFlg = false;
                        _nTakeFlg = false;
                        _nGetFlg = false;
                        _nProFlg = false;
                        break;
                }
            }
        }









        /// <summary>
        /// Each flag is set true only by its own case and cleared by every other branch.
        /// </summary>
        bool _nStartFlg;
        bool _nTakeFlg;
        bool _nGetFlg;
        bool _nProFlg;

        public AnimationBlueLabel()
        {
            InitializeComponent();
        }
    }
}
