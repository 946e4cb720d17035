/*
 * Final zoom page that plays a video looped from the site of origin and lets the mouse wheel zoom
 * the image wbImage. Its Next button ends the app through MainPage.m_pPage.MainPage_Exit instead
 * of advancing a tab. After Loaded, wheel events anywhere on the page are caught in the preview
 * pass and re-raised as Image.MouseWheelEvent on wbImage for IMG_Mouse_Wheel to handle.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using System.Resources;

namespace MelraRen
{
    /// <summary>
    /// Interaction logic for Page11ZoomFP.xaml
    /// </summary>
    public partial class Page11ZoomFP : Page
    {
        /// <summary>
        /// Zoom factor tracked only to cap zooming out. It starts at 1 and is set again to 1 in the
        /// constructor.
        /// </summary>
        double dZoomLevel = 1;
        public Page11ZoomFP()
        {
            InitializeComponent();
            MediaPlayer.MediaEnded += new RoutedEventHandler(MediaPlayer_MediaEnded);
            MediaPlayer.Source = new Uri("pack://siteoforigin:,,,/BravoLin.wmv", UriKind.RelativeOrAbsolute);
            MediaPlayer.Play();
            dZoomLevel = 1;
            wbImage.Focus();
        }

        private void Page11ZoomFP_Loaded(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            this.PreviewMouseWheel += new MouseWheelEventHandler(Page11ZoomFP_PreviewMouseWheel);
        }

        private void Page11ZoomFP_PreviewMouseWheel(System.Object sender, MouseWheelEventArgs e)
        {
            // Handled stops the original wheel event, and a new event with the same device,
            // timestamp and delta goes to wbImage instead.
            e.Handled = true;
            MouseWheelEventArgs wheelArgs = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
            wheelArgs.RoutedEvent = Image.MouseWheelEvent;
            wbImage.RaiseEvent(wheelArgs);
        }

        private void IMG_Mouse_Wheel(System.Object sender, MouseWheelEventArgs e)
        {
            Point pCenter = e.MouseDevice.GetPosition(wbImage);  
            Vector vImageOffset = VisualTreeHelper.GetOffset(wbImage);  
            // The image centre (its offset within its parent plus half its actual size) overwrites
            // the mouse position, so the zoom never follows the pointer.
            pCenter.X = vImageOffset.X + wbImage.ActualWidth/2;  
            pCenter.Y = vImageOffset.Y + wbImage.ActualHeight/2;  
            Matrix m = wbImage.RenderTransform.Value;  
            
            if(e.Delta > 0)  
            {  
                dZoomLevel *= 1.1;
                m.ScaleAtPrepend(1.1, 1.1, pCenter.X, pCenter.Y);  
            }  
            else  
            {  
                // Each step out divides the factor by 1.1. Once it drops under 0.5, after 8 steps
                // from 1 (about 0.467), further steps out are ignored.
                if (dZoomLevel < 0.5) return;
                dZoomLevel /= 1.1;
                m.ScaleAtPrepend(1.0 / 1.1, 1.0 / 1.1, pCenter.X, pCenter.Y);  
            } 

            wbImage.RenderTransform = new MatrixTransform(m); 
        }

        private void MediaPlayer_MediaEnded(System.Object sender, RoutedEventArgs e)
        {
            if (MediaPlayer.HasVideo)
            {
                // Loops the video by jumping back to 1 second, and only when the media has video.
                MediaPlayer.Position = new TimeSpan(0, 0, 1);
                MediaPlayer.Play();
            }
        }

        private void Button_Click_Menu(System.Object sender, RoutedEventArgs e)
        {
            MainPage.m_pPage.GoToPageID(MainPage.WPFPageID.ewpMenu);
        }

        private void Button_Click_Next(System.Object sender, RoutedEventArgs e)
        {
            // Sends ehcmExitApplication to the host instead of moving to another tab.
            MainPage.m_pPage.MainPage_Exit();
        }

        private void Button_Click_Back(System.Object sender, RoutedEventArgs e)
        {
            MainPage.m_pPage.GoToLastPage();
        }

        private void Button_Click_Video(System.Object sender, RoutedEventArgs e)
        {
            MediaPlayer.Position = TimeSpan.Zero;
            MediaPlayer.Play();
        }
    }
}
