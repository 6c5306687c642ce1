/*
 * Exercises the mobile app's data layer end to end against the server whose address Api.Server
 * holds: company-code registration, login, company data, work notes, classroom content, the media
 * player, certificates, password reset and user registration. Most tests log in through Api.Login
 * before asking for data, and the expected values change with the account, so the requests run
 * under the session that login sets. Every call is awaited by blocking on .Result, so it finishes
 * before the next assertion. Failure cases sit next to success cases to pin down whether a miss
 * yields null, an empty item, an empty string, false or an error message.
 */
using System;
using System.Linq;
using Xunit;

namespace fenvozo.Mobile.Tests
{
    /// <summary>
    /// RestService, ItemManager and HelperSimple as the pages call them, against the API stand-in.
    /// </summary>
    public class RestServiceTests
    {
        /// <summary>
        /// xUnit builds a new instance of this class for every test, so each test gets its own
        /// ItemManager over its own RestService; the login session still reaches separate
        /// RestService objects, as later tests show.
        /// </summary>
        private readonly ItemManager itemManager = new ItemManager(new RestService());

        [Fact]
        public void RegistersACompanyCodeAndLogsInOnEachPlatform()
        {
            Assert.NotNull(Api.Server);
            // Api.OnPlatform runs the block once per platform name, and every assertion must pass
            // under both.
            foreach (string platform in new[] { "Android", "iOS" })
                Api.OnPlatform(platform, () =>
                {
                    CompanyItemCode company = itemManager.RegisterCompanyCode("ACME01").Result;
                    Assert.Equal("https://classroom.vendor.example/acme", company.host);
                    Assert.Equal("6d1c6a52-9b7e-4c39-9a47-1c2f0e6d8a11", company.guid);
                    // An unknown code does not return null: it yields an item whose host is null,
                    // unlike a failed login below, which returns null itself.
                    Assert.Null(itemManager.RegisterCompanyCode("NOPE99").Result.host);

                    LoginItem login = itemManager.Login("jsmith", "wash123").Result;
                    Assert.Equal("Acme Laundry Services", login.companyName);
                    // The token is checked only by its length, 32 characters, not by its value.
                    Assert.Equal(32, login.authenticationToken.Length);
                    Assert.Null(itemManager.Login("jsmith", "wrong").Result);
                });
        }

        [Fact]
        public void CompanyItemCarriesTheAnnouncementFlagAndTheAnnouncementText()
        {
            Api.Login("jsmith", "wash123");
            // Both arguments are empty, yet the result follows the logged-in account, so the
            // company is picked by the session, not by these parameters.
            CompanyItem company = itemManager.GetCompanyItemTaskAsync("", "").Result;
            Assert.Equal("Acme Laundry Services", company.companyName);
            Assert.True(company.announcements);
            // A fresh RestService fetches the text, so the announcement comes from the session
            // rather than from the ItemManager's own service.
            Assert.Equal("Safety week starts Monday: wear gloves at the chemical pumps. Don't use lift B today, café closed.", new RestService().RefreshCompanyAnnouncementDataAsync().Result);

            Api.Login("mlee", "spin456");
            Assert.False(itemManager.GetCompanyItemTaskAsync("", "").Result.announcements);
            // An account without announcements gets an empty string, not null.
            Assert.Equal("", new RestService().RefreshCompanyAnnouncementDataAsync().Result);

            // With a token no account holds, the call still returns an item, only with a null
            // company name, instead of throwing.
            App._authToken = "unknown";
            Assert.Null(itemManager.GetCompanyItemTaskAsync("", "").Result.companyName);
        }

        [Fact]
        public void WorkNotesAreOrderedAndTheirContentsFormatted()
        {
            Api.Login("jsmith", "wash123");
            // The notes come back as W-2 then W-1, so the order is set by the service, not by the
            // id; assigned[1] below is W-1.
            var assigned = itemManager.GetWorkNoteItemTasksAsync(2, false).Result;
            Assert.Equal(new[] { "W-2", "W-1" }, assigned.Select(T => T.workNoteId).ToArray());
            Assert.Equal(new[] { "Not Started", "In Progress" }, assigned.Select(T => T.statusString).ToArray());
            ContentItem manual = assigned[1].contents[0];
            // durationFormatString renders the duration as hours, minutes and seconds, two digits
            // each.
            Assert.Equal("00:12:30", manual.durationFormatString);
            // urlPlusFormat joins url, format and content id with '|', while contentIdPlusFormat
            // puts the id first and leaves out the url.
            Assert.Equal("https://files.classroom.example/manual.pdf|RAW PDF|K-101", manual.urlPlusFormat);
            Assert.Equal("K-101|RAW PDF", manual.contentIdPlusFormat);
            Assert.True(manual.isComplete);
            Assert.True(assigned[1].contents[3].hasIncorrectSummaryResults);
            // The second content counts as complete yet is not shown as complete, so the two flags
            // are worked out separately.
            Assert.True(assigned[1].contents[1].isComplete);
            Assert.False(assigned[1].contents[1].isCompleteView);

            // The first argument selects which notes come back; with 1 and the flag false only W-3
            // is returned, and setting the flag switches to the resource notes, where W-4 is
            // Complete.
            Assert.Equal(new[] { "W-3" }, itemManager.GetWorkNoteItemTasksAsync(1, false).Result.Select(T => T.workNoteId).ToArray());
            var resources = itemManager.GetWorkNoteItemTasksAsync(1, true).Result;
            Assert.Equal(new[] { "W-4" }, resources.Select(T => T.workNoteId).ToArray());
            Assert.Equal("Complete", resources[0].statusString);
        }

