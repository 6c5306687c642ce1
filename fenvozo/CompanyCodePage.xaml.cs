/*
 * Collects a registration code in a modal page and resolves it to a company host, first picking a
 * service environment from an optional "|UAT", "|QA" or "|DEV" suffix and writing that
 * environment's URLs into App's static fields. On success it clears the stored announcement and
 * logo URL, saves the full code and the host to storage, sets the App code and URL fields, and
 * closes the modal. Other parts of the app share this state through App and App.FENVOZOStorage.
 * Each attempt appends a diagnostic trace to App._debugInfo.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using System.Threading.Tasks;

namespace fenvozo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CompanyCodePage : ContentPage
    {
        /// <summary>
        /// Holds the result of the last lookup in SetRegistrationCode; it stays null until a lookup
        /// returns.
        /// </summary>
        protected CompanyItemCode CompanyItemCode = null;
        public CompanyCodePage()
        {
            // The entry is prefilled with App._companyCode, which SetRegistrationCode sets to the
            // code without its suffix.
            InitializeComponent();

            // set company code, if we have it
            txtRegistrationCode.Text = App._companyCode;
        }

        void UpdateUiState(bool isTaskRunning)
        {
            // The overlay and spinner are switched through the main thread so the method can be
            // called from any thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                aiLayout.IsVisible = isTaskRunning;
                ai.IsRunning = isTaskRunning;
            });
        }

        async void btnRegister_Clicked(object sender, EventArgs e)
        {
            // start the busy indicator
            UpdateUiState(true);

            // Validate registration code entry
            // Validate entry contains something
            if (String.IsNullOrEmpty(txtRegistrationCode.Text))
            {
                // IsNullOrEmpty lets a code of only spaces through to the lookup.
                await DisplayAlert("Alert", "Registration Code is required to register.", "OK");
            }
            else
            {      
                bool isSet = await SetRegistrationCode();

                if (isSet)
                {
                    await DisplayAlert("Information", "Registration Code has been set.", "OK");
                    // The modal closes only on success; on failure it stays open so the code can
                    // be edited and retried.
                    await Navigation.PopModalAsync();
                }
                else
                {
                    await DisplayAlert("Alert", "Registration Code not found. Ensure Registration Code is correct or request the code from Vendor Support.", "OK");
                }
            }

            // stop the busy indicator
            UpdateUiState(false);
        }

        private async Task<bool> SetRegistrationCode()
        {
            bool successfulRegister = false;
            // regCode loses its environment suffix below, while regCodeFull keeps it, so storage
            // receives the code with the suffix; for "abc|qa", regCode becomes "ABC", the mode
            // "QA" and regCodeFull "ABC|QA".
            String regCode = txtRegistrationCode.Text.ToUpper();
            String regCodeFull = txtRegistrationCode.Text.ToUpper();

            // Check for debug code
            if (regCode.Contains("|UAT") || regCode.Contains("|QA") || regCode.Contains("|DEV"))
            {
                // Contains matches the marker anywhere, so "ABC|QAX" gives mode "QAX", and
                // "ABC|DEV|X" still takes element 1, "DEV".
                String[] codeDebug = regCode.Split('|');
                String appMode = codeDebug[1];
                regCode = codeDebug[0];             

                App._debug = true;              
                App._AppMode = appMode;
            }
            else
            {
                // Any code without a marker resets debug mode and selects PROD, even if an earlier
                // registration chose another mode.
                App._debug = false;
                App._AppMode = "PROD";
            }

            // Set URLs
            switch (App._AppMode)
            {
                case "PROD":
                    App._BaseUrl = "https://classroomapi.vendor.example";
                    App._RestAPIUrlDevExt = "/api";
                    App._RestUrl = "https://classroomapi.vendor.example/api/";
                    App._PlyrUrl = "https://mediaplayer.vendor.example/";
                    break;
                case "UAT":
                    App._BaseUrl = "https://classroomapi-uat.vendor.example";
                    App._RestAPIUrlDevExt = "/api";
                    App._RestUrl = "https://classroomapi-uat.vendor.example/api/";
                    App._PlyrUrl = "https://mediaplayer-uat.vendor.example/";
                    break;
                case "QA":
                    App._BaseUrl = "https://classroomapi-qa.vendor.example";
                    App._RestAPIUrlDevExt = "/Development/api";
                    App._RestUrl = "https://classroomapi-qa.vendor.example/development/api/";
                    App._PlyrUrl = "https://mediaplayer-qa.vendor.example/";
                    break;
                case "DEV":
                    App._BaseUrl = "https://classroomapi-dev.vendor.example";
                    App._RestAPIUrlDevExt = "/Development/api";
                    App._RestUrl = "https://classroomapi-dev.vendor.example/development/api/";
                    App._PlyrUrl = "https://mediaplayer-dev.vendor.example/";
                    break;
                // A mode that matches no case, such as "QAX", leaves the URLs from the previous
                // setting in place, while the lookup still runs.
                default:
                    break;
            }

            // get company url
            this.CompanyItemCode = await App.ItemManager.RegisterCompanyCode(regCode).ConfigureAwait(false);

            // The lookup counts as successful only if the result and its host are both non-null;
            // otherwise nothing is cleared or stored and false is returned.
            if (this.CompanyItemCode != null)
            {
                if (this.CompanyItemCode.host != null)
                {
                    // remove announcements and logo URLS
                    App.FENVOZOStorage.RemoveAnnouncement(false);
                    App.FENVOZOStorage.RemoveCompanyLogoUrl(false);

                    // preserve the code into storage
                    App.FENVOZOStorage.SetCompanyCode(regCodeFull, false);

                    // preserve the host into storage
                    App.FENVOZOStorage.SetCompanyUrl(this.CompanyItemCode.host, true);

                    // set URL and registration code
                    App._companyCode = regCode;
                    // App._companyCode holds the code without its suffix, while storage holds
                    // regCodeFull.
                    App._companyUrl = this.CompanyItemCode.host;

                    successfulRegister = true;
                }
            }
            // DEBUG CODE
            App._debugInfo += "CompanyCodePage.xaml - SetRegistrationCode</br>";
            // The trace is appended on both success and failure; the auth token is reported only
            // as "(set)" or "(none)".
            App._debugInfo += "CCode: " + App._companyCode + "</br>";
            App._debugInfo += "CCode Stored: " + App.FENVOZOStorage.GetCompanyCode() + "</br>";
            App._debugInfo += "AuthToken: " + (String.IsNullOrEmpty(App._authToken) ? "(none)" : "(set)") + "</br>";
            App._debugInfo += "CURL: " + App._companyUrl + "</br>";
            App._debugInfo += "CName: " + App._companyName + "</br>";
            App._debugInfo += "UName: " + App._userName + "</br>";
            App._debugInfo += "LoggedIn: " + App._loggedIn.ToString() + "</br>";
            App._debugInfo += "AppMode: " + App._AppMode + "</br>";
            App._debugInfo += "RestUrl: " + App._RestUrl + "</br>";
            App._debugInfo += "PlayerUrl: " + App._PlyrUrl + "</br>";
            App._debugInfo += "Announcement: " + App._announcement.ToString() + "</br>";
            App._debugInfo += "</br></br>";

            return successfulRegister;
        }

        async void btnCancel_Clicked(object sender, EventArgs e)
        {
            // Cancel closes the modal without restoring App._debug, App._AppMode or the URLs that
            // an earlier attempt changed.
            await Navigation.PopModalAsync();
        }
    }
}
