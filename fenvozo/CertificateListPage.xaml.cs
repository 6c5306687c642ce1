/*
 * Shows the signed-in user's certificates in a list. Each time the page appears, and again once a
 * modal login finishes (pushed only if the user was not logged in), it fetches items from
 * App.ItemManager while a busy indicator shows. A button on each row opens a CertificatePage for
 * that row's content id.
 */
using System;
using System.Net.Http;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace fenvozo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class CertificateListPage : ContentPage
    {
        public CertificateListPage()
        {
            InitializeComponent();

            lblSubTitle.Text = "Certificates - " + App._userName;

            if (!App._loggedIn)
            {
                var page = new LoginPage(new object());
                // The handler reloads the list once login completes.
                page.LoginComplete += LoginPage_LoginComplete;
                Navigation.PushModalAsync(page);
            }
        }

        /// <summary>
        /// Detaches from the sending login page before reloading, so this handler does not stay
        /// subscribed to it.
        /// </summary>
        void LoginPage_LoginComplete(object sender, EventArgs e)
        {
            (sender as LoginPage).LoginComplete -= LoginPage_LoginComplete;
            LoadCertificates();
        }

        void UpdateUiState(bool isTaskRunning)
        {
            // Posting to the main thread lets callers toggle the indicator from any thread, since
            // UI elements must be changed there.
            Device.BeginInvokeOnMainThread(() =>
            {
                aiLayout.IsVisible = isTaskRunning;
                ai.IsRunning = isTaskRunning;
            });
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            LoadCertificates();
        }

        protected async void LoadCertificates()
        {
            UpdateUiState(true);

            var myCertificates = await App.ItemManager.GetCertificateItemTasksAsync();
            listView.ItemsSource = myCertificates;
            lblNoItems.IsVisible = true;

            UpdateUiState(false);
        }

        async void ViewCertButton_Clicked(object sender, EventArgs e)
        {
            // The row's CommandParameter is turned into the id string that CertificatePage opens.
            var contentId = ((Button)sender).CommandParameter.ToString();
            await Navigation.PushAsync(new CertificatePage(contentId));
        }
    }
}
