/*
 * Zoom demonstration page that loops a video from the application's site of origin and zooms the
 * image wbImage with the mouse wheel. Its buttons navigate through MainPage.m_pPage. Once Loaded
 * has run, each wheel turn over the page is caught in the preview pass and re-raised on wbImage,
 * where IMG_Mouse_Wheel scales the image's render transform around its centre.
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
    /// Interaction logic for Page10ZoomDef.xaml
    /// </summary>
    public partial class Page10ZoomDef : Page
    {
        /// <summary>
        /// Running zoom factor, starting at 1. It is used only to limit zooming out and is never
        /// applied to the image directly.
        /// </summary>
        double dZoomLevel = 1;
        public Page10ZoomDef()
        {
            InitializeComponent();
            MediaPlayer.MediaEnded += new RoutedEventHandler(MediaPlayer_MediaEnded);
            MediaPlayer.Source = new Uri("pack://siteoforigin:,,,/TalraVio.wmv", UriKind.RelativeOrAbsolute);
            MediaPlayer.Play(); 
            dZoomLevel = 1;
            wbImage.Focus();
        }

        private void Page10ZoomDef_Loaded(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            this.PreviewMouseWheel += new MouseWheelEventHandler(Page10ZoomDef_PreviewMouseWheel);
        }

        private void Page10ZoomDef_PreviewMouseWheel(System.Object sender, MouseWheelEventArgs e)
        {
            // Marking the preview event handled stops the original wheel event, so only the copy
            // raised on wbImage is acted on.
            e.Handled = true;
		    MouseWheelEventArgs wheelArgs = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
		    wheelArgs.RoutedEvent = Image.MouseWheelEvent;
		    wbImage.RaiseEvent(wheelArgs);
        }

        private void IMG_Mouse_Wheel(System.Object sender, MouseWheelEventArgs e)
        {
            Point pCenter = e.MouseDevice.GetPosition(wbImage);  
            Vector vImageOffset = VisualTreeHelper.GetOffset(wbImage);  
            // The mouse position read above is overwritten, so zoom is always centred on the
            // image: its offset plus half its rendered size.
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
                // Zooming out stops once the factor is below 0.5. From 1, eight steps out reach
                // about 0.467 and the ninth is ignored, while zooming in has no limit.
                if (dZoomLevel < 0.5) return;
                dZoomLevel /= 1.1;
                m.ScaleAtPrepend(1.0/1.1, 1.0/1.1, pCenter.X, pCenter.Y);  
            }  

            wbImage.RenderTransform = new MatrixTransform(m); 
        }

        private void MediaPlayer_MediaEnded(System.Object sender, RoutedEventArgs e)
        {
            if (MediaPlayer.HasVideo)
            {
                // When the video ends it restarts from 1 second rather than from the start, and
                // only if the media has video.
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
            MainPage.m_pPage.GoToNextPage();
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
