/*
 * Thin wrapper over named XAML elements: each property reads or writes a property of one element
 * directly, covering the background brush, a rotation angle, a geometry rectangle, the inner Image
 * and a frame's visibility, with no state kept in the class itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
namespace LanvoTor
{
    /// <summary>
    /// 画像ビュワーユーザーコントロール
    /// </summary>
    public partial class ImageViewerControl : UserControl
    {
        public ImageViewerControl()
        {
            this.InitializeComponent();
        }

        #region プロパティ

        /// <summary>
        /// 背景ブラシ
        /// </summary>
        public Brush BGBrush
        {
            get { return this.grdImage.Background; }
            set { this.grdImage.Background = value; }
        }

        /// <summary>
        /// 回転角度を設定/取得
        /// </summary>
        public double RotationAngle
        {
            get { return this.rotate.Angle; }
            // RotateTransform angles are in degrees, so 90 turns the content a quarter turn
            // clockwise.
            set { this.rotate.Angle = value; }
        }

        public Rect GeometryRect
        {
            get { return this.geometryImage.Rect; }
            set { this.geometryImage.Rect = value; }
        }

        /// <summary>
        /// コア Image コントロール
        /// </summary>
        public Image CoreImage
        {
            get { return this.imgDispImage; }
            // Assigning here only swaps the field reference; the Image already in the visual tree
            // stays where it is and keeps being shown.
            set { this.imgDispImage = value; }
        }

        /// <summary>
        /// 縁を設定/取得
        /// </summary>
        public Visibility WakuVisibility
        {
            get { return this.waku.Visibility; }
            set { this.waku.Visibility = value; }
        }
        #endregion
    }
}
