/*
 * Static helpers built on Xamarin.Essentials and plugins. They open social profiles in their
 * native apps with a browser fallback, copy and share text or files, check the store for a newer
 * version, request a store review, and keep a session counter in Preferences. Most of the
 * Task-returning helpers catch every exception and return false instead of throwing. Callers
 * cannot await the async void openers or ChecklatestVersion. IsDebugMode starts false and changes
 * only through Initialise.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Plugin.LatestVersion;
using Acr.UserDialogs;
using Plugin.StoreReview;

namespace SelraDex.Core.Shared.Utility
{
    public static class Device
    {
        static Device() { IsDebugMode= false; }

        static public void Initialise(bool isDebug)
        {
            IsDebugMode = isDebug;
        }

        static async public void OpenTwitter(string twitterUserId,string TwitterUserUrl)
        {
            Uri uri = new Uri("twitter://user?user_id=" + twitterUserId);
            await OpenApp(uri, TwitterUserUrl);
        }

        public static bool IsDebugMode { get; private set; }

        static async public void OpenInsta(string InstaUserId, string InstaUserUrl)
        {
            Uri uri = new Uri("instagram://user?username=" + InstaUserId);
            await OpenApp(uri,InstaUserUrl);
        }

        static async public void OpenFbPage(string FbUserId, string FbUserUrl)
        {
            Uri uri = new Uri("fb://page/" + FbUserId);
            await OpenApp(uri, FbUserUrl);
        }

        /// <summary>
        /// Returns false instead of throwing if the platform clipboard call fails.
        /// </summary>
        static async public Task<bool> CopyToClipBoard(string text)
        {
            try
            {
                await Clipboard.SetTextAsync(text);
                return true;
            }
            catch { return false; }
        }


        static public long AppSessionCount
        {
            // Stored as a long under the property's own name. If nothing is stored, the count
            // reads as 0.
            get => Preferences.Get(nameof(AppSessionCount), 0L);
            set => Preferences.Set(nameof(AppSessionCount), value);
        }

        static public void UpdateAppSession()
        {
            // Reads the stored count and writes back one more, so each call raises the persisted
            // value by one.
            AppSessionCount++;
        }

        static async public void ChecklatestVersion()
        {
            if (CrossLatestVersion.IsSupported)
            {
                try
                {
                    // A string that is not a dotted version makes new Version throw, and the empty
                    // catch then skips the prompt silently. For example, latest 1.2.0 against
                    // installed 1.1.5 compares greater and shows the dialog, while equal versions
                    // show nothing.
                    Version latestVersion = new Version(await CrossLatestVersion.Current.GetLatestVersionNumber());
                    Version installedVersion = new Version(CrossLatestVersion.Current.InstalledVersionNumber);

                    if (latestVersion.CompareTo(installedVersion) > 0)
                    {
                        bool ok = await UserDialogs.Instance.ConfirmAsync("There's a new update for this app in the store that brings new features. Would you like to Update Now?", "New Version Available", "Update Now", "Not Now");
                        if (ok)
                        {
                            await CrossLatestVersion.Current.OpenAppInStore();
                        }
                    }
                }
                catch { }
            }
        }

        static async public Task<bool> ShowRatePopup()
        {
            try
            {
                if (CrossStoreReview.IsSupported)
                {
                    // The bool argument passed to RequestReview is true only when IsDebugMode is
                    // set.
                    if (IsDebugMode)
                    {
                        await CrossStoreReview.Current.RequestReview(true);

                    }
                    else
                    {
                        await CrossStoreReview.Current.RequestReview(false);
                    }
                    // True only means the review request was made. It says nothing about whether
                    // the user actually left a review.
                    return true;
                }
                return false;
            }
            catch { return false; }
        }

        static bool UserHasRated
        {
            get => Preferences.Get(nameof(UserHasRated), false);
            set => Preferences.Set(nameof(UserHasRated), value);
        }



        static public string AppVersion
        {
            get => AppInfo.VersionString;
        }

        static async public Task<bool> ShareText(string uri,string title)
        { 
            try
            {

                var request = new ShareTextRequest { Uri = uri };
                request.Title = title;
                await Share.RequestAsync(request);
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Only full internet access counts, so constrained or local-only access reports false.
        /// </summary>
        static public bool IsNetworkConnected() {return Connectivity.NetworkAccess == NetworkAccess.Internet; }

        static async public Task<bool> ShareFile(string FilePath,string title)
        {
            try
            {
                // Any failure while building the file request or sharing it returns false.
                var request = new ShareFileRequest
                {
                    File = new ShareFile(FilePath)
                };
                request.Title = title;
                await Share.RequestAsync(request);
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// TryOpenAsync returns false when nothing can open the app scheme. In that case the web
        /// link opens in the system-preferred browser. A malformed link makes new Uri throw at that
        /// point.
        /// </summary>
        static async private Task OpenApp(Uri uri, string link)
        {
            bool launched = await Launcher.TryOpenAsync(uri);
            if (!launched)
                await OpenBrowser(new Uri(link));
        }


        static async public Task OpenBrowser(Uri uri)
        {
            await Browser.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
        }

    }
}
