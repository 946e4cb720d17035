/*
 * A scrolling practice page: the video file depends on IsOsWin7, with the _Win8 file used on any
 * other system. On Loaded the RTF file next to the executable replaces wbText's content, and
 * wbText is focused and scrolled down. The page-wide preview wheel handler forwards every wheel
 * turn to wbText regardless of pointer position. Load and focus errors are logged to the console
 * and swallowed.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Navigation;

namespace MelraRen
{
    /// <summary>
    /// Page9ScrollFP.xaml の相互作用ロジック
    /// </summary>
    public partial class Page9ScrollFP : System.Windows.Controls.Page
    {
        public Page9ScrollFP()
        {
            InitializeComponent();

            MediaPlayer.MediaEnded += MediaPlayer_MediaEnded;

            if (MainPage.m_pPage.IsOsWin7())
            {
                MediaPlayer.Source = new Uri("pack://siteoforigin:,,,/Melrono2FVScrollNForce.wmv", UriKind.RelativeOrAbsolute);
            }
            else
            {
                MediaPlayer.Source = new Uri("pack://siteoforigin:,,,/Melrono2FVScrollNForce_Win8.wmv", UriKind.RelativeOrAbsolute);
            }
            
            MediaPlayer.Play();
        }

        private void Page9ScrollFP_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Hooked first so forwarding works even when the RTF file cannot be opened.
                this.PreviewMouseWheel += new MouseWheelEventHandler(Page9ScrollFP_PreviewMouseWheel);

                string currDir = AppDomain.CurrentDomain.BaseDirectory;
                // Opened read-only from the application base directory; if the file is absent,
                // File.Open throws and the catch logs it.
                FileStream stream = File.Open(Path.Combine(currDir, @"MelronoForcePadApp.rtf"), FileMode.Open, FileAccess.Read, FileShare.Read);
                FlowDocument document = wbText.Document;

                // Covering ContentStart to ContentEnd makes Load overwrite the whole document
                // instead of inserting into it.
                TextRange textRange = new TextRange(document.ContentStart, document.ContentEnd);
                textRange.Load(stream, DataFormats.Rtf);

                stream.Close();
                wbText_SetFocus();
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0} Exception caught.", ex);
            }
        }

        //マウスホイール
        private void Page9ScrollFP_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {            
            // The original event is consumed and a fresh copy with the same delta is raised
            // directly on wbText, so, for example, a turn with the pointer over the buttons
            // scrolls the text.
            e.Handled = true;
            var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
            eventArg.RoutedEvent = UIElement.MouseWheelEvent;
            wbText.RaiseEvent(eventArg);
        }

        private void wbText_LoadCompleted(object sender, NavigationEventArgs e)
        {
            wbText_SetFocus();
        }

        private void wbText_SetFocus()
        {
            try
            {
                wbText.Focus();
                if (wbText.Document != null)
                {
                    // Moves the view 500 device-independent units down when a document is present.
                    wbText.ScrollToVerticalOffset(500);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0} Exception caught.", ex);
            }           
        }

        void MediaPlayer_MediaEnded(object sender, RoutedEventArgs e)
        {
            if (MediaPlayer.HasVideo)
            {
                // Loops from one second rather than from zero, only when the media has a video
                // track.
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
            // Replays from the very start, unlike the automatic loop.
            MediaPlayer.Position = TimeSpan.Zero;
            MediaPlayer.Play();
        }
    }
}
