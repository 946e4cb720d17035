/*
 * Runs a drag-and-drop exercise beside a looping demonstration video. Dragging with the left
 * button held starts a move operation. Custom cursors show whether the pointer is over the folder
 * image. A drop hides the file image and reveals a confirmation with a Retry button. m_bDropCursor
 * is the shared state: the folder's DragEnter and DragLeave handlers set it, and OnGiveFeedback
 * reads it to pick a cursor. Both cursors are created in Page_Loaded, so they exist only once the
 * page has loaded.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MelraRen
{
  public partial class Page6DragDef : Page
  {
    /// <summary>
    /// True while a drag is over the folder image; it selects the drop cursor instead of the drag
    /// cursor.
    /// </summary>
    bool m_bDropCursor;
    System.Windows.Input.Cursor m_crFileDrag;
		System.Windows.Input.Cursor m_crFileDrop;

    public Page6DragDef()
    {
      InitializeComponent();
			MediaPlayer.MediaEnded += MediaPlayer_MediaEnded;

			string strLoc = "pack://siteoforigin:,,,/Melrono1FThumbDrag.wmv";
			MediaPlayer.Source = new Uri(strLoc, UriKind.RelativeOrAbsolute);
			MediaPlayer.Play();

			m_bDropCursor = false;
    }

		void Page_Loaded(object sender, RoutedEventArgs e)
		{
			string strLoc = MainPage.m_pPage.GetAssemblyResName() + "component/res/filedrag.cur";
			Uri uriCursorSource = new Uri(strLoc, UriKind.RelativeOrAbsolute);
			// Each cursor is read from a resource stream whose path starts with the assembly
			// prefix that MainPage supplies.
			m_crFileDrag = new System.Windows.Input.Cursor(Application.GetResourceStream(uriCursorSource).Stream);

			strLoc = MainPage.m_pPage.GetAssemblyResName() + "component/res/filedrop.cur";
			Uri uriCursorSource2 = new Uri(strLoc, UriKind.RelativeOrAbsolute);
			m_crFileDrop = new System.Windows.Input.Cursor(Application.GetResourceStream(uriCursorSource2).Stream);
		}

    void Mouse_Mode_Drag(object sender, MouseEventArgs e)
    {
      if (e.LeftButton == MouseButtonState.Pressed)
      {
        DataObject data = new DataObject();
        data.SetData("Object", this);
        // DoDragDrop does not return until the drag ends, so GiveFeedback, DragEnter, DragLeave
        // and Drop all fire while this call is still running.
        DragDrop.DoDragDrop(this, data, DragDropEffects.Move);
      }
    }
		protected override void OnGiveFeedback(GiveFeedbackEventArgs e)
		{
			if (m_bDropCursor == false)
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
			base.OnDrop(e);
			imgFile.Visibility = Visibility.Hidden;
			// Turning off AllowDrop on the folder blocks further drops until Retry turns it back
			// on.
			imgFolder.AllowDrop = false;
			txDrag.Visibility = Visibility.Hidden;
			txOK.Visibility = Visibility.Visible;
			btnRetry.Visibility = Visibility.Visible;
			e.Handled = true;
		}

		private void imgFolder_DragEnter(object sender, DragEventArgs e)
		{
			m_bDropCursor = true;
		}
		private void imgFolder_DragLeave(object sender, DragEventArgs e)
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
			// The flag is cleared here as well, because after a drop it can still be true and
			// would give the next drag the drop cursor from the start.
			m_bDropCursor = false;
		}

		void MediaPlayer_MediaEnded(object sender, RoutedEventArgs e)
		{
			if (MediaPlayer.HasVideo)
			{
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
