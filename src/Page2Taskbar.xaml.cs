/*
 * Shows the taskbar step of the walkthrough. Pressing on the taskbar image reveals a menu image,
 * and releasing hides it again. Hovering swaps the taskbar picture between a plain version and a
 * tray version. The Next and Back buttons pass navigation to the shared MainPage instance.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Media.Effects;

namespace MelraRen
{
	public partial class Page2Taskbar : Page
	{
		public Page2Taskbar()
		{			
			InitializeComponent();

			// The menu image starts hidden. Mouse down on the taskbar shows it, and mouse up on the
			// taskbar hides it again.
			imgMenu.Visibility = Visibility.Hidden;
			// The handler is named for the menu but is attached to the taskbar image, so the menu
			// shows only while a button is held down on the taskbar.
			imgTaskbar.MouseDown += imgMenu_MouseDown;
			imgTaskbar.MouseUp += imgTaskbar_MouseUp;
		}

		void imgMenu_MouseDown(object sender, MouseButtonEventArgs e)
		{
			imgMenu.Visibility = Visibility.Visible;
		}

		void imgTaskbar_MouseUp(object sender, MouseButtonEventArgs e)
		{
			imgMenu.Visibility = Visibility.Hidden;
		}

		void Image_MouseEnter(object sender, MouseEventArgs e)
		{
			string strLoc = MainPage.m_pPage.GetAssemblyResName() + "component/res/1_4_task_bar_tray.png";
			imgTaskbar.Source = new BitmapImage(new Uri(strLoc, UriKind.RelativeOrAbsolute));
		}

		void Image_MouseLeave(object sender, MouseEventArgs e)
		{
			string strLoc = MainPage.m_pPage.GetAssemblyResName() + "component/res/1_4_task_bar.png";
			imgTaskbar.Source = new BitmapImage(new Uri(strLoc, UriKind.RelativeOrAbsolute));
		}


		private void Button_Click_Next(object sender, RoutedEventArgs e)
		{
			MainPage.m_pPage.GoToNextPage();
		}

		private void Button_Click_Back(object sender, RoutedEventArgs e)
		{
			MainPage.m_pPage.GoToLastPage();
		}
	}
}
