/*
 * Fills the about screen with the logo, a version string, the raw build, the registration code and
 * debug-only controls, rebuilding them at construction and each time the page appears; its two
 * buttons open modal pages.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using System.Net.NetworkInformation;
using Microsoft.AspNetCore.WebUtilities;

namespace fenvozo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutPage : ContentPage
	{
		public AboutPage()
		{
			InitializeComponent();
			SetPage();
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			SetPage();
		}
		private void UpdateUiState(bool isTaskRunning)
		{
			// Runs on the main thread because the indicator controls may only be changed there.
			Device.BeginInvokeOnMainThread(() =>
			{
				aiLayout.IsVisible = isTaskRunning;
				ai.IsRunning = isTaskRunning;
			});
		}
		protected void SetPage()
		{
			if (!string.IsNullOrEmpty(App._logo))
			{
				imgLogo.Source = App._logo;
			}
			// Keeps the last four digits of a five- or six-digit build, e.g. 12345 gives 2345 and
			// 123456 gives 3456; other lengths stay whole.
			string s = VersionTracking.CurrentBuild;
			if(s.Length == 5)
            {
				s = s.Substring(1, 4);
            }
			if(s.Length == 6)
            {
				s = s.Substring(2, 4);
            }
			lblVersion.Text = "Version: " + VersionTracking.CurrentVersion + "." + s;
			lblBuild.Text = "Build: " + VersionTracking.CurrentBuild;
			bvDebugInfo.IsVisible = App._debug;
			btnDebugInfo.IsVisible = App._debug;
			// Outside PROD the code is read from storage; an empty code turns the button into an
			// entry prompt.
			if(App._AppMode == "PROD")
			{
				lblRegCode.Text = "Registration Code: " + App._companyCode;
				if (string.IsNullOrEmpty(App._companyCode))
				{
					btnRegCode.Text = "Enter Registration Code";
				}
			}
			else
            {
				lblRegCode.Text = "Registration Code: " + App.FENVOZOStorage.GetCompanyCode();
				if (string.IsNullOrEmpty(App.FENVOZOStorage.GetCompanyCode()))
				{
					btnRegCode.Text = "Enter Registration Code";
				}
			}
		
		}

		private async void btnRegCode_Clicked(object sender, EventArgs e)
		{
			await Navigation.PushModalAsync(new CompanyCodePage());
		}
		private async void btnDebugInfo_Clicked(object sender, EventArgs e)
		{
			await Navigation.PushModalAsync(new DebugInformationPage());
		}

	}
}
