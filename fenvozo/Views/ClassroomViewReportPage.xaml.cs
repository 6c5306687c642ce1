/*
 * Shows the report of one history ID in a web view, loaded from the company URL, and shows a
 * loading label while the web view navigates.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace fenvozo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClassroomViewReportPage : ContentPage
    {
        string _HistoryID;

        public ClassroomViewReportPage(string HistoryID)
        {
            InitializeComponent();
            _HistoryID = HistoryID;
            ViewReport();
        }

        private void UpdateUiState(bool isTaskRunning)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                aiLayout.IsVisible = isTaskRunning;
                ai.IsRunning = isTaskRunning;
            });
        }

        protected void ViewReport()
        {
            UpdateUiState(true);
            // The string converts implicitly to a URL source; for example, company URL U and ID 42
            // give U/#/Reports/Viewer/History/42.
            wvReport.Source = App._companyUrl + "/#/Reports/Viewer/History/" + _HistoryID;
            UpdateUiState(false);
        }

        /// <summary>
        /// Navigating and Navigated bracket each load, so the label is shown only while a page
        /// loads.
        /// </summary>
        void webviewNavigating(object sender, WebNavigatingEventArgs e)
        {
            lblLoading.IsVisible = true;
        }

        void webviewNavigated(object sender, WebNavigatedEventArgs e)
        {
            lblLoading.IsVisible = false;
        }
    }
}
