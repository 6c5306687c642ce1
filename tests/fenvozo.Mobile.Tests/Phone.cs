using System;
using System.IO;
using Xamarin.Forms;
using Xunit;

namespace fenvozo.Mobile.Tests
{
    /// <summary>
    /// The app started on the text device against the API stand-in, as the example host starts it.
    /// </summary>
    public class Phone
    {
        private readonly TextDevice device;

        /// <summary>Start the app; a new phone has nothing stored yet.</summary>
        public Phone(bool newPhone = true)
        {
            // Reading Api.Server runs Api's static constructor, so the server and environment are
            // ready before the app starts.
            Assert.NotNull(Api.Server);
            if (newPhone)
            {
                // A new property file starts the phone with nothing stored. The static debug flag
                // and mode are reset because an earlier test may have changed them.
                Environment.SetEnvironmentVariable("FENVOZO_PROPERTIES", Path.Combine(Path.GetTempPath(), "fenvozo-tests-" + Guid.NewGuid().ToString("N") + ".json"));
                App._debug = false;
                App._AppMode = "PROD";
            }
            // The app reads the current file again, so a phone made with false sees what the
            // previous phone stored.
            PropertyStore.Reload();
            device = new TextDevice(() => new App());
            Screen = device.Render();
        }

        /// <summary>What the phone shows after the last command.</summary>
        public string Screen { get; private set; }

        public Page Page { get { return device.CurrentPage; } }

        public Phone Do(params string[] commands)
        {
            foreach (string command in commands)
                Screen = device.Execute(command);
            return this;
        }

        /// <summary>A new phone registered with ACME01 and logged in as jsmith, on the classroom list.</summary>
        public static Phone LoggedIn()
        {
            return new Phone().Do("tap btnRegCode", "type txtRegistrationCode ACME01", "tap btnRegister",
                                  "type txtUsername jsmith", "type txtPassword wash123", "tap btnLogin");
        }
    }
}
