// Stand-in for Plugin.LatestVersion: the store's latest version is the installed one unless a test sets another.
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Plugin.LatestVersion
{
    public interface ILatestVersion
    {
        string InstalledVersionNumber { get; }
        Task<string> GetLatestVersionNumber();
        Task OpenAppInStore();
    }

    public class LatestVersionImplementation : ILatestVersion
    {
        // The version the store offers; null means the installed one.
        public string StoreVersion { get; set; }

        public string InstalledVersionNumber => AppInfo.VersionString;

        public Task<string> GetLatestVersionNumber()
        {
            return Task.FromResult(StoreVersion ?? InstalledVersionNumber);
        }

        public Task OpenAppInStore()
        {
            return Browser.OpenAsync(new Uri("market://details?id=" + AppInfo.PackageName), BrowserLaunchMode.External);
        }
    }

    public static class CrossLatestVersion
    {
        public static bool IsSupported => true;

        public static ILatestVersion Current { get; } = new LatestVersionImplementation();
    }
}
