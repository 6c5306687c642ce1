/*
 * Collects the fields of a new account, checks that the required ones are filled in, and registers
 * the user through App.ItemManager under the app's company code. The outcome is judged only by the
 * ErrorMessage of the returned UserItem: null or empty means the account was created, and the
 * modal page then closes.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace fenvozo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateAccountPage : ContentPage
    {
        public CreateAccountPage()
        {
            InitializeComponent();
        }

        void UpdateUiState(bool isTaskRunning)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                aiLayout.IsVisible = isTaskRunning;
                ai.IsRunning = isTaskRunning;
            });
        }

        async void btnCreate_Clicked(object sender, EventArgs e)
        {
            // Display name and phone are optional and may be sent as null; a field of only spaces
            // passes, because IsNullOrEmpty does not trim.
            if (string.IsNullOrEmpty(txtFirstName.Text) || string.IsNullOrEmpty(txtLastName.Text) || string.IsNullOrEmpty(txtUsername.Text)
                || string.IsNullOrEmpty(txtPassword.Text) || string.IsNullOrEmpty(txtEmail.Text))
            {
                await DisplayAlert("Alert", "First name, last name, username, password and e-mail are required.", "OK");
                return;
            }

            UserItem userItem = new UserItem()
            {
                FirstName = txtFirstName.Text,
                LastName = txtLastName.Text,
                UserName = txtUsername.Text,
                Password = txtPassword.Text,
                DisplayName = txtDisplayName.Text,
                EmailValue = txtEmail.Text,
                Phone = txtPhone.Text
            };

            UpdateUiState(true);
            UserItem newUser = await App.ItemManager.RegisterNewUser(App._companyCode, userItem);
            UpdateUiState(false);

            if (!string.IsNullOrEmpty(newUser.ErrorMessage))
            {
                // Each failure is appended to the shared App._debugInfo with HTML line breaks, so
                // that text grows with every error.
                App._debugInfo += "CreateAccountPage.xaml - RegisterNewUser: " + newUser.ErrorMessage + "</br></br>";
                await DisplayAlert("Alert", newUser.ErrorMessage, "OK");
            }
            else
            {
                await DisplayAlert("Information", "The account has been created.", "OK");
                // The alert is awaited first, so the page closes only after the user dismisses it.
                await Navigation.PopModalAsync();
            }
        }

        async void btnCancel_Clicked(object sender, EventArgs e)
        {
            // Closes the modal page without sending anything, and the typed fields are dropped
            // with the page.
            await Navigation.PopModalAsync();
        }
    }
}
