/*
 * Settings page that switches the app between dark and light colour modes and sells and restores
 * two ad-removal products: all ads and full-screen ads. Each time the page appears, it sets the
 * switch from the current colour mode, loads store prices for whichever products are still
 * unpurchased, and sets the ad unit id. On a successful purchase or restore, a handler hides that
 * product's panel, saves the flag in AppSettings and tells AdController, so later visits skip the
 * store lookup.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FrontSeat.Core.Storage.Local;
using SelraDex.Core.Shared.Themes;
using FrontSeat.Helper;
using SelraDex.Core;
using FrontSeat.Core.IAP;
using FrontSeat.Models;
using SelraDex.Admob;

namespace FrontSeat.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsView : ContentPage
    {
        private string id;
        private bool SetupAction = false;

        /// <summary>
        /// Raises a change notification so anything bound to UnitID sees the new value.
        /// </summary>
        public string UnitID {
            set
            {
                id = value;
                OnPropertyChanged(nameof(UnitID));
            }

            get
            {
                return id;
            }
        }
        public SettingsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assigns the settings ad unit only while all-ads removal is unpurchased; otherwise UnitID
        /// keeps whatever it held before, which is null if it was never set.
        /// </summary>
        public void UpdateAds() {
            if (!AppSettings.AllAdsPurchased)
            {
                Debug.Print("Changing the property");
                UnitID = Common.SettingsUnitId;
            }
        }

        /// <summary>
        /// Fires whenever IsToggled changes, including the assignment in OnAppearing, which then
        /// reapplies the mode already in effect.
        /// </summary>
        private void DarkmodeSwitch_Toggled(object sender, ToggledEventArgs e)
        {
            if (e.Value)
            {
                CrossCore.Current.SelectMode(AppColorMode.DarkMode);
                return;
            }

            CrossCore.Current.SelectMode(AppColorMode.LightMode);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            SetupAction = true;

            if (CrossCore.Current.GetAppColorMode() == AppColorMode.DarkMode)
            {
                DarkmodeSwitch.IsToggled = true;
            }
            else {
                DarkmodeSwitch.IsToggled = false;
            }

            // CheckPrices is async void and is not awaited, so UpdateAds runs before the store
            // prices arrive.
            CheckPrices();
            UpdateAds();
        }

        /// <summary>
        /// All-ads removal covers everything, so it hides the whole panel and skips every store
        /// call. Otherwise, if full-screen removal is already bought, only that panel is hidden and
        /// the all-ads price is still fetched; if neither is bought, two sequential store lookups
        /// fill both button labels.
        /// </summary>
        async void CheckPrices() {
            if (AppSettings.AllAdsPurchased)
            {
                AllAdsPanel.IsVisible = false;
                return;
            }

            if (AppSettings.FullScreenAdsPurchased)
            {
                FullscreenPanel.IsVisible = false;
            }
            else {
                string price = await Purchases.GetPurchaseItemPrice("removefullscreenads");
                RemoveFullScreenAdsbttn.Text = "Full-screen\n Ads for " + price;
            }


            string allprice = await Purchases.GetPurchaseItemPrice("removeallads");


            RemoveAllAdsBttn.Text = "All Ads for\n " + allprice;
        }

        

        async void RemoveAllAdsBttn_Clicked(System.Object sender, System.EventArgs e)
        {
            // Only the Purchased status changes anything; any other result leaves the page as it
            // was, with no message.
            var result = await Purchases.Purchase("removeallads");

            if (result == PurchasedStatus.Purchased) {
                AllAdsPanel.IsVisible = false;
                AppSettings.AllAdsPurchased = true;
                await DisplayAlert("Purchase Successful", "Thank you for purchasing. Enjoy the App without Ads.", "Ok");
                AdController.SetAllAdsRemovedStatus(true);
            }
        }

        

        async void RestoreAllAds_Clicked(System.Object sender, System.EventArgs e)
        {
            // The loading indicator covers only the store query, and it is hidden before any alert
            // appears.
            UserDiologs.ShowLoading("contacting store...");
            bool isPurchased = await Purchases.WasItemPurchased("removeallads");

            UserDiologs.HideLoading();

            if (isPurchased)
            {
                AllAdsPanel.IsVisible = false;

                AppSettings.AllAdsPurchased = true;
                await DisplayAlert("Purchase Successful", "Thank you for purchasing. Enjoy the App without Ads.", "Ok");
                AdController.SetAllAdsRemovedStatus(true);
            }
            else {

                await DisplayAlert("No Purchases found", "it seems you haven't purchased this product as yet. Click button above to purchase", "Ok");
            }
        }

        /// <summary>
        /// Mirrors the all-ads restore, but touches only the full-screen panel, flag and ad
        /// setting.
        /// </summary>
        async void RestoreFullScreenAds_Clicked(System.Object sender, System.EventArgs e)
        {
            UserDiologs.ShowLoading("contacting store...");
            bool isPurchased = await Purchases.WasItemPurchased("removefullscreenads");

            UserDiologs.HideLoading();

            if (isPurchased)
            {
                FullscreenPanel.IsVisible = false;

                AppSettings.FullScreenAdsPurchased = true;
                await DisplayAlert("Purchase Successful", "Thank you for purchasing. Enjoy the App without Full-screen Ads.", "Ok");
                AdController.SetFullScreenAdsRemovedStatus(true);
            }
            else
            {

                await DisplayAlert("No Purchases found", "it seems you haven't purchased this product as yet. Click button above to purchase", "Ok");
            }
        }

        async void RemoveFullScreenAdsbttn_Clicked(System.Object sender, System.EventArgs e)
        {
            // As with the all-ads purchase, only the Purchased status updates the panel, the saved
            // flag and AdController.
            var result = await Purchases.Purchase("removefullscreenads");

            if (result == PurchasedStatus.Purchased)
            {
                FullscreenPanel.IsVisible = false;
                AppSettings.FullScreenAdsPurchased = true;
                await DisplayAlert("Purchase Successful", "Thank you for purchasing. Enjoy the App without Ads.", "Ok");
                AdController.SetFullScreenAdsRemovedStatus(true);
            }
        }
    }
}
