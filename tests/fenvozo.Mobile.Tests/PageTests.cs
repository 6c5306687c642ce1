using Xamarin.Forms;
using Xunit;

namespace fenvozo.Mobile.Tests
{
    /// <summary>
    /// The app's pages as a user goes through them on the text device.
    /// </summary>
    public class PageTests
    {
        /// <summary>
        /// Registration codes go through three cases in turn: an empty field, an unknown code, and
        /// a valid code.
        /// </summary>
        [Fact]
        public void RegistrationCodeIsCheckedAndStored()
        {
            // Tapping Register with nothing typed only raises the alert, so the phone stays on the
            // registration page.
            Phone phone = new Phone().Do("tap btnRegCode", "tap btnRegister");
            Assert.Contains("alert: Alert: Registration Code is required to register.", phone.Screen);
            phone.Do("type txtRegistrationCode NOPE99", "tap btnRegister");
            Assert.Contains("Registration Code not found.", phone.Screen);
            // Even after the server rejects the code, the app stays on CompanyCodePage so the user
            // can try again.
            Assert.IsType<CompanyCodePage>(phone.Page);

            // The code is typed in lower case with a suffix after a bar. The assertions that
            // follow expect ACME01 in upper case and AppMode QA. They also expect the debug
            // button, even though a new Phone starts with _debug false and mode PROD.
            phone.Do("type txtRegistrationCode acme01|qa", "tap btnRegister");
            Assert.Contains("alert: Information: Registration Code has been set.", phone.Screen);
            Assert.IsType<LoginPage>(phone.Page);
            Assert.Contains("Registration Code: ACME01", phone.Screen);
            Assert.Contains("[button btnDebugInfo] Debug Information", phone.Screen);
            phone.Do("tap btnDebugInfo");
            Assert.Contains("[web wvViewer] HTML", phone.Screen);
            // The debug page shows HTML, so the mode is read from the source of its web view
            // rather than from the screen text.
            Assert.Contains("AppMode: QA", ((HtmlWebViewSource)phone.Page.FindByName<WebView>("wvViewer").Source).Html);

            // This phone keeps the properties file of the phone above, so a restarted app still
            // shows the stored code.
            Assert.Contains("Registration Code: ACME01", new Phone(false).Screen);
        }

        /// <summary>
        /// Login checks its inputs in a fixed order: registration code first, then username, then
        /// password. Each missing value stops the login with its own message.
        /// </summary>
        [Fact]
        public void LoginRefusesMissingAndWrongValuesAndKeepsTheUserLoggedIn()
        {
            Phone phone = new Phone().Do("tap btnLogin");
            Assert.Contains("Registration Code required.", phone.Screen);
            phone.Do("tap btnRegCode", "type txtRegistrationCode ACME01", "tap btnRegister", "tap btnLogin");
            Assert.Contains("Username is required to login.", phone.Screen);
            phone.Do("type txtUsername jsmith", "tap btnLogin");
            Assert.Contains("Password is required to login.", phone.Screen);
            // Checking ckbPasswordShow makes the password appear as plain text in the rendered
            // screen.
            phone.Do("type txtPassword nope", "check ckbPasswordShow");
            Assert.Contains("Password: nope", phone.Screen);
            phone.Do("tap btnLogin");
            Assert.Contains("Login information provided invalid.", phone.Screen);

            phone.Do("type txtPassword wash123", "tap btnLogin");
            Assert.IsType<ClassroomListPage>(phone.Page);
            // The token that a successful login stores is expected to be 32 characters long. The
            // company name is stored along with it.
            Assert.Equal(32, App.FENVOZOStorage.GetAuthenticationToken().Length);
            Assert.Equal("Acme Laundry Services", App.FENVOZOStorage.GetCompanyName());

            // The restarted app finds the stored token and opens straight on the classroom list,
            // skipping the login page.
            Phone restarted = new Phone(false);
            Assert.IsType<ClassroomListPage>(restarted.Page);
            Assert.Contains("Classroom - Assigned - jsmith", restarted.Screen);
        }

