/*
 * Shows the company announcement in a label, fetching it again through App.ItemManager each time
 * the page appears, with a busy indicator shown during the fetch.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace fenvozo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AnnouncementPage : ContentPage
    {
        public AnnouncementPage()
        {
            InitializeComponent();
        }

        private void UpdateUiState(bool isTaskRunning)
        {
            // Posts the change to the main thread, where UI elements must be changed, whichever
            // thread calls this.
            Device.BeginInvokeOnMainThread(() =>
            {
                aiLayout.IsVisible = isTaskRunning;
                ai.IsRunning = isTaskRunning;
            });
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            UpdateUiState(true);
            lblAnnouncement.Text = await App.ItemManager.GetCompanyAnnouncementTaskAsync();
            UpdateUiState(false);
        }
    }
}
