// Stand-in for the host program that loads MainPage, and for its force-sensing touchpad.
// It shows MainPage in a window, answers the page's callbacks (title, click threshold, exit)
// and, while the left mouse button is held down in the window, reports half of the pad's
// maximum pressure; 0 once the button is released. It is not the real host.
using System;
using System.Windows;
using MelraRen;

namespace MelraRenHost
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application app = new Application();
            MainPage page = new MainPage();
            Window window = new Window { Width = 800, Height = 600 };

            // MainPage_Loaded raises the event without a null check, so subscribe before the
            // window opens.
            page.HostCallbackEvent += (msgid, iValue) =>
            {
                switch (msgid)
                {
                    case MainPage.HostCallbackMsgID.ehcmSetTitle:
                        window.Title = MainPage.m_strTitle;
                        break;
                    case MainPage.HostCallbackMsgID.ehcmSetForceClickThreshold:
                        Console.WriteLine("Force click threshold: {0}", iValue);
                        break;
                    case MainPage.HostCallbackMsgID.ehcmExitApplication:
                        window.Close();
                        break;
                }
            };

            window.PreviewMouseLeftButtonDown += (sender, e) => page.SetForceValue(page.GetForceClickMaxValue() / 2);
            window.PreviewMouseLeftButtonUp += (sender, e) => page.SetForceValue(0);

            window.Content = page;
            app.Run(window);
        }
    }
}
