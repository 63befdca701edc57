/*
 * Moves a zoom factor up and down a fixed list of ratios, starting at 1.0 (index 3). It disables
 * the pressed button when that end of the list is reached.
 */
using System;
using System.Linq;
using System.Windows.Controls;

namespace LanvoTor
{
    public class AdrZoom
    {
        /// <summary>
        /// The list must be in ascending order, because ZoomIn moves to higher indexes and ZoomOut
        /// to lower ones.
        /// </summary>
        public static double[] nZoomRatio = {0.25, 0.50, 2.00 / 3.00, 1.00, 1.50, 2.00, 3.00, 4.00, 5.00};
        public const int ciInitRatio = 3;

        private int _nIndex = ciInitRatio;

        // 倍率リスト内のMax番号
        private int _nMax = nZoomRatio.Count() - 1;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AdrZoom()
        {
            _nIndex = ciInitRatio;
        }

        /// <summary>
        /// 拡大率
        /// </summary>
        public double Value
        {
            get { return nZoomRatio[_nIndex]; }
        }

        /// <summary>
        /// 「拡大」を押した時
        /// </summary>
        public double ZoomIn(Button btnZoomIn)
        {
            // The index stops at the last entry. From 4.0, one press gives 5.0 and disables the
            // zoom-in button, and further presses stay at 5.0.
            _nIndex = Math.Min(_nMax, _nIndex + 1);
            if (btnZoomIn != null)
                btnZoomIn.IsEnabled = (_nIndex < _nMax);
            return nZoomRatio[_nIndex];
        }

        /// <summary>
        /// 「縮小」を押した時
        /// </summary>
        public double ZoomOut(Button btnZoomOut)
        {
            // Works like ZoomIn in reverse: from 0.5, one press gives 0.25 and disables the
            // zoom-out button.
            _nIndex = Math.Max(0, _nIndex - 1);
            if (btnZoomOut != null)
                btnZoomOut.IsEnabled = (_nIndex > 0);
            return nZoomRatio[_nIndex];
        }
    }
}
