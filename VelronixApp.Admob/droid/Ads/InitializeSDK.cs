/*
 * Init is the Android ad layer's startup entry point. It starts the Mobile Ads SDK and copies the
 * debug flag and test device id into AdController. It stores the activity that interstitials are
 * shown on and initializes UserDialogs with it.
 */
using Android.App;
using Android.Content;
using Android.Gms.Ads;
using Android.Gms.Ads.Initialization;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xamarin.Forms;
using Android.Graphics;
using Android.Util;
using Xamarin.Forms.Platform.Android;
using Acr.UserDialogs;

namespace SelraDex.Admob.droid.Ads
{
    public static class Initialize
    {
        /// <summary>
        /// Read by InterstitialDroid.ShowAd as the host activity for Show.
        /// </summary>
        public static Activity MainActivity;
        public static void Init(Activity mainActivity,bool isDebuging = false, string TestDeviceId = "")
        {
            var listener = new InitializationListener();
            MobileAds.Initialize(mainActivity, listener);
            AdController.AndroidTestDeviceId = TestDeviceId;
            AdController.IsDebugMode = isDebuging;
            MainActivity = mainActivity;
            UserDialogs.Init(mainActivity);
        }
        /// <summary>
        /// Lets a recreated activity replace the stored one without re-initializing the SDK.
        /// </summary>
        public static void UpdateMainActivity(Activity mainActivity)
        {
            MainActivity = mainActivity;
        }
    }
}
