/*
 * Code-behind for the first page: its Next button moves the shared MainPage tab control forward
 * one tab, and its Back button does nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;


namespace MelraRen
{
    /// <summary>
    /// Interaction logic for HomePage.xaml
    /// </summary>
    public partial class HomePage : Page
    {
        public HomePage()
        {
            InitializeComponent();
        }

        private void Button_Click_Next(System.Object sender, RoutedEventArgs e)
        {
            MainPage.m_pPage.GoToNextPage();
        }

        private void Button_Click_Back(System.Object sender, RoutedEventArgs e)
        {
        }
    }
}
