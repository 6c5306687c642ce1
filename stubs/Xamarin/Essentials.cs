// Stand-in for Xamarin.Essentials, which no registry here serves: the device facts and the browser
// that the fenvozo app asks for. The platform comes from the setting FENVOZO_PLATFORM (Android by
// default, iOS for the iOS branches); the browser keeps the addresses it was asked to open.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public struct DevicePlatform
    {
        private readonly string name;
        public DevicePlatform(string name) { this.name = name; }
        public override string ToString() { return name; }
    }

    public static class DeviceInfo
    {
        public static DevicePlatform Platform
        {
            get { return new DevicePlatform(Environment.GetEnvironmentVariable("FENVOZO_PLATFORM") ?? "Android"); }
        }
    }

    public struct DisplayInfo
    {
        public DisplayInfo(double width, double height) { Width = width; Height = height; }
        public double Width { get; }
        public double Height { get; }
    }

    public static class DeviceDisplay
    {
        public static DisplayInfo MainDisplayInfo { get { return new DisplayInfo(1080, 1920); } }
    }

    /// <summary>Version of the app: the version of the assembly that started it.</summary>
    public static class VersionTracking
    {
        private static Version version { get { return (Assembly.GetEntryAssembly() ?? typeof(VersionTracking).Assembly).GetName().Version; } }
        public static string CurrentVersion { get { return version.Major + "." + version.Minor; } }
        public static string CurrentBuild { get { return version.Build.ToString(); } }
    }

    public enum BrowserLaunchMode { SystemPreferred }
    public enum BrowserTitleMode { Default, Show, Hide }

    public class BrowserLaunchOptions
    {
        public BrowserLaunchMode LaunchMode { get; set; }
        public BrowserTitleMode TitleMode { get; set; }
    }

    public static class Browser
    {
        /// <summary>Addresses the app asked the browser to open, for the host to show.</summary>
        public static readonly List<string> Opened = new List<string>();

        public static Task OpenAsync(string uri, BrowserLaunchOptions options)
        {
            Opened.Add(uri);
            return Task.CompletedTask;
        }
    }
}
