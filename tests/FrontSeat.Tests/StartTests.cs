/*
 * Drives app startup end to end through the shared test harness, answering the ads, store-review
 * and new-version dialogs by their title and button text. The session count carries across Start
 * calls within a test, so the order of Start calls decides which prompt appears. The last test
 * calls the ads controller directly with chosen session numbers to pin down when each prompt
 * appears.
 */
using System.Linq;
using FrontSeat.Views.Home;
using Plugin.LatestVersion;
using Plugin.StoreReview;
using SelraDex.Admob;
using SelraDex.Core.Shared.Themes;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using Device = SelraDex.Core.Shared.Utility.Device;

namespace FrontSeat.Tests
{
    public class StartTests : AppTest
    {
        [Fact]
        public void Job01_Start()
        {
            Start(keepAds: false);

            var home = Assert.IsType<HomeInit>(Top);
            Assert.Equal("Welcome to Taxi Math", home.Title);
            Assert.True(Get<Switch>(home, "LocalSwitch").IsToggled);
            Assert.IsType<LightTheme>(Application.Current.Resources.MergedDictionaries.OfType<LightTheme>().Single());
            Assert.Equal(ModeColors.LightBackgroundColor, Application.Current.Resources["BackgroundColor"]);
            Assert.Equal(1, Device.AppSessionCount);
            Assert.Equal("ADMOB_ANDROID_INTERSTITIAL_UNIT_ID", AdController.AndroidInterstitialUnitId);
            Assert.Contains("Interstitial ad: Attempting to load", Log.ToString());

            // Keeping ads closes the prompt without navigating, so the home page stays on top.
            Answer("Use of Ads", "Keep Ads");
            Assert.Same(home, Top);

            Start(keepAds: false);
            Assert.Equal(2, Device.AppSessionCount);
            Assert.DoesNotContain(Dialogs, d => d.IsOpen);

            // Deleting the preferences file resets stored state, so the next Start behaves like a
            // first session and the ads prompt returns.
            System.IO.File.Delete(Preferences.FilePath);
            Start(keepAds: false);
            Answer("Use of Ads", "Remove Ads Now");
            Assert.IsType<SettingsView>(Top);
        }

        [Fact]
        public void Job12_StorePrompts()
        {
            var review = (StoreReviewImplementation)CrossStoreReview.Current;
            review.Requests.Clear();
            Start();
            Start();
            Assert.Empty(review.Requests);
            Start();
            // Only the third session requests a review, and the one recorded request holds false.
            Assert.Equal(new[] { false }, review.Requests);
            Assert.False(Shown("New Version Available"));

            var store = (LatestVersionImplementation)CrossLatestVersion.Current;
            // A store version above the installed one makes Start offer an update; the finally
            // block clears it so later starts see no newer version.
            store.StoreVersion = "99.0";
            try
            {
                Start();
                Answer("New Version Available", "Update Now");
            }
            finally
            {
                store.StoreVersion = null;
            }
            Assert.Equal("market://details?id=FrontSeat", Assert.Single(Browser.Opened).OriginalString);
        }

        [Fact]
        public void AdsPromptsComeOnTheFirstAndNinthSessionAndEveryFifth()
        {
            // With no synchronization context, OnStart's continuations need not post back to a
            // captured context while the loop blocks on asked.Result.
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            AdController.SetAllAdsRemovedStatus(false);
            // Sessions 0 and 8 give the first prompt, 5 and 10 the reminder, and 3 gives none;
            // Result is true exactly when a dialog was shown.
            foreach (var (session, title) in new[] { (0L, "Use of Ads"), (8L, "Use of Ads"), (5L, "You can remove Ads"), (10L, "You can remove Ads"), (3L, null) })
            {
                Dialogs.Clear();
                var asked = CrossAdmob.Current.OnStart(session);
                Assert.Equal(title, Dialogs.SingleOrDefault()?.Title);
                if (title != null)
                {
                    Answer(title, "Remove Ads Now");
                }
                Assert.Equal(title != null, asked.Result);
            }

            // With ads removed no prompt appears even on session 0; the flag is reset afterwards
            // so it does not leak into other tests.
            AdController.SetAllAdsRemovedStatus(true);
            Dialogs.Clear();
            Assert.False(CrossAdmob.Current.OnStart(0).Result);
            Assert.Empty(Dialogs);
            AdController.SetAllAdsRemovedStatus(false);
        }
    }
}
