/*
 * Central constants for the app: social-account IDs and web URLs, a share link, two code strings,
 * and per-platform ad unit ID strings. Each unit ID property checks Device.RuntimePlatform on
 * every read. It returns the Android string, the iOS string, or an empty string on any other
 * platform, so callers always get the value for the running OS and nothing is cached.
 */
using Xamarin.Forms;

namespace FrontSeat.Helper
{
    public static class Common
    {
        /// <summary>
        /// Each ID and URL pair matches the two arguments of DeviceUtility.OpenTwitter, OpenInsta
        /// and OpenFB. The ID is put into the app's URI scheme, and the URL is opened in the
        /// browser if that URI cannot be launched.
        /// </summary>
        public const string TwitterUserID = "TWITTER_USER_ID";
        public const string TwitterUserUrl = "https://twitter.com/sampleapps";
        public const string FbUserID = "FACEBOOK_PAGE_ID";
        public const string FbUserUrl = "https://www.facebook.com/sampleapps/";
        /// <summary>
        /// DeviceUtility builds the Instagram URI with username=, so this value is read as a
        /// username rather than a numeric ID; it matches the path segment of the URL below.
        /// </summary>
        public const string InstaUserID = "sampleapps_";
        public const string InstaUserUrl = "https://www.instagram.com/sampleapps_/";
        public const string ShareAppUrl = "http://onelink.to/frontseat";

        /// <summary>
        /// These are const, so their values are copied into every referencing call site at compile
        /// time; changing a value means rebuilding whatever uses it.
        /// </summary>
        public const string RemoveAllAdsCode = "removeallads";
        public const string RemoveFullScreenAdsCode = "removefullscreenads";

        /// <summary>
        /// Chooses by platform on every read, not once: Android and iOS get their own strings, and
        /// any other platform gets an empty ID.
        /// </summary>
        public static string CalculationBannerUnitId
        {
            get
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    return "ADMOB_ANDROID_CALCULATION_BANNER_UNIT_ID";
                }
                else if (Device.RuntimePlatform == Device.iOS)
                {
                    return "ADMOB_IOS_CALCULATION_BANNER_UNIT_ID";
                }
                // Reached only on platforms other than Android and iOS; ad code there receives an
                // empty string.
                return "";
            }
        }

        public static string HomePageUnitId
        {
            get
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    return "ADMOB_ANDROID_HOME_PAGE_UNIT_ID";
                }
                else if (Device.RuntimePlatform == Device.iOS)
                {
                    return "ADMOB_IOS_HOME_PAGE_UNIT_ID";
                }
                return "";
            }
        }

        public static string SettingsUnitId
        {
            get
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    return "ADMOB_ANDROID_SETTINGS_UNIT_ID";
                }
                else if (Device.RuntimePlatform == Device.iOS)
                {
                    return "ADMOB_IOS_SETTINGS_UNIT_ID";
                }
                return "";
            }
        }

        public static string TimesTableUnitId
        {
            get
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    return "ADMOB_ANDROID_TIMES_TABLE_UNIT_ID";
                }
                else if (Device.RuntimePlatform == Device.iOS)
                {
                    return "ADMOB_IOS_TIMES_TABLE_UNIT_ID";
                }
                return "";
            }
        }

        public static string HistoryUnitId
        {
            get
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    return "ADMOB_ANDROID_HISTORY_UNIT_ID";
                }
                else if (Device.RuntimePlatform == Device.iOS)
                {
                    return "ADMOB_IOS_HISTORY_UNIT_ID";
                }
                return "";
            }
        }

        public static string AboutUnitId
        {
            get
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    return "ADMOB_ANDROID_ABOUT_UNIT_ID";
                }
                else if (Device.RuntimePlatform == Device.iOS)
                {
                    return "ADMOB_IOS_ABOUT_UNIT_ID";
                }
                return "";
            }
        }

        public static string InterstitialUnitId
        {
            get
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    return "ADMOB_ANDROID_INTERSTITIAL_UNIT_ID";
                }
                else if (Device.RuntimePlatform == Device.iOS)
                {
                    return "ADMOB_IOS_INTERSTITIAL_UNIT_ID";
                }
                return "";
            }
        }

        /// <summary>
        /// Uses the same platform test as the named unit properties but returns fixed ID strings,
        /// so any banner placement can swap its own property for this one without other changes.
        /// </summary>
        public static string BannerTestUnitId
        {
            get
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    return "ca-app-pub-3940256099942544/6300978111";
                }
                else if (Device.RuntimePlatform == Device.iOS)
                {
                    return "ca-app-pub-3940256099942544/2934735716";
                }
                return "";
            }
        }

        /// <summary>
        /// Follows the same Android, iOS or empty pattern as the other unit properties; note the
        /// suffix is ID, not Id.
        /// </summary>
        public static string FeedbackViewUnitID
        {
            get
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    return "ADMOB_ANDROID_FEEDBACK_UNIT_ID";
                }
                else if (Device.RuntimePlatform == Device.iOS)
                {
                    return "ADMOB_IOS_FEEDBACK_UNIT_ID";
                }
                return "";
            }
        }
    }
}
