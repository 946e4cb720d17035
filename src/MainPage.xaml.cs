/*
 * Hosts the app's pages in the tcTabs tab control and links them to an outside host. The
 * constructor makes sure an Application exists, loads the string table, builds the UI and stores
 * itself in the static m_pPage. The other pages call GoToNextPage, GoToLastPage, GoToPageID and
 * MainPage_Exit through that field. Messages to the host go out through HostCallbackEvent as a
 * message ID plus an int, and the force-click values are plain fields that callers set and read.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.InteropServices.ComTypes;

namespace MelraRen
{
    /// <summary>
    /// Interaction logic for MainPage.xaml
    /// </summary>
    public partial class MainPage : Page
    {
        /// <summary>
        /// Named jump targets for GoToPageID; ewpMaxId is only a count and maps to tab 0.
        /// </summary>
        public enum WPFPageID{
            ewpIntro = 0,
            ewpMenu,
            ewpRightClick,
            ewpDrag,
            ewpScroll,
            ewpZoom,
            ewpMaxId
        }

        /// <summary>
        /// Message IDs sent to the host through HostCallbackEvent; ehcmMaxId is not sent by this
        /// class.
        /// </summary>
        public enum HostCallbackMsgID
        {
	        ehcmSetTitle = 0,
            ehcmSetForceClickThreshold,
            ehcmExitApplication,
            ehcmMaxId
        }

        /// <summary>
        /// Starting upper bound of the force-click range, used as the initial
        /// m_iForceClickMaxValue.
        /// </summary>
        internal const int iMaxForce = 1024;

        int m_iCurForceValue = 0;
        int m_iForceClickThreshold = 0;
        int m_iForceClickMinValue = 0;
        int m_iForceClickMaxValue = iMaxForce;

        /// <summary>
        /// Holds the most recently constructed MainPage and is set at the end of the constructor.
        /// The other pages' buttons dereference it, so they work only after a MainPage has been
        /// built.
        /// </summary>
        static public MainPage m_pPage = null;

        /// <summary>
        /// Filled with the localized IDS_App_Name when the page loads. The ehcmSetTitle message
        /// carries 0, so the host has to read the title from this field.
        /// </summary>
        public static string m_strTitle;

        public delegate void HostCallbackDelegate(HostCallbackMsgID msgid, int iValue);

        /// <summary>
        /// Raised without a null check, so a handler must be attached before Loaded fires and
        /// before SetForceClickThreshold or MainPage_Exit is called.
        /// </summary>
        public event HostCallbackDelegate HostCallbackEvent;

        public MainPage()
        {
            // LocalizationUtil writes into Application.Current, so an Application instance is
            // created here if none exists yet.
            if (Application.Current == null)
            {
                new Application();
            }

            String sAssemblyResName = GetAssemblyResName();
            // With the default process name this gives
            // "/MelraRen;component/res/lang/StringResources.", and the culture name plus ".xaml"
            // are appended to it.
            String strStringResNamePath = sAssemblyResName + "component/res/lang/StringResources.";
            LocalizationUtil.InitStringResourcesForUICulture(Thread.CurrentThread.CurrentUICulture.LCID, strStringResNamePath, CultureInfo.InvariantCulture.Name);

            // Strings are merged before InitializeComponent, so they are already in the
            // application resources when the markup loads.
            InitializeComponent();

            Loaded += new RoutedEventHandler(MainPage_Loaded);

            m_pPage = this;
            m_iCurForceValue = 0;               
        } //end constructor

        private void MainPage_Loaded(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            m_strTitle = LocalizationUtil.GetLocalizedString("IDS_App_Name");
            HostCallbackEvent(HostCallbackMsgID.ehcmSetTitle, 0);
        }

        public void SetForceClickThreshold(int iValue)
        {
            m_iForceClickThreshold = iValue;
            HostCallbackEvent(HostCallbackMsgID.ehcmSetForceClickThreshold, iValue);
        }

        public void MainPage_Exit()
        {
            HostCallbackEvent(HostCallbackMsgID.ehcmExitApplication, 0);
        }

        public int GetForceClickThreshold()
        {
            return m_iForceClickThreshold;
        }

        public void SetForceClickMinValue(int iValue)
        {
            m_iForceClickMinValue = iValue;
        }

        public int GetForceClickMinValue()
        {
            return m_iForceClickMinValue;
        }

        public void SetForceClickMaxValue(int iValue)
        {
            m_iForceClickMaxValue = iValue;
        }

        public int GetForceClickMaxValue()
        {
            return m_iForceClickMaxValue;
        }

        public void SetForceValue(int iValue)
        {
            m_iCurForceValue = iValue;
        }

        public int GetForceValue()
        {
            return m_iCurForceValue;
        }

        public bool IsOsWin7()
        {
            OperatingSystem os = System.Environment.OSVersion;
            Version verNum = os.Version;

            // Returns true only for OS version 6.1; any other major or minor number gives false.
            return (verNum.Major == 6 && verNum.Minor == 1);
        }

        public String GetAssemblyResName()
        {
            string sAssemblyResName;
            Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();
            // The component prefix names the assembly that holds the resources, and it depends on
            // the host process name.
            if (currentProcess.ProcessName.Equals("WelveNo"))
            {
                sAssemblyResName = "/MelraRenNet35;";
            }
            else
            {
                sAssemblyResName = "/MelraRen;";
            }
            return sAssemblyResName;
        }

        public void GoToLastPage()
        {
            // Steps back one tab, and does nothing on the first tab (index 0).
            if (tcTabs.SelectedIndex > 0)
            {
                tcTabs.SelectedIndex = (tcTabs.SelectedIndex - 1);
            }
        }

        public void GoToNextPage()
        {
            // Steps forward one tab, and does nothing on the last one; for example, with 12 tabs,
            // index 11 stays put.
            if (tcTabs.SelectedIndex + 1 < tcTabs.Items.Count)
            {
                tcTabs.SelectedIndex = (tcTabs.SelectedIndex + 1);
            }
        }

        //for jump to page
        public void GoToPageID(WPFPageID epage)
        {
            // Targets map to tab indices with gaps, for example ewpDrag to 6 and ewpScroll to 8.
            // An unlisted value such as ewpMaxId keeps 0 and jumps to the first tab.
            int ipage = 0;
            switch (epage)
            {
                case WPFPageID.ewpIntro:
                    ipage = 1;
                    break;
                case WPFPageID.ewpMenu:
                    ipage = 3;
                    break;
                case WPFPageID.ewpRightClick:
                    ipage = 4;
                    break;
                case WPFPageID.ewpDrag:
                    ipage = 6;
                    break;
                case WPFPageID.ewpScroll:
                    ipage = 8;
                    break;
                case WPFPageID.ewpZoom:
                    ipage = 10;
                    break;
                default:
                    break;
            }

            // The jump is skipped when that tab is already selected or the index is past the last
            // tab; for example, ewpZoom (10) does nothing with only 10 tabs.
            if (tcTabs.SelectedIndex != ipage && ipage < tcTabs.Items.Count)
            {
                tcTabs.SelectedIndex = ipage;
            }
        }

        private void Button_Click_Next(System.Object sender, RoutedEventArgs e)
        {
            GoToNextPage();
        }

        private void Button_Click_Back(System.Object sender, RoutedEventArgs e)
        { 
            GoToLastPage();
        }
    }
}
