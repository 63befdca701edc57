/*
 * Turns mouse drags on a canvas into rotation of a dial and reports changes in quarter-turn steps.
 * MouseDown starts a drag and stores the pointer. Each MouseMove passes the previous and current
 * pointer through GetAngle_FrmPoint to build up a free angle, rotates the dial, snaps that angle
 * to the nearest multiple of 90, and raises DialTick when the snapped value changes. MouseUp or
 * MouseLeave ends the drag and turns the dial back to the snapped value. The displayed rotation is
 * always the stored angle plus 135.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LanvoTor
{
    /// <summary>
    /// AngleDialControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class AngleDialControl : UserControl
    {
        /// <summary>
        /// Snap step in degrees; 90 gives four ticks per turn.
        /// </summary>
        private const double TickInteval = 90;

        //Mouse Point
        private int _nPointX = 0;
        private int _nPointY = 0;
        /// <summary>
        /// Unsnapped angle built up while dragging; it is not wrapped, so it can pass 360 or go
        /// negative.
        /// </summary>
        private double _nAngle = 0;
        /// <summary>
        /// Last snapped angle, stored as the remainder of division by 360.
        /// </summary>
        private int _nValue = 0;
        private bool _blnIsDrg = false;

        public AngleDialControl()
        {
            this.InitializeComponent();

            RotAngle.Angle = _nAngle + 135;
        }

        public int Value
        {
            get { return _nValue; }
            set
            {
                // DivRem keeps the remainder, which has the sign of the dividend: 450 becomes 90,
                // and -90 stays -90.
                Math.DivRem(value, 360, out _nValue);
                _nAngle = _nValue;
                RotAngle.Angle = _nAngle + 135;
            }
        }

        #region Dnat Control..................................................

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void cvsDnat_MouseLeave(object sender, MouseEventArgs e)
        {
            _blnIsDrg = false;
            // Drops the unsnapped drag angle so the dial rests on the last tick.
            _nAngle = _nValue;
            RotAngle.Angle = _nAngle + 135;
        }

        private void cvsDnat_MouseUp(object sender, MouseButtonEventArgs e)
        {
            _blnIsDrg = false;
            _nAngle = _nValue;
            RotAngle.Angle = _nAngle + 135;
            
        }

        private void cvsDnat_MouseDown(object sender, MouseButtonEventArgs e)
        {
            _blnIsDrg = true;
            _nPointX = (int)e.GetPosition(LayoutRoot).X;
            _nPointY = (int)e.GetPosition(LayoutRoot).Y;
        }

        private void cvsDnat_MouseMove(object sender, MouseEventArgs e)
        {
            int nX = 0;
            int nY = 0;

            if (!_blnIsDrg) return;
            try
            {
                Point pnt = e.GetPosition(LayoutRoot);
                nX = (int)pnt.X;
                nY = (int)e.GetPosition(LayoutRoot).Y;
            }
            catch 
            {
                return;
            }
            _nAngle = GetAngle_FrmPoint(nX, nY, _nPointX, _nPointY, _nAngle);

            // The current point becomes the reference for the next move, so each move adds only
            // the change since the last event.
            _nPointX = nX;
            _nPointY = nY;

            RotAngle.Angle = _nAngle + 135;

            // Snaps to the nearest tick, with Math.Round sending halves to even: 130 gives 90, 135
            // gives 180 and 45 gives 0.
            int tickangle = (int)(Math.Round(_nAngle / TickInteval) * TickInteval);

            // Wraps the tick, so 400 (snapped to 360) becomes 0, while -100 snaps to -90 and stays
            // negative.
            Math.DivRem(tickangle, 360, out tickangle);

            // DialTick fires only when the snapped value changes, not on every move.
            if (_nValue != tickangle)
            {
                _nValue = tickangle;
                
                if (dialTick != null)
                {
                    dialTick(sender, e);                    
                }
                
            }
        }



        #endregion

        /// <summary>
        /// Turns the pointer delta into a signed angle change. It picks the signs from the quadrant
        /// of the previous point around the centre of LayoutRoot, so clockwise motion adds and
        /// counter-clockwise motion subtracts, and a point on a centre line counts as left or
        /// upper. Example: a previous point in the upper right that moves 3 right and 2 down adds
        /// (3 + 2) * 2 = 10.
        /// </summary>
        private double GetAngle_FrmPoint(int nX, int nY, int nX_Pre, int nY_Pre, double nAngle)
        {
            // The centre comes from the explicit Width and Height of LayoutRoot.
            int CenX = (int)LayoutRoot.Width / 2;
            int CenY = (int)LayoutRoot.Height / 2;

            int dx = nX - nX_Pre;
            int dy = nY - nY_Pre;

            double Angle = 0;

            if (nX_Pre <= CenX && nY_Pre > CenY)
            {
                Angle = (dx * -1) + (dy * -1);
            }
            else if (nX_Pre <= CenX && nY_Pre <= CenY)
            {
                Angle = (dx) + (dy * -1);
            }
            else if (nX_Pre > CenX && nY_Pre <= CenY)
            {
                Angle = (dx) + (dy);
            }
            else if (nX_Pre > CenX && nY_Pre > CenY)
            {
                Angle = (dx * -1) + (dy);
            }


            return nAngle += Angle * 2;
        }

        #region DialTick Event
        /// <summary>
        /// Backing delegate for DialTick; handlers receive the sender and mouse args of the move
        /// that changed the tick.
        /// </summary>
        private event EventHandler dialTick = null;
        public event EventHandler DialTick
        {
            add { dialTick += value; }
            remove { dialTick -= value; }
        }
        #endregion
    }
}