        [Fact]
        public void ClassroomContentTakesItsFormatsFromTheCourseContentList()
        {
            Api.Login("jsmith", "wash123");
            ContentClassroomItem classroom = itemManager.GetContentClassroomItemTasksAsync("C-200", "W-2").Result;
            // Formats appear as the course content list gives them, in list order, with the RAW
            // prefix on some entries and not on others.
            Assert.Equal(new[] { "RAW YOUTUBE", "RAW VIMEO", "PDF", "VIDEO", "PRESENTATION" }, classroom.contents.Select(T => T.format).ToArray());
            Assert.Equal("K-202|RAW VIMEO", classroom.contents[1].contentIdPlusFormat);
            Assert.Equal("00:06:15", classroom.contents[1].durationFormatString);
        }

        [Fact]
        public void MediaPlayerISpringIncorrectAnswersAndCertificatesOfTheUser()
        {
            Api.Login("jsmith", "wash123");
            MediaPlayerItem player = itemManager.GetMediaPlayerItemTaskAsync("2", "K-102").Result;
            // The four fields are compared as one array, so a single assertion covers the whole
            // player item.
            Assert.Equal(new[] { "https://files.classroom.example/loading.mp4", "RAW VIDEO", "play,progress,volume", "Washer Basics" },
                         new[] { player.viewerUrl, player.type, player.videoControls, player.assignmentName });
            Assert.True(player.showQuiz);

            RestService rest = new RestService();
            Assert.Equal("https://classroom.vendor.example/acme/ispring/K-205", rest.LoadiSpringClassContent("K-205").Result.contentUrl);
            // LoadiSpringClassURL returns the JSON text itself, whose contentUrl matches what
            // LoadiSpringClassContent parses into an object.
            Assert.Contains("\"contentUrl\":\"https://classroom.vendor.example/acme/ispring/K-205\"", rest.LoadiSpringClassURL("K-205").Result);

            var incorrect = itemManager.GetIncorrectAnswerItemDataAsync("H-104").Result;
            Assert.Equal(new[] { "Which output opens the drain?", "Highest spin speed?" }, incorrect.Select(T => T.question).ToArray());

            var certificates = itemManager.GetCertificateItemTasksAsync().Result;
            Assert.Equal(new[] { "09/15/2026" }, certificates.Select(T => T.completionDate).ToArray());
            Assert.Equal("Spin Speeds", certificates[0].contentName);

            Api.Login("mlee", "spin456");
            // For the second account the same request yields an item with a null viewerUrl rather
            // than null or an error.
            Assert.Null(itemManager.GetMediaPlayerItemTaskAsync("2", "K-102").Result.viewerUrl);
            // No certificates gives an empty list, not null.
            Assert.Empty(itemManager.GetCertificateItemTasksAsync().Result);
        }

        [Fact]
        public void ResetsPasswordsRegistersUsersAndFindsActiveUsers()
        {
            Assert.NotNull(Api.Server);
            Assert.True(itemManager.ResetPasswordByEmail("jsmith@acme.example", "ACME01").Result);
            // The same email with another company code fails, so the reset depends on both.
            Assert.False(itemManager.ResetPasswordByEmail("jsmith@acme.example", "IWF000").Result);
            // no server: the reset fails
            Environment.SetEnvironmentVariable("FENVOZO_SERVER", "http://127.0.0.1:1");
            // The address points at port 1 on the local machine, where nothing is expected to
            // listen, so the reset must report false rather than throw; the finally restores the
            // variable because it is process-wide and later calls need the real server.
            try { Assert.False(itemManager.ResetPasswordByEmail("jsmith@acme.example", "ACME01").Result); }
            finally { Environment.SetEnvironmentVariable("FENVOZO_SERVER", Api.Server); }

            UserItem newUser = new UserItem() { FirstName = "Ann", LastName = "Park", UserName = "apark", Password = "rinse789", EmailValue = "apark@acme.example" };
            UserItem created = itemManager.RegisterNewUser("ACME01", newUser).Result;
            Assert.Null(created.ErrorMessage);
            Assert.Equal("apark", created.UserName);
            // Registration takes effect at once: the new credentials log in.
            Assert.NotNull(Api.Login("apark", "rinse789"));
            // Registering the same user again does not throw; the conflict comes back in
            // ErrorMessage.
            Assert.Contains("apark is already taken", itemManager.RegisterNewUser("ACME01", newUser).Result.ErrorMessage);

            HelperSimple helper = new HelperSimple();
            // ActiveUser matches the user name regardless of case.
            Assert.True(helper.ActiveUser(new UserItem() { UserName = "JSMITH" }));
            Assert.False(helper.ActiveUser(new UserItem() { UserName = "nobody" }));
        }
    }
}
