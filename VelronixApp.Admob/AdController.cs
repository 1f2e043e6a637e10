/*
 * Holds app-wide ad settings as static state: whether all ads or only full-screen ads are removed,
 * whether the app is paused, a debug flag, and test and interstitial unit ids. OnSleep and
 * OnResume set the paused flag and raise AppPauseStateChanged. A handler subscribed in the static
 * constructor writes the received value back into AppPaused. The two removal flags have private
 * setters, so outside code changes them only through the Set methods.
 */
using System;

namespace SelraDex.Admob
{
    public static class AdController
    {              
        #region "Properties"
        public const string DebugLogTag = "SelraDexAdmob";

        /// <summary>
        /// Runs before any member is first used: test ids start as empty strings and all flags as
        /// false, while the interstitial unit ids stay null until assigned.
        /// </summary>
        static AdController()
        {
            AndroidTestDeviceId = "";
            iOSBannerTestId = "";
            AllAdsRemoved = false;
            FullScreenAdsRemoved = false;
            AppPaused = false;
            IsDebugMode = false;

            AppPauseStateChanged += AdController_AppPauseStateChanged;
        }

        private static void AdController_AppPauseStateChanged(object sender, bool e)
        {
            AppPaused = e;
        }

        public static bool IsDebugMode { get; set; }

        public static void OnSleep()
        {
            AppPaused = true;

            // The sender is null because the class is static; every subscriber, including the
            // static constructor's handler, receives the new paused value.
            AppPauseStateChanged?.Invoke(null, AppPaused);
        }

        public static void OnResume()
        {
            AppPaused = false;

            AppPauseStateChanged?.Invoke(null, AppPaused);
        }

        public static void SetAllAdsRemovedStatus(bool isremoved)
        {
            AllAdsRemoved = isremoved;
        }

        public static void SetFullScreenAdsRemovedStatus(bool isremoved)
        {
            FullScreenAdsRemoved = isremoved;
        }

        public static bool AllAdsRemoved { get; private set; }

        public static bool FullScreenAdsRemoved { get; private set; }

        public static bool AppPaused { get; private set; }

        public static event EventHandler<bool> AppPauseStateChanged;

        public static string AndroidTestDeviceId { get; set; }

        public static string AndroidInterstitialUnitId { get; set; }

        public static string IosInterstitialUnitId { get; set; }

        public static string iOSBannerTestId { get; set; }
        #endregion
    }
}
