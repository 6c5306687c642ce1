/*
 * Shows a certificate report by building a viewer URL from the app's base URL and the certificate
 * ID passed to the constructor. On iOS the URL loads in an embedded web view, whose navigation
 * events show and hide a loading label. On other platforms it opens in the system browser instead.
 * The download button opens the same URL in the system browser.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace fenvozo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CertificatePage : ContentPage
    {
        string _CertificateID;

        public CertificatePage(string CertificateID)
        {
            InitializeComponent();
            _CertificateID = CertificateID;
            // Called without await because a constructor cannot await. It must run after
            // InitializeComponent so the controls it touches exist.
            ViewCertificate();
        }

        private void UpdateUiState(bool isTaskRunning)
        {
            // Marshals to the main thread, so callers on any thread can toggle the activity
            // indicator.
            Device.BeginInvokeOnMainThread(() =>
            {
                aiLayout.IsVisible = isTaskRunning;
                ai.IsRunning = isTaskRunning;
            });
        }

        protected async void ViewCertificate()
        {
            UpdateUiState(true);
            string url = App._companyUrl + "/#/Reports/Viewer/Content/" + _CertificateID;

            // Matches on a substring of the platform name.
            if (DeviceInfo.Platform.ToString().Contains("iOS"))
            {
                wvLayout.IsVisible = true;
                wvCert.Source = url;
                wvCert.IsEnabled = true;
            }
            else
            {
                wvCert.IsVisible = false;
                await Browser.OpenAsync(url, new BrowserLaunchOptions
                {
                    LaunchMode = BrowserLaunchMode.SystemPreferred,
                    TitleMode = BrowserTitleMode.Hide
                });
            }
            // On iOS this runs as soon as the source is set, not when loading finishes; the
            // loading label covers that wait.
            UpdateUiState(false);
        }

        void webviewNavigating(object sender, WebNavigatingEventArgs e)
        {
            lblLoading.IsVisible = true;
        }

        void webviewNavigated(object sender, WebNavigatedEventArgs e)
        {
            lblLoading.IsVisible = false;
        }

        async void btnDownloadPDF_Clicked(object sender, EventArgs e)
        {
            // Builds the same URL as ViewCertificate, so a route change must be made in both
            // places.
            await Browser.OpenAsync(App._companyUrl + "/#/Reports/Viewer/Content/" + _CertificateID, new BrowserLaunchOptions
            {
                LaunchMode = BrowserLaunchMode.SystemPreferred,
                TitleMode = BrowserTitleMode.Hide
            });
        }
    }
}
