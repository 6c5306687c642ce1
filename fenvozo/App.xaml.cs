/*
 * Keeps the app-wide state as public statics that the pages read and write. At construction it
 * builds the storage and item manager, restores the saved company, user, token and announcement
 * values and then sets the main page. The four address properties pass through onServer, so an
 * environment setting can move them to another host while keeping their paths.
 */
using System;
using fenvozo.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
namespace fenvozo
{
    /// <summary>
    /// The application: the state every page reads and writes, restored from storage at start.
    /// </summary>
    public partial class App : Application
    {
        private static string baseUrl = "https://classroomapi.vendor.example";
        private static string restUrl = "https://classroomapi.vendor.example/api/";
        private static string plyrUrl = "https://mediaplayer.vendor.example/";
        private static string companyUrl;

        public static string _BaseUrl { get { return onServer(baseUrl); } set { baseUrl = value; } }
        public static string _RestUrl { get { return onServer(restUrl); } set { restUrl = value; } }
        public static string _PlyrUrl { get { return onServer(plyrUrl); } set { plyrUrl = value; } }
        public static string _companyUrl { get { return onServer(companyUrl); } set { companyUrl = value; } }
        public static string _RestAPIUrlDevExt = "/api";
        public static string _AppMode = "PROD";
        public static bool _debug = false;
        public static string _debugInfo = string.Empty;

        public static string _authToken;
        public static string _companyCode;
        public static string _companyName;
        public static string _userName;
        public static bool _loggedIn;
        public static bool _announcement;
        public static string _logo;
        public static CompanyItem _CompanyItem;

        public static ItemManager ItemManager { get; private set; }
        public static FENVOZOStorage FENVOZOStorage { get; private set; }

        public App()
        {
            InitializeComponent();

            FENVOZOStorage = new FENVOZOStorage();
            ItemManager = new ItemManager(new RestService());

            string storedCode = FENVOZOStorage.GetCompanyCode();
            // Only the part before the first '|' is kept as the code, so ABC|2 gives ABC; a
            // missing code stays null.
            _companyCode = storedCode == null ? null : storedCode.Split('|')[0];
            _companyUrl = FENVOZOStorage.GetCompanyUrl();
            _companyName = FENVOZOStorage.GetCompanyName();
            _userName = FENVOZOStorage.GetUserName();
            _authToken = FENVOZOStorage.GetAuthenticationToken();
            // Missing or unparsable text leaves the flag false.
            bool.TryParse(FENVOZOStorage.GetAnnouncement(), out _announcement);
            // Counts as logged in exactly when a non-empty token was stored.
            _loggedIn = !string.IsNullOrEmpty(_authToken);

            // Set last so that the pages built here, such as the menu reading _announcement, see
            // the restored state.
            MainPage = new MainPage();
        }

        /// <summary>
        /// The address with the scheme and host of the setting FENVOZO_SERVER, when it is made
        /// (its path kept); else the address itself.
        /// </summary>
        private static string onServer(string url)
        {
            string server = Environment.GetEnvironmentVariable("FENVOZO_SERVER");
            if (string.IsNullOrEmpty(server) || string.IsNullOrEmpty(url))
                return url;
            // The scheme and host part of url is cut off and the trimmed server value put in
            // front, so the rest address keeps its /api/ path on the new host; url must be
            // absolute for new Uri to parse it.
            return server.TrimEnd('/') + url.Substring(new Uri(url).GetLeftPart(UriPartial.Authority).Length);
        }
    }
}
