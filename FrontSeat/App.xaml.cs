/*
 * Xamarin.Forms application class: the constructor applies stored ad-purchase flags, builds the
 * shell and starts an interstitial load, and lifecycle events are forwarded to the ad and app
 * helpers.
 */
using FrontSeat.Core.Storage.Local;
using FrontSeat.Helper;
using System;
using Xamarin.Forms;
using SelraDex.Admob;
using SelraDex.Core;

namespace FrontSeat
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            AdController.SetAllAdsRemovedStatus(AppSettings.AllAdsPurchased);
            AdController.SetFullScreenAdsRemovedStatus(AppSettings.FullScreenAdsPurchased);

            MainPage = new AppShell();

            CrossCore.Current.Initialise();

            // Discarding the task lets the constructor finish without waiting for the load.
            _ = CrossAdmob.Current.LoadInterstitial(Common.InterstitialUnitId);
        }

        /// <summary>
        /// Nothing awaits this async void override, so the settings navigation can happen after
        /// OnStart returns.
        /// </summary>
        protected async override void OnStart()
        {
            AppInstance.OnStart();

            if (await CrossAdmob.Current.OnStart(SelraDex.Core.Shared.Utility.Device.AppSessionCount - 1))
            {
                await Shell.Current.GoToAsync(ShellRoutes.SettingsViewlink);
            }
        }

        protected override void OnSleep()
        {
            AdController.OnSleep();
        }

        protected override void OnResume()
        {
            AdController.OnResume();
        }
    }
}
