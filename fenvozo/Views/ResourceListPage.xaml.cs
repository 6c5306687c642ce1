/*
 * Shows the signed-in user's resource work notes. The list loads each time the page appears. When
 * no login exists yet, a modal login page is shown, and the list loads again once that page raises
 * its completion event. Each load shows a busy indicator while it runs.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace fenvozo
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class ResourceListPage : ContentPage
    {
        public ResourceListPage ()
        {
            InitializeComponent ();
            lblSubTitle.Text = "Resources - " + App._userName;
            if (!App._loggedIn)
            {
                var loginPage = new LoginPage (new object ());
                loginPage.LoginComplete += LoginPage_LoginComplete;
                // Not awaited, so the constructor returns at once and loading is triggered by
                // LoginComplete.
                Navigation.PushModalAsync (loginPage);
            }

        }
        /// <summary>
        /// Unsubscribes first, so this handler runs once per login page, then reloads the list.
        /// </summary>
        private void LoginPage_LoginComplete(object sender, EventArgs e)
        {
            (sender as LoginPage).LoginComplete -= LoginPage_LoginComplete;
            LoadResourceWorkNotes();
        }

        private void UpdateUiState(bool isTaskRunning)
        {
            // Posts the change to the main thread, where UI properties must be set.
            Device.BeginInvokeOnMainThread(() =>
            {
                aiLayout.IsVisible = isTaskRunning;
                ai.IsRunning = isTaskRunning;
            });
        }
                 

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            LoadResourceWorkNotes();
        }

        protected async void LoadResourceWorkNotes()
        {
            UpdateUiState(true);
            listView.ItemsSource = await App.ItemManager.GetWorkNoteItemTasksAsync(1, true);
            lblNoItems.IsVisible = true;
            UpdateUiState(false);
        }

        private async void ViewResourceButton_Clicked(object sender, EventArgs e)
        {
            // The tapped button's CommandParameter carries the id passed to ResourcePage.
            string courseId = (sender as Button).CommandParameter.ToString();
            await Navigation.PushAsync(new ResourcePage(courseId));
        }
    }
}
