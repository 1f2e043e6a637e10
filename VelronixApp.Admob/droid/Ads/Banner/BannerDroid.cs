/*
 * Renders a Forms BannerAd on Android as a Google Mobile Ads AdView sized as an anchored adaptive
 * banner, and sets the element's HeightRequest to the ad height. A banner is requested once per
 * new element, after a Renderer or AdUnitId property change that brings a non-empty id. It is
 * requested again on each display orientation change and each AdController resume. A pause pauses
 * the view and collapses the element to zero height. Display and pause subscriptions made in the
 * constructor are removed in Dispose. BannerListener relays SDK load results as .NET events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Android.Gms.Ads;
using Android.Gms.Ads.Interstitial;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Java.Lang;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(SelraDex.Admob.BannerAd), typeof(SelraDex.Admob.droid.Ads.Banner.BannerDroid))]

namespace SelraDex.Admob.droid.Ads.Banner
{
    public class BannerDroid : ViewRenderer<BannerAd, AdView>
    {
        /// <summary>
        /// Current native view; each request destroys the previous one and replaces it.
        /// </summary>
        AdView adview;
        /// <summary>
        /// Set in OnElementChanged and cleared by the first qualifying property change, so later
        /// AdUnitId changes on the same element do not rebuild the banner.
        /// </summary>
        bool IsOnNewElement = false;
        /// <summary>
        /// Last seen orientation, used to ignore display-info changes that are not rotations.
        /// </summary>
        Xamarin.Essentials.DisplayOrientation orientation;

        public BannerDroid(Android.Content.Context context) : base(context)
        {
            orientation = Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Orientation;
            Xamarin.Essentials.DeviceDisplay.MainDisplayInfoChanged += DeviceDisplay_MainDisplayInfoChanged;
            AdController.AppPauseStateChanged += AdController_AppPauseStateChanged;
        }

        private void AdController_AppPauseStateChanged(object sender, bool appPaused)
        {
            if (appPaused == true)
            {
                UnLoadAd();
            }
            else
            {
                LoadAd();
            }
        }

        private void LoadAd()
        {
            // The view and Element are touched on the UI thread; a null, missing or empty unit id
            // skips the request.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (Element != null && Element.AdUnitId != null && Element.AdUnitId != "")
                {
                    RequestBannerAd();
                }
            });
        }
        /// <summary>
        /// When all ads are removed, the existing native view is left in place and only the element
        /// collapses to zero height.
        /// </summary>
        private void RequestBannerAd()
        {
            if (AdController.AllAdsRemoved == false)
            {
                Log.Info(AdController.DebugLogTag, "Requesting banner Ad");
                adview?.Destroy();
                adview = CreateNativeAdControl();
                SetNativeControl(adview);
                // Sizes the Forms element to the banner height so the layout reserves exactly the
                // ad's space.
                Element.HeightRequest = adview.AdSize.Height;
            }
            else { Element.HeightRequest = 0; }
        }
        /// <summary>
        /// Builds a fresh listener and AdView on every call, assigning the adview field itself as
        /// well as returning it; the debug test-device configuration is applied before the load
        /// request is built.
        /// </summary>
        private AdView CreateNativeAdControl()
        {
            string AdId = Element.AdUnitId;
            var Banner = new BannerListener();
            Banner.AdFailedLoad += BannerListener_AdFailedLoad;
            Banner.Adloaded += BannerListener_Adloaded;
            AdSize adSize = GetAdSize();
            adview = new AdView(this.Context) { AdSize = adSize, AdUnitId = AdId, AdListener = Banner };
            adview.SetLayerType(LayerType.Software, null);
            var requestBuilder = new AdRequest.Builder();
            if (AdController.IsDebugMode)
            {
                List<string> TestDeviceIds = new List<string> { AdController.AndroidTestDeviceId };
                RequestConfiguration requestConfiguration = new RequestConfiguration.Builder().SetTestDeviceIds(TestDeviceIds).Build();
                // MobileAds.RequestConfiguration is process-wide, so in debug mode it also affects
                // later interstitial requests.
                MobileAds.RequestConfiguration = requestConfiguration;
            }
            adview.LoadAd(requestBuilder.Build());
            return adview;
        }

        /// <summary>
        /// MainDisplayInfo.Width is in pixels, so dividing by density gives device-independent
        /// units; e.g. 1080 / 2.75 = 392.7, truncated to 392 by the cast. Landscape does not use
        /// this width, and orientations other than portrait or landscape fall through to the
        /// current-orientation size.
        /// </summary>
        private AdSize GetAdSize()
        {
            // Determine the screen width to use for the ad width.
            double width = Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Width;
            var density = Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Density;
            int x = (int)(width / density);
            if (Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Orientation == Xamarin.Essentials.DisplayOrientation.Portrait)
            {
                return AdSize.GetPortraitAnchoredAdaptiveBannerAdSize(Context, x);
            }
            else if (Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Orientation == Xamarin.Essentials.DisplayOrientation.Landscape)
            {
                return AdSize.GetLandscapeAnchoredAdaptiveBannerAdSize(Context, -1);
            }
            else
            {
                return AdSize.GetCurrentOrientationAnchoredAdaptiveBannerAdSize(Context, x);
            }
        }

        private void BannerListener_Adloaded(object sender, EventArgs e)
        {
            Log.Info(AdController.DebugLogTag, "Banner Ad successfully loaded");
        }

        private void BannerListener_AdFailedLoad(object sender, EventArgs e)
        {
            // BannerListener passes the LoadAdError as the sender, which is why this cast holds.
            LoadAdError loadAdError = (LoadAdError)sender;
            var message = loadAdError.Message;
            Log.Info(AdController.DebugLogTag, "Banner Ad failed load, Message = " + message);
        }
        /// <summary>
        /// Pauses rather than destroys; a later resume goes through RequestBannerAd, which destroys
        /// and replaces this view. Any exception, for example from a null Element, is discarded so
        /// the pause handler does not throw.
        /// </summary>
        private void UnLoadAd()
        {
            if (adview != null)
            {
                try
                {
                    adview.Pause();
                    Element.HeightRequest = 0;
                }
                catch { }
            }
        }
        private void DeviceDisplay_MainDisplayInfoChanged(object sender, Xamarin.Essentials.DisplayInfoChangedEventArgs e)
        {
            if (Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Orientation == orientation)
            {
                return;
            }
            // The stored orientation is updated before the Element checks, so a rotation seen
            // while no element is attached is not replayed later.
            orientation = Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Orientation;

            if (Element == null)
            {
                return;
            }
            if (Element.AdUnitId == null)
            {
                return;
            }
            if (Element.AdUnitId != "")
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    RequestBannerAd();
                });
            }
        }
        /// <summary>
        /// Only Renderer and AdUnitId changes are considered, and a request happens only while
        /// IsOnNewElement is armed; exceptions are logged instead of propagating.
        /// </summary>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            var banner = (BannerAd)sender;
            if (e.PropertyName == "Renderer" || e.PropertyName == "AdUnitId")
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    try
                    {
                        if (banner.AdUnitId != null && banner.AdUnitId != "")
                        {

                            if (IsOnNewElement == true)
                            {
                                IsOnNewElement = false;
                                RequestBannerAd();
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Log.Info(AdController.DebugLogTag, "Banner Ad not created, Message = " + ex.Message);
                    }
                });
            }
        }
        /// <summary>
        /// Arms the one-time request; the request itself waits for a property change that carries a
        /// non-empty unit id.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<BannerAd> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null)
            {
                IsOnNewElement = true;
            }
        }
        /// <summary>
        /// The static AdController event holds a reference to this renderer until it is
        /// unsubscribed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Xamarin.Essentials.DeviceDisplay.MainDisplayInfoChanged -= DeviceDisplay_MainDisplayInfoChanged;
                AdController.AppPauseStateChanged -= AdController_AppPauseStateChanged;
            }
            base.Dispose(disposing);
        }
    }
    /// <summary>
    /// Relays SDK callbacks: a load raises Adloaded with null sender and args, and a failure raises
    /// AdFailedLoad with the LoadAdError as sender.
    /// </summary>
    public class BannerListener : AdListener
    {
        public event EventHandler Adloaded;
        public event EventHandler AdFailedLoad;
        public override void OnAdLoaded()
        {
            base.OnAdLoaded();
            Adloaded?.Invoke(null, null);
        }

        public override void OnAdFailedToLoad(LoadAdError p0)
        {
            base.OnAdFailedToLoad(p0);
            AdFailedLoad?.Invoke(p0, null);
        }

    }

}
