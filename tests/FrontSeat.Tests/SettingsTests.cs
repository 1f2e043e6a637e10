/*
 * Checks the settings page and the purchase helper against the in-app billing store. Store.Stock
 * puts a product in the store, and its flag decides, as the assertions show, whether buying it
 * completes or stays pending. Job08 switches dark mode, restarts, checks that the theme survived,
 * tries a pending purchase and restores purchases. The other test maps missing, unpaid and paid
 * products to the Unknown, Pending and Purchased states.
 */
using System.Linq;
using FrontSeat.Core.IAP;
using FrontSeat.Core.Storage.Local;
using FrontSeat.Models;
using FrontSeat.Views.Home;
using Plugin.InAppBilling;
using SelraDex.Admob;
using SelraDex.Core.Shared.Themes;
using SelraDex.Core.Shared.UI;
using Xamarin.Forms;
using Xunit;

namespace FrontSeat.Tests
{
    public class SettingsTests : AppTest
    {
        /// <summary>
        /// The cast assumes CrossInAppBilling.Current is this implementation, which has the Stock
        /// method.
        /// </summary>
        private static InAppBillingImplementation Store => (InAppBillingImplementation)CrossInAppBilling.Current;

        private static SettingsView OpenSettings()
        {
            // The navigation is not awaited; the next line reads Top as if it had finished.
            Shell.Current.GoToAsync("Settings");
            return (SettingsView)Top;
        }

        [Fact]
        public void Job08_Settings()
        {
            // The product is stocked before the app starts, so the settings button can show its
            // price.
            Store.Stock(new InAppBillingProduct { ProductId = "removefullscreenads", LocalizedPrice = "R15.00", CurrencyCode = "ZAR" }, false);
            Start();
            // The home Next button is kept so its text colour shows the theme reaching a page
            // built before the switch.
            var next = Get<Button>(Top, "NextBttn");
            var settings = OpenSettings();
            Get<Switch>(settings, "DarkmodeSwitch").IsToggled = true;
            Assert.IsType<DarkTheme>(Application.Current.Resources.MergedDictionaries.Last());
            Assert.Equal(ModeColors.DarkBackgroundColor, Application.Current.Resources["BackgroundColor"]);
            Assert.Equal(Color.FromHex(ModeColors.DarkInteractiveColor), next.TextColor);

            // A second Start inside the same test reuses this test's preferences file, so the dark
            // mode setting must survive.
            Start();
            Assert.Equal(ModeColors.DarkBackgroundColor, Application.Current.Resources["BackgroundColor"]);
            settings = OpenSettings();
            Assert.True(Get<Switch>(settings, "DarkmodeSwitch").IsToggled);
            Get<Switch>(settings, "DarkmodeSwitch").IsToggled = false;
            Assert.Equal(ModeColors.LightBackgroundColor, Application.Current.Resources["BackgroundColor"]);
            Assert.Empty(Application.Current.Resources.MergedDictionaries.OfType<DarkTheme>());

            var fullScreen = Get<VelronixButton>(settings, "RemoveFullScreenAdsbttn");
            // The label joins the price and the currency code, giving "R15.00 ZAR" in this
            // example.
            Assert.Equal("Full-screen\n Ads for R15.00 ZAR", fullScreen.Text);
            fullScreen.SendClicked();
            Assert.True(Get<StackLayout>(settings, "FullscreenPanel").IsVisible);
            // A product stocked with false stays unbought, so the panel stays visible and the flag
            // stays false.
            Assert.False(AppSettings.FullScreenAdsPurchased);

            Get<Button>(settings, "RestoreAllAds").SendClicked();
            Assert.Contains("No Purchases found", Page.DisplayedAlerts);

            // After a paid all-ads product is stocked, restoring hides the all-ads panel, sets the
            // saved flag and removes ads in the ad controller.
            Store.Stock(new InAppBillingProduct { ProductId = "removeallads", LocalizedPrice = "R30.00", CurrencyCode = "ZAR" }, true);
            Get<Button>(settings, "RestoreAllAds").SendClicked();
            Assert.False(Get<StackLayout>(settings, "AllAdsPanel").IsVisible);
            Assert.True(AppSettings.AllAdsPurchased);
            Assert.True(AdController.AllAdsRemoved);
        }

        [Fact]
        public void PurchasesMapTheStoreAnswers()
        {
            // This test never calls Start, so it clears the synchronisation context itself.
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            // An unstocked product gives Unknown and shows the "Purchase Unsuccessful" dialog.
            Assert.Equal(PurchasedStatus.Unknown, Purchases.Purchase("rule.missing").Result);
            Assert.True(Shown("Purchase Unsuccessful"));

            Store.Stock(new InAppBillingProduct { ProductId = "rule.unpaid" }, false);
            Assert.Equal(PurchasedStatus.Pending, Purchases.Purchase("rule.unpaid").Result);
            Assert.Equal("rule.unpaid", Assert.Single(Purchases.PendingTransactions).ProductId);
            // A pending purchase is listed in PendingTransactions but is not reported as
            // purchased.
            Assert.False(Purchases.WasItemPurchased("rule.unpaid").Result);

            Store.Stock(new InAppBillingProduct { ProductId = "rule.paid" }, true);
            Assert.Equal(PurchasedStatus.Purchased, Purchases.Purchase("rule.paid").Result);
            Assert.True(Purchases.WasItemPurchased("rule.paid").Result);
        }
    }
}
