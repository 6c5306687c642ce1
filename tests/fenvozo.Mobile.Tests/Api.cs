using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

// the app's state is static and its settings are the process's: no test runs beside another
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace fenvozo.Mobile.Tests
{
    /// <summary>
    /// The classroom API stand-in, started once in this process on a free loopback port, and the
    /// settings that point the app at it and keep its properties in a file of the tests' own.
    /// </summary>
    public static class Api
    {
        static Api()
        {
            // Port 0 asks the OS for a free loopback port. The listener holds it only long enough
            // to read the number, then stops so the server can bind that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            ClassroomApi.Server.Start(port);
            // The app reads its server address and property file from these variables. They are
            // set here, before any test can read Server.
            Environment.SetEnvironmentVariable("FENVOZO_SERVER", "http://127.0.0.1:" + port);
            // Each process gets a new file name, so nothing stored by an earlier run is read.
            Environment.SetEnvironmentVariable("FENVOZO_PROPERTIES", Path.Combine(Path.GetTempPath(), "fenvozo-tests-" + Guid.NewGuid().ToString("N") + ".json"));
            Server = "http://127.0.0.1:" + port;
        }

        public static string Server { get; private set; }

        /// <summary>Log the user in through RestService, as LoginPage does, keeping the token in App.</summary>
        public static LoginItem Login(string userName, string password)
        {
            LoginItem login = new RestService().Login(userName, password).Result;
            // A failed login sets the token to null rather than leaving the previous user's token
            // in place.
            App._authToken = login == null ? null : login.authenticationToken;
            return login;
        }

        /// <summary>Run an action with the platform setting of the stand-in device, then set it back.</summary>
        public static void OnPlatform(string platform, Action action)
        {
            Environment.SetEnvironmentVariable("FENVOZO_PLATFORM", platform);
            // The variable is cleared in finally even when an assertion inside fails, so later
            // tests see no platform set.
            try { action(); }
            finally { Environment.SetEnvironmentVariable("FENVOZO_PLATFORM", null); }
        }
    }
}
