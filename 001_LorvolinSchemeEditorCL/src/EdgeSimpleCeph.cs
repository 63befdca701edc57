/*
 * Keeps this WPF window as a single shared instance: CreateWindow returns the stored window or
 * builds one, and the closing handler clears it so the next call creates a fresh window.
 */
using System.ComponentModel;
using System.Windows;

namespace LanvoTor
{
	public partial class EdgeSimpleCeph : Window
	{
		private static EdgeSimpleCeph WindowInstance;
		private EdgeSimpleCeph()
		{
			this.InitializeComponent();
		}
		public static EdgeSimpleCeph CreateWindow()
		{
			if (EdgeSimpleCeph.WindowInstance == null)
			{
				EdgeSimpleCeph.WindowInstance = new EdgeSimpleCeph();
				return EdgeSimpleCeph.WindowInstance;
			}
			return EdgeSimpleCeph.WindowInstance;
		}
		private void Window_Closing(object sender, CancelEventArgs e)
		{
			// Without this reset, CreateWindow would keep handing out a closed window, which WPF
			// cannot show again.
			EdgeSimpleCeph.WindowInstance = null;
		}
		public void WindowLoaded(object sender, RoutedEventArgs e)
		{
			this.btnCloseSimple.Focus();
		}
		public void pthMainPanelHeader_MouseLeftButtonDown(object sender, RoutedEventArgs e)
		{
			base.DragMove();
		}
		public void CloseWindow(object sender, RoutedEventArgs e)
		{
			base.Close();
		}
		public void ChangeType(object sender, RoutedEventArgs e)
		{
		}
	}
}
