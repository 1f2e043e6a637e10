/*
 * Manages one Android interstitial through static state. Load requests an ad on the UI thread, and
 * MyAdLoadCallback's static events store the ad and set Adloaded. ShowAd shows it with fresh
 * full-screen callbacks and returns a task that completes on dismissal or a failed show. The task
 * completes at once if nothing is loaded or ads are removed. A dismissal preloads the next ad. A
 * load failure allows one timer-driven retry, and an app resume resets that allowance and loads
 * again.
 */
using System;
using System.Threading.Tasks;
using Android.Gms.Ads;
using Android.Gms.Ads.Interstitial;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Java.Lang;
using Xamarin.Forms;

namespace SelraDex.Admob.droid.Ads.Interstitial
{
    public static class InterstitialDroid
    { 
        /// <summary>
        /// True from a successful load until a dismissal or failed show; Load skips while it is
        /// true, and ShowAd requires it.
        /// </summary>
        private static bool Adloaded = false;
        /// <summary>
        /// Retry timer; its Elapsed handler stops it before loading, so each Start yields one
        /// retry.
        /// </summary>
        private static Timer adreloadtimer = new Timer(0,3,0,"");
        /// <summary>
        /// Limits load failures to one timer retry; only a resume clears it.
        /// </summary>
        private static bool triedTimer = false;
        static InterstitialAd interstitialAd;
        /// <summary>
        /// Replaced on every ShowAd call; the full-screen handlers complete whichever instance is
        /// current.
        /// </summary>
        private static TaskCompletionSource<bool> displayTask;
        /// <summary>
        /// The callback classes raise static events, so these single subscriptions receive results
        /// from every callback instance created later.
        /// </summary>
        static InterstitialDroid()
        {
            MyFullScreenContentCallbacks.fullScreenDissmissed += MyFullScreenContentCallbacks_fullScreenDissmissed;
            MyFullScreenContentCallbacks.fullScreenFailedToShow += MyFullScreenContentCallbacks_fullScreenFailedToShow;
            MyFullScreenContentCallbacks.fullScreenAdShowed += MyFullScreenContentCallbacks_fullScreenAdShowed;
            MyAdLoadCallback.OnFailedLoad += MyAdLoadCallback_OnFailedLoad;
            MyAdLoadCallback.OnLoaded += MyAdLoadCallback_OnLoaded;
            adreloadtimer.Elapsed += Adreloadtimer_Elapsed;
            AdController.AppPauseStateChanged += AdController_AppPauseStateChanged;
        }

        private static void AdController_AppPauseStateChanged(object sender, bool AppPaused)
        {
            if (AppPaused == false)
            {
                triedTimer = false;
                Load(AdController.AndroidInterstitialUnitId);
            }
        }

