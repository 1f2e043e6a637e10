/*
 * Sets up the app's Shell: it builds the XAML-declared layout, maps route names to page types for
 * navigation, and swallows the hardware back button.
 */
using FrontSeat.Helper;
using FrontSeat.Views.Home;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FrontSeat
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppShell : Xamarin.Forms.Shell
    {
        public AppShell()
        {
            InitializeComponent();

            RegisterRoutes();
        }
        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the press as handled, so Shell neither pops a page nor closes
            // the app.
            return true;
        }
        void RegisterRoutes()
        {
            // Registered routes let navigation by these route strings create a new page of the
            // given type.
            Routing.RegisterRoute(ShellRoutes.Computelink, typeof(HomePage));
            Routing.RegisterRoute(ShellRoutes.AboutViewlink, typeof(AboutView));
            Routing.RegisterRoute(ShellRoutes.SettingsViewlink, typeof(SettingsView));
            Routing.RegisterRoute(ShellRoutes.FeedbackViewlink, typeof(FeedbackView));
        }
    }
}
