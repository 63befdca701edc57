/*
 * A numeric keypad control has ten digit keys and two optional bottom keys whose captions come
 * from the BottomCenter and BottomRight properties. Every key routes to key_Click, which raises a
 * single UserClick event carrying the routed args and the key's text wrapped in ClickArgs. Digit
 * keys report their digit as a string, and the two bottom keys report whatever caption they
 * currently show.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace LanvoTor
{
    public partial class TenKeyControl : UserControl
    {
        /// <summary>
        /// ctor.
        /// </summary>
        public TenKeyControl()
        {
            InitializeComponent();
        }//TenKeyControl()


        /// <summary>
        /// 下段（中央）のキー。デフォルトではdisable。
        /// </summary>
        public string BottomCenter
        {
            get
            {
                // Returns null if the key's Content is not a string.
                return key_bottom_center.Content as string;
            }
            set
            {
                // Null hides the key with Visibility.Hidden, so it keeps its layout space and the
                // grid does not shift. Any non-null text, even an empty string, makes it visible.
                if (value == null)
                {
                    key_bottom_center.Visibility = Visibility.Hidden;
                }
                else
                {
                    key_bottom_center.Visibility = Visibility.Visible;
                }
                // Content is assigned after the visibility change in both branches, so setting
                // null also clears the caption.
                key_bottom_center.Content = value;
            }
        }//BottomCenter

        /// <summary>
        /// 下段（右）のキー。デフォルトではdisable。
        /// </summary>
        public string BottomRight
        {
            get
            {
                return key_bottom_right.Content as string;
            }
            set
            {
                // Same rule as BottomCenter: null hides the key but keeps its space, and any
                // string shows it.
                if (value == null)
                {
                    key_bottom_right.Visibility = Visibility.Hidden;
                }
                else
                {
                    key_bottom_right.Visibility = Visibility.Visible;
                }
                key_bottom_right.Content = value;
            }
        }//BottomRight

        /// <summary>
        /// いずれかのボタンがクリックされたときのイベントハンドラです。
        /// </summary>
        public event EventHandler UserClick;

        /// <summary>
        /// 各ボタンのイベントハンドラです。
        /// </summary>
        private void key_Click(object sender, RoutedEventArgs e)
        {
            // With no subscribers, clicks are ignored.
            if (UserClick != null)
            {
                // The sender is matched by reference against each named key. A sender that matches
                // none raises nothing.
                if (sender == key_0)
                {
                    UserClick(sender, new ClickArgs(e, "0"));
                }
                else if (sender == key_1)
                {
                    UserClick(sender, new ClickArgs(e, "1"));
                }
                else if (sender == key_2)
                {
                    UserClick(sender, new ClickArgs(e, "2"));
                }
                else if (sender == key_3)
                {
                    UserClick(sender, new ClickArgs(e, "3"));
                }
                else if (sender == key_4)
                {
                    UserClick(sender, new ClickArgs(e, "4"));
                }
                else if (sender == key_5)
                {
                    UserClick(sender, new ClickArgs(e, "5"));
                }
                else if (sender == key_6)
                {
                    UserClick(sender, new ClickArgs(e, "6"));
                }
                else if (sender == key_7)
                {
                    UserClick(sender, new ClickArgs(e, "7"));
                }
                else if (sender == key_8)
                {
                    UserClick(sender, new ClickArgs(e, "8"));
                }
                else if (sender == key_9)
                {
                    UserClick(sender, new ClickArgs(e, "9"));
                }
                else if (sender == key_bottom_center)
                {
                    // Passes the caption as it is now, so a caption changed at run time is what
                    // subscribers receive.
                    UserClick(sender, new ClickArgs(e, key_bottom_center.Content as string));
                }
                else if (sender == key_bottom_right)
                {
                    UserClick(sender, new ClickArgs(e, key_bottom_right.Content as string));
                }
            }
        }//key_Click()
    }
}
