/*
 * Tests the Android side of the app: the banner ad on each page, the native ad view its renderer
 * builds, and the numeric and plain entry renderers. Banner finds the one BannerAd in a page, and
 * Requested reads the AdView that its BannerDroid renderer holds. Job11 follows one app session
 * through tab changes, a modal page, a pause and resume, and a restart after all ads were bought.
 * Job13 checks the key listener and the background that the entry renderers set up.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Gms.Ads;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Text.Method;
using FrontSeat.Core.Storage.Local;
using FrontSeat.Droid.Control;
using FrontSeat.Views.Home;
using SelraDex.Admob;
using SelraDex.Admob.droid.Ads.Banner;
using SelraDex.Core.Droid.UI;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace FrontSeat.Tests
{
    public class AndroidTests : AppTest
    {
        /// <summary>
        /// Single throws if a page has no BannerAd or has more than one, so every page checked here
        /// must carry exactly one.
        /// </summary>
        private static BannerAd Banner(Page page) => page.Descendants().OfType<BannerAd>().Single();

        /// <summary>
        /// Control is the native AdView, or null when the renderer made none, which is what the
        /// purchased case checks.
        /// </summary>
        private static AdView Requested(BannerAd banner) => ((BannerDroid)Platform.GetRenderer(banner)).Control;

        [Fact]
        public void Job11_BannerAds()
        {
            var activity = Start();
            var home = Banner(Top);
            Assert.Equal("ADMOB_ANDROID_HOME_PAGE_UNIT_ID", home.AdUnitId);
            Assert.Equal("ADMOB_ANDROID_HOME_PAGE_UNIT_ID", Requested(home).AdUnitId);
            Assert.NotNull(Requested(home).Request);
            // 50 is the height a loaded banner is expected to take, while 0 marks a hidden one.
            Assert.Equal(50, home.HeightRequest);

            SelectTab(1);
            Assert.Equal("ADMOB_ANDROID_TIMES_TABLE_UNIT_ID", Requested(Banner(Top)).AdUnitId);
            // The navigation is not awaited; the test relies on it having finished before the next
            // line runs.
            Shell.Current.GoToAsync("Feedback");
            var feedback = Banner(Top);
            Assert.Equal("ADMOB_ANDROID_FEEDBACK_UNIT_ID", Requested(feedback).AdUnitId);
            Shell.Current.Navigation.PopModalAsync();

            // The current AdView is kept so that NotSame after resume proves a new view was made,
            // not the old one reused.
            var before = Requested(home);
            // Counts interstitial load attempts written to the captured console so far. Resuming
            // must add exactly one.
            var loads = Regex.Matches(Log.ToString(), "Interstitial ad: Attempting to load").Count;
            activity.PerformPause();
            // Only the home banner collapses on pause, while the feedback banner keeps its 50.
            Assert.Equal(0, home.HeightRequest);
            Assert.Equal(50, feedback.HeightRequest);
            activity.PerformResume();
            Assert.NotSame(before, Requested(home));
            Assert.NotNull(Requested(home).Request);
            Assert.Equal(50, home.HeightRequest);
            Assert.Equal(loads + 1, Regex.Matches(Log.ToString(), "Interstitial ad: Attempting to load").Count);

            // The flag is set before the restart so the new activity starts with all ads bought.
            AppSettings.AllAdsPurchased = true;
            Start();
            var removed = Banner(Top);
            Assert.Null(Requested(removed));
            Assert.Equal(0, removed.HeightRequest);
            // The ad controller is called statically and is not reset between tests, so the flag
            // is cleared here.
            AdController.SetAllAdsRemovedStatus(false);
        }

        [Fact]
        public void Job13_AndroidEntries()
        {
            Start();
            var numeric = Assert.IsType<NumericEntryDroid>(Platform.GetRenderer(Get<Entry>(Top, "EntryFullFare")));
            var listener = Assert.IsType<DigitsKeyListener>(numeric.Control.KeyListener);
            // The key listener is built for the current culture, compared by culture name.
            Assert.Equal(CultureInfo.CurrentCulture.Name, listener.Locale.ToString());
            Assert.Equal(InputTypes.ClassNumber | InputTypes.NumberFlagSigned | InputTypes.NumberFlagDecimal, listener.InputType);

            Shell.Current.GoToAsync("Feedback");
            var plain = Assert.IsType<VelronixEntryDroid>(Platform.GetRenderer(Get<Entry>(Top, "EntryComment")));
            // GradientDrawable.Color is compared as the int value of the transparent colour.
            Assert.Equal((int)Android.Graphics.Color.Transparent, Assert.IsType<GradientDrawable>(plain.Control.Background).Color);
        }
    }
}
