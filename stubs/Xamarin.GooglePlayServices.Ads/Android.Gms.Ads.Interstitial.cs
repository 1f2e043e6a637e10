// Stand-in for Xamarin.GooglePlayServices.Ads (Android.Gms.Ads.Interstitial): a full-screen ad; none ever loads here.
using Android.App;

namespace Android.Gms.Ads.Interstitial
{
    public class InterstitialAd : Java.Lang.Object
    {
        public FullScreenContentCallback FullScreenContentCallback { get; set; }

        public void Show(Activity activity)
        {
            FullScreenContentCallback?.OnAdShowedFullScreenContent();
            FullScreenContentCallback?.OnAdDismissedFullScreenContent();
        }
    }
}
