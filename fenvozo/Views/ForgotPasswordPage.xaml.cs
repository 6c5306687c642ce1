/*
 * Asks the service to send a password reset e-mail for the typed address under the app's company
 * code. It reports the outcome in an alert and closes the modal page only when the service answers
 * true.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace fenvozo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForgotPasswordPage : ContentPage
    {
        public ForgotPasswordPage()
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

        async void btnReset_Clicked(object sender, EventArgs e)
        {
            // Only emptiness is checked here; the service judges the address, and its false answer
            // leads to the second alert below.
            if (string.IsNullOrEmpty(txtEmail.Text))
            {
                await DisplayAlert("Alert", "E-mail is required to reset the password.", "OK");
                return;
            }

            UpdateUiState(true);
            bool isSent = await App.ItemManager.ResetPasswordByEmail(txtEmail.Text, App._companyCode);
            // The result is logged to App._debugInfo whether it is true or false, before the
            // indicator is cleared.
            App._debugInfo += "ForgotPasswordPage.xaml - ResetPasswordByEmail: " + isSent.ToString() + "</br></br>";
            UpdateUiState(false);

            if (isSent)
            {
                await DisplayAlert("Information", "A password reset e-mail has been sent.", "OK");
                await Navigation.PopModalAsync();
            }
            else
            {
                await DisplayAlert("Alert", "The password could not be reset. Ensure the e-mail is correct.", "OK");
            }
        }

        async void btnCancel_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync();
        }
    }
}
