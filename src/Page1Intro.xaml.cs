using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

namespace MelraRen
{
	/// <summary>
	/// Interaction logic for Page1Intro.xaml
	/// </summary>
	public partial class Page1Intro : Page
	{
		/// <summary>
		/// True once the live pressure has reached the chosen threshold; reset on every load so the
		/// help text starts over.
		/// </summary>
		bool bForceDetected;
		int iForceThresholdBaseValue = 25;
		int iForceClickMinValue;
		int iForceClickMaxValue = MainPage.iMaxForce;
		System.Windows.Threading.DispatcherTimer dispatcherTimer;

		public Page1Intro()
		{
			InitializeComponent();

			bForceDetected = false;
			this.Loaded += DoPageLoaded;
			this.Unloaded += (sender, e) => dispatcherTimer.Stop();

			// Polls the pad every 10 ms at Render priority so the pressure bar keeps up with the
			// finger, while the page is loaded.
			dispatcherTimer = new System.Windows.Threading.DispatcherTimer(System.Windows.Threading.DispatcherPriority.Render);
			dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
			dispatcherTimer.Interval = TimeSpan.FromMilliseconds(10);
			dispatcherTimer.Start();

			Initialize_Slider_Controls();
			slForceThreshold.Focus();
		}

		void Initialize_Slider_Controls()
		{
			LinearGradientBrush myGradientBrush = new LinearGradientBrush();
			myGradientBrush.StartPoint = new Point(0, 0);
			myGradientBrush.EndPoint = new Point(1, 0);
							
			GradientStop stop1 = new GradientStop();
			stop1.Color = Colors.LightGray;
			stop1.Offset = 0;
			myGradientBrush.GradientStops.Add(stop1);

			GradientStop stop2 = new GradientStop();
			stop2.Color = Colors.ForestGreen;
			stop2.Offset = 0.5;
			myGradientBrush.GradientStops.Add(stop2);

			GradientStop stop3 = new GradientStop();
			stop3.Color = Colors.Green;
			stop3.Offset = 0.75;
			myGradientBrush.GradientStops.Add(stop3);

			GradientStop stop4 = new GradientStop();
			stop4.Color = Colors.DarkGreen;
			stop4.Offset = 1;
			myGradientBrush.GradientStops.Add(stop4);

			slForceThreshold.Background = myGradientBrush;
		}

		// Every time the page is loaded, we reset UI to displaying default strings.
		void DoPageLoaded(object sender, RoutedEventArgs e)
		{
			bForceDetected = false;
			dispatcherTimer.Start();

			tbForcePadMsg1.Text = LocalizationUtil.GetLocalizedString("IDS_Text_NewForcePad");
			tbForcePadMsg2.Text = LocalizationUtil.GetLocalizedString("IDS_Text_ForcePadHelp");

			iForceClickMinValue = MainPage.m_pPage.GetForceClickMinValue();
			iForceClickMaxValue = MainPage.m_pPage.GetForceClickMaxValue();

			// Inverse of the mapping in slForceThreshold_ValueChanged, giving a 0-100 slider
			// position. With min 0, max 1024 and threshold 231: 100 * (231 + 25 - 0) / 1024 = 25.
			double dSliderValue = 100.0 * (MainPage.m_pPage.GetForceClickThreshold() + iForceThresholdBaseValue - iForceClickMinValue) / (iForceClickMaxValue - iForceClickMinValue);
			slForceThreshold.Value = dSliderValue;
			// ActualWidth is 0 until layout runs, so slForceThreshold_SizeChanged sets this again
			// once the slider has a size.
			slForceValue.Value = slForceThreshold.ActualWidth;
		}

		void slForceThreshold_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			// slForceValue has to match the slForceThreshold colorbar size.
			slForceValue.Value = slForceThreshold.ActualWidth;
		}

		void slForceThreshold_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			try
			{
				// Percent to force units, shifted down by the base value. With min 0, max 1024 and
				// slider 25: 0 - 25 + 256 = 231. Slider 0 gives -25, which is raised to min, so
				// low positions do not map back to the same slider value.
				int forceVal = iForceClickMinValue - iForceThresholdBaseValue + (int)Math.Round(e.NewValue * (iForceClickMaxValue - iForceClickMinValue) / 100);
				if (forceVal < iForceClickMinValue)
				{
					forceVal = iForceClickMinValue;
				}

				MainPage.m_pPage.SetForceClickThreshold(forceVal);
			}
			catch (Exception ex)
			{
				Console.WriteLine("{0} Exception caught.", ex);
			}
		}

		void dispatcherTimer_Tick(object sender, EventArgs e)
		{
			double dForceValue = MainPage.m_pPage.GetForceValue();

			// Only performs slider-update when one of below two condition is met:
			// 1. force click hasn't been detected, but current surface pressure is not 0.
			//    We need to invoke this block before force click threshold is detected to 
			//    update slider's initial state, otherwise the initial state cannot be fed back.
			// 2. force-click threshold has been detected, and we need to update right colorbar.
			if (!bForceDetected && dForceValue == 0)
			{
			  return;
			}

			double dTempValue = Math.Min(dForceValue, iForceClickMaxValue) - iForceClickMinValue;
			// The bar fills in reverse: full width at no pressure, 0 at max. Width 200 and force
			// 512 (min 0, max 1024) give 200 * (1 - 0.5) = 100. Max(0) keeps force below min from
			// going past full width.
			double dNewSliderValue = slForceThreshold.ActualWidth * (1 - Math.Max(0, dTempValue) / (iForceClickMaxValue - iForceClickMinValue));
			double dOldSliderValue = slForceValue.Value;

			// We only update the slider when value has been changed.
			if (dNewSliderValue != dOldSliderValue)
			{
			  slForceValue.Value = dNewSliderValue;
			  // Reused as a percent of the range so it can be compared with the slider's 0-100
			  // value.
			  dTempValue = 100 * (dForceValue - iForceClickMinValue) / (iForceClickMaxValue - iForceClickMinValue);
			  	
			  // Detection happens only once per load; after that the messages stay until the page
			  // loads again.
			  if (!bForceDetected && dTempValue >= slForceThreshold.Value)
			  {
			    bForceDetected = true;
			    tbForcePadMsg1.Text = LocalizationUtil.GetLocalizedString("IDS_Text_ClickSound");
			    tbForcePadMsg2.Text = LocalizationUtil.GetLocalizedString("IDS_Text_AdjustClickThreshold");
			  }
			}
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
