/*
 * About page code-behind that sets an ad unit id through a notifying property unless all ads were
 * purchased and shows the app version whenever the page appears. Its tap handlers pass a
 * social-page id and web address to helpers imported from a static Device utility class.
 */
using FrontSeat.Core.Storage.Local;
using FrontSeat.Helper;

using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static SelraDex.Core.Shared.Utility.Device;

namespace FrontSeat.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutView : ContentPage
    {
        private string id;

        public string UnitID
        {
            get => id;
            set
            {
                id = value;
                // Notifies XAML bindings on UnitID, even when the value is unchanged.
                OnPropertyChanged(nameof(UnitID));
            }
        }

        public void UpdateAds()
        {
            // When all ads were purchased, UnitID keeps its current value, which is null on a new
            // page.
            if (!AppSettings.AllAdsPurchased)
            {
                Debug.Print("Changing the property");
                UnitID = Common.AboutUnitId;
            }
        }

        public AboutView()
        {
            InitializeComponent();

            // Runs once here, so a later purchase shows only when UpdateAds is called again.
            UpdateAds();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AppVersionLabel.Text = $"V {AppVersion}";
        }

        private void ShareApp_Tapped(object sender, EventArgs e)
        {
            ShareText("http://onelink.to/exampleapp", "Share App Download link");
        }

        private void FollowFb_Tapped(object sender, EventArgs e)
        {
            OpenFbPage("FACEBOOK_PAGE_ID", "https://www.facebook.com/exampleapp/");
        }

        private void FollowTwitter_Tapped(object sender, EventArgs e)
        {
            OpenTwitter("TWITTER_USER_ID", "https://twitter.com/exampleapp");
        }

        private void FollowInstagram_Tapped(object sender, EventArgs e)
        {
            OpenInsta("exampleapp", "https://www.instagram.com/exampleapp/");
        }
    }
}
