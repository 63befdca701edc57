/*
 * A content control with two dependency properties, a brush and a visibility, so markup and
 * bindings can set and style a mark on the wrapped content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace LanvoTor
{
    /// <summary>
    /// MarkableContentControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MarkableContentControl : ContentControl
    {
        /// <summary>
        /// The mark visibility defaults to Collapsed, so the mark stays hidden until this is set.
        /// </summary>
        public static readonly DependencyProperty MarkVisibilityProperty =
            DependencyProperty.Register("MarkVisibility", typeof(Visibility), typeof(MarkableContentControl), new PropertyMetadata(Visibility.Collapsed));

        public Visibility MarkVisibility
        {
            get { return (Visibility)GetValue(MarkVisibilityProperty); }
            set { SetValue(MarkVisibilityProperty, value); }
        }

        /// <summary>
        /// The brush is registered without metadata, so its default is null until it is assigned.
        /// </summary>
        public static readonly DependencyProperty MarkProperty =
            DependencyProperty.Register("Mark", typeof(Brush), typeof(MarkableContentControl));

        public Brush Mark
        {
            get { return (Brush)GetValue(MarkProperty); }
            set { SetValue(MarkProperty, value); }
        }

        public MarkableContentControl()
        {
            InitializeComponent();
        }
    }
}