        [Fact]
        public void ForgotPasswordAndCreateAccount()
        {
            Phone phone = new Phone().Do("tap btnRegCode", "type txtRegistrationCode ACME01", "tap btnRegister", "tap btnForgotPassword", "tap btnReset");
            Assert.Contains("E-mail is required to reset the password.", phone.Screen);
            phone.Do("type txtEmail nobody@acme.example", "tap btnReset");
            Assert.Contains("The password could not be reset.", phone.Screen);
            phone.Do("type txtEmail jsmith@acme.example", "tap btnReset");
            Assert.Contains("A password reset e-mail has been sent.", phone.Screen);
            Assert.IsType<LoginPage>(phone.Page);

            // With only the first name filled in, the message lists the other missing fields, so
            // only its ending is checked.
            phone.Do("tap btnCreateAccount", "type txtFirstName Bo", "tap btnCreate");
            Assert.Contains("are required.", phone.Screen);
            phone.Do("type txtLastName Berg", "type txtUsername jsmith", "type txtPassword pw1", "type txtEmail bo@acme.example", "tap btnCreate");
            Assert.Contains("alert: Alert: User name jsmith is already taken.", phone.Screen);
            phone.Do("type txtUsername bberg", "tap btnCreate");
            Assert.Contains("The account has been created.", phone.Screen);
            // Creating the account returns to the login page, and the new user can log in at once.
            phone.Do("type txtUsername bberg", "type txtPassword pw1", "tap btnLogin");
            Assert.Contains("Classroom - Assigned - bberg", phone.Screen);
        }

        [Fact]
        public void ClassroomListClassroomPageReportAndIncorrectResults()
        {
            Phone phone = Phone.LoggedIn();
            Assert.Contains("Classroom - Assigned - jsmith", phone.Screen);
            // In the Assigned view, Chemical Dosing must be listed before Washer Basics.
            Assert.True(phone.Screen.IndexOf("Chemical Dosing") < phone.Screen.IndexOf("Washer Basics"));
            // btnFilter switches between Assigned and Completed. The second tap on the next step
            // switches back to Assigned.
            phone.Do("tap btnFilter");
            Assert.Contains("Classroom - Completed - jsmith", phone.Screen);
            Assert.Contains("Spin Programs", phone.Screen);
            Assert.DoesNotContain("Washer Basics", phone.Screen);

            // "tap 2 View" taps the View button of the second list item.
            phone.Do("tap btnFilter", "tap 2 View");
            Assert.IsType<ClassroomPage>(phone.Page);
            // Each label and its value sit on separate lines of the classroom header.
            Assert.Contains("Washer Basics\nCourse: \nWasher Basics\nStart Date: \n11/02/2026\nDue Date: \n12/31/2026\nContent #: \n4\nIn Progress", phone.Screen);
            Assert.True(phone.Screen.IndexOf("Live Maintenance") < phone.Screen.IndexOf("Safety Quiz"));

            // The fourth content item has incorrect answers to show.
            phone.Do("tap 4 btnViewResults");
            Assert.IsType<ClassroomIncorrectResultsPage>(phone.Page);
            Assert.Contains("Which output opens the drain?", phone.Screen);
            Assert.Contains("999 RPM", phone.Screen);

            // Two backs return to the list. Then the Completed view's first classroom opens its
            // first content's report.
            phone.Do("back", "back", "tap btnFilter", "tap 1 View", "tap 1 btnViewReport");
            Assert.Contains("[web wvReport] http://127.0.0.1:", phone.Screen);
            Assert.Contains("/acme/#/Reports/Viewer/History/H-301", phone.Screen);
        }

