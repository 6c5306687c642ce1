/*
 * Renders the shared debug text from App as HTML in a web view sized to the main display, on a
 * modal page that the cancel button closes.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace fenvozo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DebugInformationPage : ContentPage
    {
        public DebugInformationPage()
        {
            InitializeComponent();

            var mainDisplayInfo = DeviceDisplay.MainDisplayInfo;

            wvViewer.HeightRequest = mainDisplayInfo.Height;
            wvViewer.WidthRequest = mainDisplayInfo.Width;

            HtmlWebViewSource htmlSource = new HtmlWebViewSource();
            // App._debugInfo is inserted as is, so any markup in it is rendered rather than shown
            // as text.
            htmlSource.Html = "<html><body><h1>Debug Information</h1></br>" + App._debugInfo + "</body></html>";

            wvViewer.Source = htmlSource;
        }

        async void btnCancel_Clicked(object sender, EventArgs e)
        {
            // Pops the modal stack, so this page must have been opened with a modal push.
            await Navigation.PopModalAsync();
        }
    }
}
