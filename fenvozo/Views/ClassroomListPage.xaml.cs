/*
 * Shows the user's classroom work notes, switching between an assigned list and a completed list.
 * OnAppearing first checks the login, pushing a modal LoginPage when the user is not logged in or
 * is no longer active, and then loads the list. LoginComplete reloads the list after sign-in.
 * Loading, the filter button and the class button all share worknoteFilter, and each call to
 * LoadWorkNotes flips it.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace fenvozo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClassroomListPage : ContentPage
    {
        /// <summary>
        /// Set while a login page is pending, so that OnAppearing, which runs again when the modal
        /// closes, does not push a second one. The completion handler clears it.
        /// </summary>
        private bool loginChecked = false;
        /// <summary>
        /// Holds the value last passed to the fetch: 2 for the assigned list, 1 for the completed
        /// one.
        /// </summary>
        private int worknoteFilter = 1;

        public ClassroomListPage()
        {
            InitializeComponent();
        }

        private void CheckLogin()
        {
            if (!App._loggedIn)
            {
                loginChecked = true;
                LoginPage loginPage = new LoginPage(new object());
                loginPage.LoginComplete += LoginPage_LoginComplete;
                Navigation.PushModalAsync(loginPage);
            }
            else
            {
                // Even a logged-in user is checked again, and sent back to login if no longer
                // active.
                if (!String.IsNullOrEmpty(App._userName))
                {
                    HelperSimple helper = new HelperSimple();
                    UserItem item = new UserItem();
                    item.UserName = App._userName;
                    Boolean isActive = helper.ActiveUser(item);
                    if (!isActive)
                    {
                        App._loggedIn = false;
                        loginChecked = true;
                        LoginPage loginPage = new LoginPage(new object());
                        loginPage.LoginComplete += LoginPage_LoginComplete;
                        Navigation.PushModalAsync(loginPage);
                    }
                }
            }
        }

        private void LoginPage_LoginComplete(object sender, EventArgs e)
        {
            (sender as LoginPage).LoginComplete -= LoginPage_LoginComplete;
            loginChecked = false;
            worknoteFilter = 1;
            LoadWorkNotes();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (!loginChecked)
            {
                CheckLogin();
            }
            worknoteFilter = 1;
            LoadWorkNotes();
        }

        private void UpdateUiState(bool isTaskRunning)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                aiLayout.IsVisible = isTaskRunning;
                ai.IsRunning = isTaskRunning;
            });
        }

        protected async void LoadWorkNotes()
        {
            UpdateUiState(true);
            
            // A stored 2 means the assigned list is showing, so this call switches lists. For
            // example, OnAppearing sets 1, so the else branch shows Assigned and fetches with 2. A
            // filter click then shows Completed and fetches with 1.
            if (worknoteFilter == 2)
            {
                lblSubTitle.Text = "Classroom - Completed - " + App._userName;
                btnFilter.Text = "View Assigned";
                worknoteFilter = 1;
            }
            else
            {
                lblSubTitle.Text = "Classroom - Assigned - " + App._userName;
                btnFilter.Text = "View Completed";
                worknoteFilter = 2;
            }

            // When the user is not logged in, the list keeps its previous items.
            if (App._loggedIn)
            {
                listView.ItemsSource = await App.ItemManager.GetWorkNoteItemTasksAsync(worknoteFilter, false);
            }

            lblNoItems.IsVisible = true;
            UpdateUiState(false);

        }

        private async void StartClassButton_Clicked(object sender, EventArgs e)
        {
            var btn = (Button)sender;
            string courseId = btn.CommandParameter.ToString();

            // Passes the filter value of the list currently shown.
            await Navigation.PushAsync(new ClassroomPage(courseId, worknoteFilter));
        }

        private void btnFilter_Clicked(object sender, EventArgs e)
        {
            LoadWorkNotes();
        }
    }
}
