// Stand-in for Xamarin.GooglePlayServices.Ads (Android.Gms.Ads): an ad service that never fills an ad.
using System.Collections.Generic;
using Android.Content;
using Android.Gms.Ads.Initialization;
using Android.Views;

namespace Android.Gms.Ads
{
    public static class MobileAds
    {
        public static RequestConfiguration RequestConfiguration { get; set; }

        public static void Initialize(Context context, IOnInitializationCompleteListener listener)
        {
            // The listener is called at once, before Initialize returns. The real SDK reports
            // completion later, once start-up has finished.
            listener.OnInitializationComplete(new InitializationStatus());
        }
    }

    public class RequestConfiguration : Java.Lang.Object
    {
        private RequestConfiguration(IList<string> testDeviceIds)
        {
            TestDeviceIds = testDeviceIds;
        }

        public IList<string> TestDeviceIds { get; }

        public class Builder : Java.Lang.Object
        {
            private IList<string> testDeviceIds = new List<string>();

            public Builder SetTestDeviceIds(IList<string> testDeviceIds)
            {
                this.testDeviceIds = testDeviceIds;
                return this;
            }

            public RequestConfiguration Build() => new RequestConfiguration(testDeviceIds);
        }
    }

    public class AdRequest : Java.Lang.Object
    {
        private AdRequest() { }

        public class Builder : Java.Lang.Object
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize : Java.Lang.Object
    {
        // The standard banner height; a width of -1 means the full width.
        private const int BannerHeight = 50;

        private AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }
        public int Height { get; }

        /// <summary>
        /// Every adaptive size here has a fixed height of 50 whatever the width. The real SDK works
        /// out the height from the width and the device.
        /// </summary>
        public static AdSize GetPortraitAnchoredAdaptiveBannerAdSize(Context context, int width) => new AdSize(width, BannerHeight);
        public static AdSize GetLandscapeAnchoredAdaptiveBannerAdSize(Context context, int width) => new AdSize(width, BannerHeight);
        public static AdSize GetCurrentOrientationAnchoredAdaptiveBannerAdSize(Context context, int width) => new AdSize(width, BannerHeight);
    }

    public class AdError : Java.Lang.Object
    {
        public AdError(int code, string message, string domain)
        {
            Code = code;
            Message = message;
            Domain = domain;
        }

        public int Code { get; }
        public string Message { get; }
        public string Domain { get; }
    }

    public class LoadAdError : AdError
    {
        public LoadAdError(int code, string message, string domain) : base(code, message, domain) { }
    }

    public abstract class AdListener : Java.Lang.Object
    {
        public virtual void OnAdLoaded() { }
        public virtual void OnAdFailedToLoad(LoadAdError p0) { }
    }

    public abstract class AdLoadCallback : Java.Lang.Object
    {
        public virtual void OnAdFailedToLoad(LoadAdError p0) { }
        public virtual void OnAdLoaded(Java.Lang.Object p0) { }
    }

    public abstract class FullScreenContentCallback : Java.Lang.Object
    {
        public virtual void OnAdDismissedFullScreenContent() { }
        public virtual void OnAdFailedToShowFullScreenContent(AdError p0) { }
        public virtual void OnAdShowedFullScreenContent() { }
    }

    public class AdView : ViewGroup
    {
        public AdView(Context context) : base(context) { }

        public AdSize AdSize { get; set; }
        public string AdUnitId { get; set; }
        public AdListener AdListener { get; set; }

        // The last request asked for.
        public AdRequest Request { get; private set; }

        // No ad is ever filled here: the load fails at once with the SDK's "no fill" error.
        public void LoadAd(AdRequest request)
        {
            Request = request;
            AdListener?.OnAdFailedToLoad(new LoadAdError(3, "No fill.", "com.google.android.gms.ads"));
        }

        /// <summary>
        /// Pause and Destroy do nothing here, while the real AdView pauses or frees the loaded ad.
        /// </summary>
        public void Pause() { }

        public void Destroy() { }
    }
}