        [Fact]
        public void CertificatesResourcesAboutAndTheMenu()
        {
            Phone phone = Phone.LoggedIn().Do("menu");
            // ACME01 users get an Announcements entry. The IWF000 user further down gets a menu
            // without it.
            Assert.Contains("menu: Classroom | Certificates | Resources | Announcements | About | Logout", phone.Screen);
            phone.Do("menu Announcements");
            Assert.Contains("Safety week starts Monday: wear gloves at the chemical pumps. Don't use lift B today, café closed.", phone.Screen);

            phone.Do("menu Certificates");
            Assert.Contains("Certificates - jsmith", phone.Screen);
            Assert.Contains("09/15/2026", phone.Screen);
            phone.Do("tap 1 View Certificate");
            Assert.IsType<CertificatePage>(phone.Page);
            Assert.Contains("browser: http://127.0.0.1:", phone.Screen);
            Assert.Contains("/acme/#/Reports/Viewer/Content/K-301", phone.Screen);

            phone.Do("menu Resources");
            Assert.Contains("Resources - jsmith", phone.Screen);
            Assert.Contains("Machine Manuals", phone.Screen);
            phone.Do("tap 1 View Resources");
            Assert.IsType<ResourcePage>(phone.Page);
            Assert.Contains("Operating Manual", phone.Screen);
            // a course that is no resource of the user closes its page
            Page resource = phone.Page;
            // Pushing a ResourcePage for a course outside the user's resources must leave the same
            // page on top.
            Device.Run(() => phone.Page.Navigation.PushAsync(new ResourcePage("C-300")));
            Assert.Same(resource, phone.Page);

            phone.Do("menu About");
            Assert.Contains("Registration Code: ACME01", phone.Screen);
            Assert.Contains("Version: ", phone.Screen);

            phone.Do("menu Classroom");
            Assert.IsType<ClassroomListPage>(phone.Page);
            Assert.Contains("Classroom - Assigned - jsmith", phone.Screen);

            // Logout clears the stored token and _loggedIn. The registration code stays stored, so
            // logging in again needs no new registration.
            phone.Do("menu Logout");
            Assert.IsType<LoginPage>(phone.Page);
            Assert.Null(App.FENVOZOStorage.GetAuthenticationToken());
            Assert.False(App._loggedIn);
            phone.Do("type txtUsername jsmith", "type txtPassword wash123", "tap btnLogin");
            Assert.IsType<ClassroomListPage>(phone.Page);
            Assert.Contains("Classroom - Assigned - jsmith", phone.Screen);
            Assert.Contains("Chemical Dosing", phone.Screen);

            // This second phone registers with another company, and its user has no certificates.
            Phone other = new Phone().Do("tap btnRegCode", "type txtRegistrationCode IWF000", "tap btnRegister",
                                         "type txtUsername mlee", "type txtPassword spin456", "tap btnLogin", "menu");
            Assert.Contains("menu: Classroom | Certificates | Resources | About | Logout", other.Screen);
            other.Do("menu Certificates");
            Assert.Contains("No certificates to display at this time.", other.Screen);
        }
        /// <summary>
        /// Per content of a classroom list entry (list item, content item): what Android and iOS show,
        /// or the address the Launch button opens.
        /// </summary>
        private static readonly string[][] classroomContents =
        {
            new[] { "2", "1", "[web wvAndroid] HTML", "launch /viewer?authenticationToken=" },
            new[] { "2", "2", "[web wvAndroid] HTML", "launch WorkNoteContentItemId=K-102" },
            new[] { "2", "3", "[web wvAndroid] https://docs.google.com/gview?url=https%3A%2F%2Ffiles.classroom.example%2Fmanual.pdf", "[web wviOS] https://docs.google.com/gview?url=https%3A%2F%2Ffiles.classroom.example%2Fmanual.pdf" },
            new[] { "2", "4", "[web wvAndroid] https://files.classroom.example/scorm/index.html", "[web wviOS] https://files.classroom.example/scorm/index.html" },
            new[] { "1", "1", "launch WorkNoteContentItemId=K-201", "launch WorkNoteContentItemId=K-201" },
            new[] { "1", "2", "launch https://files.classroom.example/slides", "launch https://files.classroom.example/slides" },
            new[] { "1", "3", "launch https://files.classroom.example/dosing.pdf", "launch https://files.classroom.example/dosing.pdf" },
            new[] { "1", "4", "[web wvAndroid] https://files.classroom.example/walkthrough.mp4", "launch WorkNoteContentItemId=K-204" },
            new[] { "1", "5", "launch WorkNoteContentItemId=K-202", "launch WorkNoteContentItemId=K-202" }
        };

