/*
 * A modal login screen. Building it clears the stored user name, company name and token, then
 * starts a fresh debug log with a snapshot of the App state. Login_Clicked checks the inputs and
 * calls DoLogin. On success, DoLogin copies the server's reply into App's static fields and
 * FENVOZOStorage and fetches the company item, after which the handler raises LoginComplete and
 * closes the page. Other pages read their state through those shared App fields.
 */
using fenvozo.Services;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Authenticators;
using System;
using System.Security.Principal;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace fenvozo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage
    {
        /// <summary>
        /// Holds the result of the last DoLogin call, which is null after a failed login.
        /// </summary>
        protected LoginItem Login;

        // Event Handlers
        public event EventHandler<EventArgs> LoginComplete;

        public LoginPage(object newObj)
        {            
            InitializeComponent();
            // DoLogout runs before the snapshot, so the token, company name and user name log as
            // empty. DoLogout also empties _debugInfo, so the log starts with this block.
            DoLogout();
            App._debugInfo += "LoginPage.xaml - Init" + "</br>";
            App._debugInfo += "CCode: " + App._companyCode + "</br>";
            App._debugInfo += "CCode Stored: " + App.FENVOZOStorage.GetCompanyCode() + "</br>";
            // The token itself is never logged, only "****" when one is present.
            App._debugInfo += "AuthToken: " + (string.IsNullOrEmpty(App._authToken) ? string.Empty : "****") + "</br>";
            App._debugInfo += "CURL: " + App._companyUrl + "</br>";
            App._debugInfo += "CName: " + App._companyName + "</br>";
            App._debugInfo += "UName: " + App._userName + "</br>";
            App._debugInfo += "LoggedIn: " + App._loggedIn.ToString() + "</br>";
            App._debugInfo += "AppMode: " + App._AppMode + "</br>";
            App._debugInfo += "RestUrl: " + App._RestUrl + "</br>";
            App._debugInfo += "PlayerUrl: " + App._PlyrUrl + "</br>";
            App._debugInfo += "Announcement: " + App._announcement.ToString() + "</br>";
            App._debugInfo += "</br></br>";
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The labels are rebuilt each time the page shows, so App values changed while another
            // modal page was on top are read again.
            SetPage();
        }
        
        protected void SetPage()
        {
                //Banner Logo
                if (!string.IsNullOrEmpty(App._logo)) { imgLogo.Source = App._logo; }

                // Label Text
                lblRegCode.Text = "Registration Code: " + App._companyCode;
                if (string.IsNullOrEmpty(App._companyCode)) { btnRegCode.Text = "Enter Registration Code"; }
                string build = VersionTracking.CurrentBuild;
                // Trims long build numbers to four characters: "12345" becomes "2345" and "123456"
                // becomes "3456". Other lengths stay unchanged, and lblBuild still shows the full
                // build.
                if (build.Length == 5) build = build.Substring(1, 4);
                if (build.Length == 6) build = build.Substring(2, 4);
                lblVersion.Text = "Version: " + VersionTracking.CurrentVersion + "." + build;
                lblBuild.Text = "Build: " + VersionTracking.CurrentBuild;

                // DEBUG BUTTONS
                bvDebugInfo.IsVisible = App._debug;
                // The debug view and its button appear only when App._debug is set.
                btnDebugInfo.IsVisible = App._debug;
        }
        
        private void UpdateUiState(bool isTaskRunning)
        {
            // The update is posted to the main thread, so it can be called from any thread.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                aiLayout.IsVisible = isTaskRunning;
                ai.IsRunning = isTaskRunning;
            });
        }

        private async void Login_Clicked(object sender, EventArgs e)
        {
            // The spinner stays visible through the validation alerts and the network calls until
            // the end of the handler.
            UpdateUiState(true);
            bool doLogin = true;

            // Each check runs on its own, so every missing field shows its own alert in turn. For
            // example, an empty username and password give two alerts.
            if (string.IsNullOrEmpty(App._companyCode))
            {
                doLogin = false;
                await DisplayAlert("Alert", "Registration Code required.", "OK");
            }
            if (string.IsNullOrEmpty(txtUsername.Text))
            {
                doLogin = false;
                await DisplayAlert("Alert", "Username is required to login.", "OK");
            }
            if (string.IsNullOrEmpty(txtPassword.Text))
            {
                doLogin = false;
                await DisplayAlert("Alert", "Password is required to login.", "OK");
            }

            if (doLogin)
            {
                // A null login result is reported with the same message, whatever the cause.
                if (!await DoLogin())
                {
                    await DisplayAlert("Alert", "Login information provided invalid. Ensure Registration Code is correct.", "OK");
                }
                else
                {
                    // Subscribers run before the page leaves the modal stack. This is the only
                    // place this page pops itself.
                    LoginComplete?.Invoke(this, EventArgs.Empty);
                    await Navigation.PopModalAsync();
                }
            }
            UpdateUiState(false);
        }

        private async Task<bool> DoLogin()
        {
            bool loggedIn = false;

            // Login.
            Login = await App.ItemManager.Login(txtUsername.Text, txtPassword.Text).ConfigureAwait(false);
            // Because the await above uses ConfigureAwait(false), the rest of this method may run
            // off the UI thread.
            if (Login != null)
            {
                App.FENVOZOStorage.SetUserName(txtUsername.Text);
                App.FENVOZOStorage.SetCompanyName(Login.companyName);
                App.FENVOZOStorage.SetAuthenticationToken(Login.authenticationToken, true);
                App._authToken = Login.authenticationToken;
                App._companyName = Login.companyName;
                App._userName = txtUsername.Text;
                App._loggedIn = true;
                loggedIn = true;
                App._CompanyItem = new CompanyItem();
                // The empty instance made above is replaced at once by the fetched item. Its
                // announcements are stored as text.
                App._CompanyItem = await App.ItemManager.GetCompanyItemTaskAsync("", "");
                App.FENVOZOStorage.SetAnnouncement(App._CompanyItem.announcements.ToString(), true);
                App._debugInfo += "LoginPage.xaml - DoLogin" + "</br>";
                App._debugInfo += "CCode: " + App._companyCode + "</br>";
                App._debugInfo += "CCode Stored: " + App.FENVOZOStorage.GetCompanyCode() + "</br>";
                App._debugInfo += "AuthToken: " + (string.IsNullOrEmpty(App._authToken) ? string.Empty : "****") + "</br>";
                App._debugInfo += "CURL: " + App._companyUrl + "</br>";
                App._debugInfo += "CName: " + App._companyName + "</br>";
                App._debugInfo += "UName: " + App._userName + "</br>";
                App._debugInfo += "LoggedIn: " + App._loggedIn.ToString() + "</br>";
                App._debugInfo += "AppMode: " + App._AppMode + "</br>";
                App._debugInfo += "RestUrl: " + App._RestUrl + "</br>";
                App._debugInfo += "PlayerUrl: " + App._PlyrUrl + "</br>";
                App._debugInfo += "Announcement: " + App._announcement.ToString() + "</br>";
                App._debugInfo += "</br></br>";
            }
            else 
            {
                // Storage was already cleared by DoLogout in the constructor, so a failure leaves
                // no user stored.
                App._loggedIn = false;
            };

            return loggedIn;
        }

        private void DoLogout()
        {
            // Only the user's identity is cleared. The company code, URL and the _loggedIn flag
            // are left as they were, so the registration code carries over to the next login.
            App.FENVOZOStorage.RemoveCompanyName();
            App.FENVOZOStorage.RemoveUserName();
            App.FENVOZOStorage.RemoveAuthenticationToken(true);
            App._authToken = string.Empty;
            App._companyName = string.Empty;
            App._userName = string.Empty;
            App._debugInfo = string.Empty;
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the hardware back button, so this page cannot be dismissed
            // with it.
            return true;
        }

        private void btnForgotPassword_Clicked(object sender, EventArgs e)
        {
            // The push is not awaited, so the handler returns at once.
            Navigation.PushModalAsync(new ForgotPasswordPage());
        }
        private void btnRegCode_Clicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new CompanyCodePage());
        }
        private void btnCreateAccount_Clicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new CreateAccountPage());
        }
        private void ckbPasswordShow_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // A checked box shows the password as plain text.
            if (ckbPasswordShow.IsChecked){ txtPassword.IsPassword = false; } 
            else { txtPassword.IsPassword = true; }
        }
        private void btnDebugInfo_Clicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new DebugInformationPage());
        }
    }
}
