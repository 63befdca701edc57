/*
 * A WPF control that plays one movie through a MediaTimeline clock attached to a MediaElement,
 * with a toggle button for play and pause and a slider for seeking. InitMovie resets the control
 * and builds a paused clock. MediaOpened sets the slider range, in milliseconds, from the clock's
 * natural duration. While playing, time changes move the slider with its seek handler detached, so
 * only user moves seek.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace LanvoTor
{
	public partial class MoviePanel260x260 : UserControl
	{
		/// <summary>
		/// Null until InitMovie gets a non-empty path, so every handler checks it first.
		/// </summary>
		MediaClock _mediaclock=null;

		public MoviePanel260x260()
		{
			this.InitializeComponent();
		}

		public void InitMovie(string strFile)
		{
			this.btnPlayStop.IsChecked=false;
			this.sldSeek.Value=0;
			this.meMovie.Source=null;
			this._mediaclock=null;
			this.meMovie.Visibility=Visibility.Collapsed;
			if(strFile!=null && strFile!="")
			{
				this.meMovie.Visibility=Visibility.Visible;
				MediaTimeline timeline=new MediaTimeline(new System.Uri(strFile,System.UriKind.Absolute));
				timeline.CurrentTimeInvalidated += new EventHandler(MediaTimeChanged);
				this._mediaclock=timeline.CreateClock();
				this._mediaclock.CurrentStateInvalidated += new EventHandler(_mediaclock_CurrentStateInvalidated);
				// Starting paused means the first check of the button resumes rather than playing
				// at once.
				this._mediaclock.Controller.Pause();
				this.meMovie.Clock=this._mediaclock;

				this.Cursor=Cursors.Wait;

				this.btnPlayStop.IsEnabled=true;
				this.sldSeek.IsEnabled=true;
			}
		}

		private void meMovie_MediaEnded(object sender, System.Windows.RoutedEventArgs e)
		{
		}

		private void meMovie_MediaOpened(object sender, System.Windows.RoutedEventArgs e)
		{
			if(this._mediaclock==null
				|| this._mediaclock.NaturalDuration.HasTimeSpan==false)
			{
				this.sldSeek.IsEnabled=false;
				return;
			}

			this.sldSeek.IsEnabled=true;
			this.sldSeek.Maximum=this._mediaclock.NaturalDuration.TimeSpan.TotalMilliseconds;

			this.Cursor=Cursors.Arrow;
		}

		private void btnPlayStop_Checked(object sender, System.Windows.RoutedEventArgs e)
		{
			if(this._mediaclock==null)
				return;

			if(this._mediaclock.IsPaused==true)
			{
				// Filling means the clock ran to its end, so stop then begin restarts from zero.
				if(this._mediaclock.CurrentState==ClockState.Filling)
				{
					_mediaclock.Controller.Stop();
					_mediaclock.Controller.Begin();
				}
				else
				{
					// Near the end, rewinding the slider also seeks to the start through its
					// handler: Maximum 10000, Value 9500 is over 9300, so Value becomes 0.
					if(this.sldSeek.Value>(this.sldSeek.Maximum-700))
						this.sldSeek.Value=0;
				}
				this._mediaclock.Controller.Resume();
			}
			else
			{
				this._mediaclock.Controller.Begin();						
			}
		}

		private void btnPlayStop_Unchecked(object sender, System.Windows.RoutedEventArgs e)
		{
			if(this._mediaclock==null)
				return;

			this._mediaclock.Controller.Pause();
		}

		private void sldMovieProgress_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
		{
 			if(this._mediaclock==null
 				|| this._mediaclock.NaturalDuration.HasTimeSpan==false)
 				return;

			// Seeks are clamped to 600 ms before the end: Maximum 10000 and Value 9800 seek to
			// 9400; Maximum 400 gives Max(0,-200), so 0.
			this._mediaclock.Controller.Seek(TimeSpan.FromMilliseconds(Math.Min(sldSeek.Value,Math.Max(0,sldSeek.Maximum-600))),TimeSeekOrigin.BeginTime);
		}

		void _mediaclock_CurrentStateInvalidated(object sender,EventArgs e)
		{
			try
			{
				if(this._mediaclock==null)
					return;

				if(this._mediaclock.CurrentState==ClockState.Filling
					&& this._mediaclock.IsPaused==false)
				{
					// Detached so the reset below cannot re-enter this handler.
					this._mediaclock.CurrentStateInvalidated-=new EventHandler(_mediaclock_CurrentStateInvalidated);
					// Unchecking pauses the clock through the Unchecked handler, and zeroing the
					// slider seeks to the start.
					this.btnPlayStop.IsChecked=false;
					this.sldSeek.Value=0;
					this._mediaclock.CurrentStateInvalidated+=new EventHandler(_mediaclock_CurrentStateInvalidated);
				}
			}
			catch(Exception err)
			{
				AdrException.Process(err);
			}
		}

		private void sldMovieProgress_PreviewMouseDown(object sender, MouseButtonEventArgs e)
		{

		}


		private void sldSeek_PreviewMouseUp(object sender, MouseButtonEventArgs e)
		{
		}

		#region Events

		private void MovieEndProc()
		{
		}

		private void MediaTimeChanged(object source, EventArgs e)
		{
			if(this._mediaclock!=null
				&& this._mediaclock.CurrentTime!=null
				&& this._mediaclock.IsPaused==false)
			{
				// Detached so moving the slider here does not seek the clock back.
				sldSeek.ValueChanged-=new RoutedPropertyChangedEventHandler<double>(sldMovieProgress_ValueChanged);
				sldSeek.Value=this._mediaclock.CurrentTime.Value.TotalMilliseconds;
				sldSeek.ValueChanged+=new RoutedPropertyChangedEventHandler<double>(sldMovieProgress_ValueChanged);
			}
		}

		#endregion
	}
}
