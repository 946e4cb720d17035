/*
 * Plays a looping demonstration video for a right-click step and opens the rcButton context menu
 * when the right mouse button is released on the page. Its buttons go through the shared MainPage
 * instance to move in sequence or back to the menu page, or they restart the video.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace MelraRen
{
	public partial class Page4RClickDef : Page
	{
		public Page4RClickDef()
		{
			InitializeComponent();
			MediaPlayer.MediaEnded += MediaPlayer_MediaEnded;

			string strLoc = "pack://siteoforigin:,,,/Melrono1FCornerClickForce.wmv";
			// The siteoforigin pack URI loads the video from the application's launch location,
			// not from embedded resources.
			MediaPlayer.Source = new Uri(strLoc, UriKind.RelativeOrAbsolute);
			MediaPlayer.Play();

			MouseRightButtonDown += Page_MouseRightButtonDown;
			MouseRightButtonUp += Page_MouseRightButtonUp;
		}

		private void Page4RClickDef_Loaded(object sender, RoutedEventArgs e)
		{
		}

		void Page_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
		{
			ContextMenu rcMenu = FindResource("rcButton") as ContextMenu;
			rcMenu.PlacementTarget = sender as Button;
			rcMenu.IsOpen = true;
		}

		void Page_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
		{
		}

		void MediaPlayer_MediaEnded(object sender, RoutedEventArgs e)
		{
			if (MediaPlayer.HasVideo)
			{
				// When the clip ends it replays from one second in, not from zero. The Video
				// button, by contrast, restarts from the very beginning.
				MediaPlayer.Position = new TimeSpan(0, 0, 1);
				MediaPlayer.Play();
			}
		}


		private void Button_Click_Menu(object sender, RoutedEventArgs e)
		{
			MainPage.m_pPage.GoToPageID(MainPage.WPFPageID.ewpMenu);
		}
		private void Button_Click_Next(object sender, RoutedEventArgs e)
		{
			MainPage.m_pPage.GoToNextPage();
		}

		private void Button_Click_Back(object sender, RoutedEventArgs e)
		{
			MainPage.m_pPage.GoToLastPage();
		}

		private void Button_Click_Video(object sender, RoutedEventArgs e)
		{
			MediaPlayer.Position = TimeSpan.Zero;
			MediaPlayer.Play();
		}
	}
}