        /// <summary>
        /// Returns an already-completed task; the load outcome arrives later through
        /// MyAdLoadCallback's OnLoaded or OnFailedLoad. Nothing is requested while an ad is held or
        /// the app is paused.
        /// </summary>
        public static Task Load(string interstitialUnitId)
        {
            if (AdController.AllAdsRemoved || AdController.FullScreenAdsRemoved) { return Task.FromResult(true); }
            if (Adloaded == false && AdController.AppPaused == false)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    Log.Info(AdController.DebugLogTag, "Interstitial ad: Attempting to load");
                    AdRequest adRequest = new AdRequest.Builder().Build();
                    MyAdLoadCallback.LoadInterstitial(Android.App.Application.Context, interstitialUnitId,
                        adRequest, new MyAdLoadCallback());
                }); 
            }
            return Task.FromResult(true);
        }


        /// <summary>
        /// The returned task completes when the ad is dismissed or fails to show, or immediately
        /// when Show throws or no ad is loaded.
        /// </summary>
        public static Task ShowAd()
        {
            if (AdController.AllAdsRemoved || AdController.FullScreenAdsRemoved) { return Task.FromResult(true); }
            displayTask = new TaskCompletionSource<bool>();
            if (Adloaded == true && interstitialAd != null) 
            {
                try
                {
                    interstitialAd.FullScreenContentCallback = new MyFullScreenContentCallbacks();
                    interstitialAd.Show(Ads.Initialize.MainActivity);
                }
                catch(System.Exception ee) 
                {
                    Log.Info(AdController.DebugLogTag, "Interstitial ad: error occured while showing");
                    Log.Info(AdController.DebugLogTag, ee.Message);
                    displayTask.TrySetResult(true);
                }
            }
            else
            {
                Log.Info(AdController.DebugLogTag, "Interstitial ad not laoded/ is null");
                displayTask.TrySetResult(true);
            }
            // WhenAll over the single task simply completes when displayTask does.
            return Task.WhenAll(displayTask.Task);
        }

        private static void Adreloadtimer_Elapsed(object sender, EventArgs e)
        {
            adreloadtimer.Stop();
            Load(AdController.AndroidInterstitialUnitId);
        }

        private static void MyAdLoadCallback_OnLoaded(object sender, EventArgs e)
        {
            Log.Info(AdController.DebugLogTag, "Interstitial ad has been loaded");
            // The event args come from MyAdLoadCallback, which always sends MyEventArgs.
            interstitialAd = (e as MyEventArgs).interstitialAd;
            Adloaded = true;
        }

        private static void MyAdLoadCallback_OnFailedLoad(object sender, EventArgs e)
        {
            var loadError = (e as MyEventArgs).TheLoadError;
            Log.Info(AdController.DebugLogTag, "Interstitial ad failed to load: error = " + loadError.Message);
            Adloaded = false;
            // Example: the first failure starts the timer and sets triedTimer; if that retry also
            // fails, no timer runs again until a resume resets the flag.
            if (triedTimer == false)
            {
                adreloadtimer.Start();
                triedTimer = true;
            }
        }
        private static void MyFullScreenContentCallbacks_fullScreenAdShowed(object sender, EventArgs e)
        {
            Log.Info(AdController.DebugLogTag, "Interstitial ad is shown on screen");
        }

        private static void MyFullScreenContentCallbacks_fullScreenFailedToShow(object sender, EventArgs e)
        {
            Log.Info(AdController.DebugLogTag, "Interstitial ad failed to show");
            Adloaded = false;
            if(displayTask != null)
            {
                displayTask.TrySetResult(true);
            }
        }

        private static void MyFullScreenContentCallbacks_fullScreenDissmissed(object sender, EventArgs e)
        {
            Log.Info(AdController.DebugLogTag, "Interstitial ad dissmissed");
            // Cleared before Load so Load's Adloaded check passes and the next ad is preloaded.
            Adloaded = false;
            Load(AdController.AndroidInterstitialUnitId);
            if (displayTask != null)
            {
                displayTask.TrySetResult(true);
            }
        }
        public static bool IsLoaded()
        {
            return Adloaded;
        }
    }


    /// <summary>
    /// Carries either the loaded ad or the load error, depending on which MyAdLoadCallback event
    /// raised it.
    /// </summary>
    public class MyEventArgs : EventArgs
    {
        public InterstitialAd interstitialAd { get; set; }
        public LoadAdError TheLoadError { get; set; }
    }
    /// <summary>
    /// Casts the loaded object to InterstitialAd and forwards results through static events, so any
    /// instance reports to InterstitialDroid.
    /// </summary>
    public class MyAdLoadCallback : AdLoadCallback
    {
        public static event EventHandler OnLoaded;
        public static event EventHandler OnFailedLoad; 
        public override void OnAdFailedToLoad(LoadAdError p0)
        {
            base.OnAdFailedToLoad(p0);
            var args = new MyEventArgs();
            args.TheLoadError = p0;
            OnFailedLoad?.Invoke(this, args);
        }
        public override void OnAdLoaded(Java.Lang.Object p0)
        {
            base.OnAdLoaded(p0);
            var args = new MyEventArgs();
            args.interstitialAd = (InterstitialAd)p0;
            OnLoaded?.Invoke(this, args);
        }


        /// <summary>
        /// Works through JNI: it takes the object returned by the request's zzds method, constructs
        /// zzakj from the context and unit id, and calls its zza with that object and the callback.
        /// </summary>
        public static void LoadInterstitial(Android.Content.Context context, string AdUnit,
            AdRequest adRequest, AdLoadCallback callback)
        {
            var v2AdRequestClass = JNIEnv.GetObjectClass(adRequest.Handle);
            var getRequestObjectMethodId = JNIEnv.GetMethodID(v2AdRequestClass, "zzds", "()Lcom/google/android/gms/internal/ads/zzzk;");
            var requestHandle = JNIEnv.CallObjectMethod(adRequest.Handle, getRequestObjectMethodId);
            // TransferLocalRef hands the local JNI reference returned by CallObjectMethod to the
            // managed wrapper.
            var zzzk = Java.Lang.Object.GetObject<Java.Lang.Object>(requestHandle, Android.Runtime.JniHandleOwnership.TransferLocalRef);

            var responseInfo = JNIEnv.FindClass("com/google/android/gms/internal/ads/zzakj");
            var constructorId = JNIEnv.GetMethodID(responseInfo, "<init>", "(Landroid/content/Context;Ljava/lang/String;)V");
            var responseInfoObject = JNIEnv.NewObject(responseInfo, constructorId, new JValue(context), new JValue(new Java.Lang.String(AdUnit)));
            var loadMethod = JNIEnv.GetMethodID(responseInfo, "zza", "(Lcom/google/android/gms/internal/ads/zzzk;Lcom/google/android/gms/ads/AdLoadCallback;)V");

            JNIEnv.CallVoidMethod(responseInfoObject, loadMethod, new JValue(zzzk), new JValue(callback));
        }
    }
    /// <summary>
    /// Raises static events with null args; the AdError on a failed show is not forwarded.
    /// </summary>
    public class MyFullScreenContentCallbacks : FullScreenContentCallback
    {
        public static event EventHandler fullScreenDissmissed;
        public static event EventHandler fullScreenAdShowed;
        public static event EventHandler fullScreenFailedToShow;
        public override void OnAdDismissedFullScreenContent()
        {
            base.OnAdDismissedFullScreenContent();
            fullScreenDissmissed?.Invoke(this, null);
        }
        public override void OnAdFailedToShowFullScreenContent(AdError p0)
        {
            base.OnAdFailedToShowFullScreenContent(p0);
            fullScreenFailedToShow?.Invoke(this, null);
        }
        public override void OnAdShowedFullScreenContent()
        {
            base.OnAdShowedFullScreenContent();
            fullScreenAdShowed?.Invoke(this, null);
        }
    }
}
