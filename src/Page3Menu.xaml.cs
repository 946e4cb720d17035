/*
 * Serves as the walkthrough's topic menu. Next and Back step through the pages in order using the
 * shared MainPage instance. The Drag, Scroll and Zoom buttons jump straight to a page chosen by
 * its WPFPageID value.
 */
using System.Windows.Controls;
using System.Windows;


namespace MelraRen
{
	/// <summary>
	/// Interaction logic for Page3Menu.xaml
	/// </summary>
	public partial class Page3Menu : Page
	{
		public Page3Menu()
		{
			InitializeComponent();
		}

		private void Button_Click_Next(object sender, RoutedEventArgs e)
		{
			MainPage.m_pPage.GoToNextPage();
		}

		private void Button_Click_Back(object sender, RoutedEventArgs e)
		{
			MainPage.m_pPage.GoToLastPage();
		}

		private void Button_Click_Drag(object sender, RoutedEventArgs e)
		{
			MainPage.m_pPage.GoToPageID(MainPage.WPFPageID.ewpDrag);
		}

		private void Button_Click_Scroll(object sender, RoutedEventArgs e)
		{
			MainPage.m_pPage.GoToPageID(MainPage.WPFPageID.ewpScroll);
		}

		private void Button_Click_Zoom(object sender, RoutedEventArgs e)
		{
			MainPage.m_pPage.GoToPageID(MainPage.WPFPageID.ewpZoom);
		}
	}
}