        /// <summary>
        /// Rows of classroomContents hold the list item, the content item, the Android expectation
        /// and the iOS expectation. A "launch " prefix means the test taps the platform's content
        /// button and expects the browser to open the rest of the string.
        /// </summary>
        [Fact]
        public void ClassroomAndResourceDisplayShowEachFormatOnEachPlatform()
        {
            // Api.OnPlatform clears the platform setting even when an assertion throws, so the
            // next platform always starts clean.
            foreach (string platform in new[] { "Android", "iOS" })
                Api.OnPlatform(platform, () =>
                {
                    // Column 2 holds the Android expectations and column 3 the iOS ones.
                    int column = platform == "Android" ? 2 : 3;
                    Phone phone = Phone.LoggedIn();
                    foreach (string[] content in classroomContents)
                    {
                        phone.Do("tap " + content[0] + " View", "tap " + content[1] + " btnViewContent");
                        Assert.IsType<ClassroomDisplayPage>(phone.Page);
                        string expected = content[column];
                        // For a launch row, the expected text becomes the address the browser
                        // shows.
                        if (expected.StartsWith("launch "))
                        {
                            phone.Do("tap btnContent" + platform);
                            Assert.Contains("browser: ", phone.Screen);
                            expected = expected.Substring("launch ".Length);
                        }
                        Assert.Contains(expected, phone.Screen);
                        // A launch can leave the display page already closed. Only otherwise is
                        // the extra back needed, so each row ends on the classroom list.
                        if (phone.Page is ClassroomDisplayPage) phone.Do("back");
                        phone.Do("back");
                    }

                    // Content 3 of classroom 2 is the manual PDF, and its Take Quiz button opens
                    // the vendor quiz for K-101.
                    phone.Do("tap 2 View", "tap 3 btnViewContent", "tap btnTakeQuiz" + platform);
                    Assert.Contains("https://classroom.vendor.example/acme/quiz/K-101", phone.Screen);

                    // after the SCORM content's own pages its quiz follows
                    phone.Do("back", "tap 4 btnViewContent");
                    // The SCORM page holds one web view per platform, named wvAndroid or wviOS.
                    WebView scorm = phone.Page.FindByName<WebView>("wv" + platform);
                    // The web view's source is moved through a second SCORM page and then to
                    // end.html within one device run. This mimics the content finishing its own
                    // pages.
                    Device.Run(() => { scorm.Source = "https://files.classroom.example/scorm/page2.html"; scorm.Source = "https://files.classroom.example/scorm/end.html"; });
                    // Reaching end.html must send the web view on to the quiz for K-104.
                    Assert.Equal("https://classroom.vendor.example/acme/quiz/K-104", ((UrlWebViewSource)scorm.Source).Url);

                    phone.Do("menu Resources", "tap 1 View Resources");
                    // The entry at index i is what content i+1 of the first resource shows.
                    string[] resources = { "HTML", "HTML", "https://docs.google.com/gview?url=https%3A%2F%2Ffiles.classroom.example%2Fmanual.pdf", "https://files.classroom.example/scorm/index.html" };
                    for (int i = 0; i < resources.Length; i++)
                    {
                        phone.Do("tap " + (i + 1) + " btnViewContent");
                        Assert.IsType<ResourceDisplayPage>(phone.Page);
                        Assert.Contains("[web wv" + platform + "] " + resources[i], phone.Screen);
                        phone.Do("back");
                    }

                    // a PDF without a quiz stays shown when Take Quiz is tapped
                    Phone other = new Phone().Do("tap btnRegCode", "type txtRegistrationCode IWF000", "tap btnRegister", "type txtUsername mlee", "type txtPassword spin456",
                                                 "tap btnLogin", "tap 1 View", "tap 1 btnViewContent", "tap btnTakeQuiz" + platform);
                    // mlee's first content is a PDF without a quiz, so after Take Quiz the screen
                    // still shows spin.pdf.
                    Assert.Contains("spin.pdf", other.Screen);
                });
        }
    }
}
