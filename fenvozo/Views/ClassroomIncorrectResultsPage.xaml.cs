/*
 * Lists the incorrect-answer items fetched for the history ID passed to the constructor, fetching
 * them again each time the page appears. An activity indicator shows while the fetch runs.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace fenvozo
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClassroomIncorrectResultsPage : ContentPage
    {
        private string _HistoryID;
        private Boolean _viewed = false;

        public ClassroomIncorrectResultsPage(string historyID)
        {
            InitializeComponent();

            _HistoryID = historyID;
        }

        private void UpdateUiState( Boolean isTaskRunning )
        {
            // Posting to the main thread lets this be called from any thread, since the controls
            // must be changed on the UI thread.
            Device.BeginInvokeOnMainThread( () =>
            {
                aiLayout.IsVisible = isTaskRunning;
                ai.IsRunning       = isTaskRunning;
            } );
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            LoadSummary();
        }

        protected async void LoadSummary()
        {
            UpdateUiState( true );

            // The indicator stays visible through the awaited fetch and is hidden only after the
            // list has its items.
            listView.ItemsSource = await App.ItemManager.GetIncorrectAnswerItemDataAsync( _HistoryID );
            lblNoItems.IsVisible = true;

            UpdateUiState( false );
        }
    }
}
