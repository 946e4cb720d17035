/*
 * A drag-and-drop practice page: a looping video plays while the user drags from the page onto
 * imgFolder. The m_bDropCursor flag, set by imgFolder's DragEnter and DragLeave handlers, makes
 * OnGiveFeedback show either the drag or the drop cursor, both loaded in Page_Loaded. A drop hides
 * the file image and prompt, disables further drops and shows the OK text and retry button;
 * Button_Click_Retry reverses this.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace MelraRen
{
    /// <summary>
    /// Page7DragFP.xaml の相互作用ロジック
    /// </summary>
    public partial class Page7DragFP : System.Windows.Controls.Page
    {
        /// <summary>
        /// True only while a drag is over imgFolder; OnGiveFeedback reads it to choose the drop
        /// cursor over the drag cursor.
        /// </summary>
        bool m_bDropCursor;
        Cursor m_crFileDrag;
        Cursor m_crFileDrop;

        public Page7DragFP()
        {
            InitializeComponent();

            MediaPlayer.MediaEnded += MediaPlayer_MediaEnded;
            MediaPlayer.Source = new Uri("pack://siteoforigin:,,,/Melrono1FDragForce.wmv", UriKind.RelativeOrAbsolute);
            MediaPlayer.Play();

            m_bDropCursor = false;
        }

        //ページ読み込み
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Both cursors are read from .cur files in the assembly named by GetAssemblyResName,
            // so they stay null until Loaded has run.
            string szUri = MainPage.m_pPage.GetAssemblyResName() + "component/res/filedrag.cur";
            Uri uriDataStream = new Uri(szUri, UriKind.RelativeOrAbsolute);
            m_crFileDrag = new Cursor(Application.GetResourceStream(uriDataStream).Stream);
            szUri = MainPage.m_pPage.GetAssemblyResName() + "component/res/filedrop.cur";
            uriDataStream = new Uri(szUri, UriKind.RelativeOrAbsolute);
            m_crFileDrop = new Cursor(Application.GetResourceStream(uriDataStream).Stream);
        }

        private void Mouse_Mode_Drag(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DataObject data = new DataObject();
                data.SetData("Object", this);
                // DoDragDrop returns only when the drag ends; the data object carries this page
                // under the format name "Object".
                DragDrop.DoDragDrop(this, data, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Raised on the drag source throughout DoDragDrop; marking it handled stops the default
        /// drag cursor from replacing the custom one.
        /// </summary>
        protected override void OnGiveFeedback(GiveFeedbackEventArgs e)
        {
            if (!m_bDropCursor)
            {
                Mouse.SetCursor(m_crFileDrag);
                e.Handled = true;
            }
            else
            {
                Mouse.SetCursor(m_crFileDrop);
                e.Handled = true;
            }
        }

        protected override void OnDrop(DragEventArgs e)
        {
            // The drop bubbles up from the element it lands on, so the page-level override
            // switches to the result state.
            base.OnDrop(e);

            imgFile.Visibility = Visibility.Hidden;
            // Blocks a second drop until Button_Click_Retry turns it back on.
            imgFolder.AllowDrop = false;
            txDrag.Visibility = Visibility.Hidden;
            txOK.Visibility = Visibility.Visible;
            btnRetry.Visibility = Visibility.Visible;
            e.Handled = true;
        }

        private void imgFolder_DragEnter(object sender, System.Windows.DragEventArgs e)
        {
            m_bDropCursor = true;
        }

        private void imgFolder_DragLeave(object sender, System.Windows.DragEventArgs e)
        {
            m_bDropCursor = false;
        }

        private void Button_Click_Retry(object sender, RoutedEventArgs e)
        {
            imgFile.Visibility = Visibility.Visible;
            imgFolder.AllowDrop = true;
            txDrag.Visibility = Visibility.Visible;
            txOK.Visibility = Visibility.Hidden;
            btnRetry.Visibility = Visibility.Hidden;
            // Resets the cursor choice so the next drag starts with the drag cursor even if no
            // DragLeave followed the drop.
            m_bDropCursor = false;
        }

        void MediaPlayer_MediaEnded(object sender, RoutedEventArgs e)
        {
            if (MediaPlayer.HasVideo)
            {
                // Loops from the one-second mark instead of zero, and only when the media has a
                // video track.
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
