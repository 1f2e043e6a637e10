/*
 * Gives the app's "more" page, whose tap handlers each move the app Shell to one route held in
 * ShellRoutes: about, settings or feedback.
 */
using FrontSeat.Helper;
using System;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FrontSeat.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MoreView : ContentPage
    {
        public MoreView()
        {
            InitializeComponent();
        }

        private void About_Tapped(object sender, EventArgs e)
        {
            // The task from GoToAsync is not awaited, so the handler returns before navigation
            // finishes; sender and arguments are ignored.
            Shell.Current.GoToAsync(ShellRoutes.AboutViewlink);
        }

        private void Settings_Tapped(object sender, EventArgs e)
        {
            Shell.Current.GoToAsync(ShellRoutes.SettingsViewlink);
        }

        private void Feedback_Tapped(object sender, EventArgs e)
        {
            Shell.Current.GoToAsync(ShellRoutes.FeedbackViewlink);
        }
    }
}
