/*
 * Generated half of the settings page. It loads the XAML, then binds the dark-mode switch, two
 * panels, and a remove and a restore button for full-screen ads and for all ads to fields, which
 * stay unset until InitializeComponent runs.
 */
namespace FrontSeat.Views.Home
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class SettingsView : global::Xamarin.Forms.ContentPage {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Switch DarkmodeSwitch;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.StackLayout AllAdsPanel;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.StackLayout FullscreenPanel;
        
        /// <summary>
        /// Both remove buttons are SelraDex.Core VelronixButton, while both restore buttons are
        /// plain Xamarin.Forms buttons.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::SelraDex.Core.Shared.UI.VelronixButton RemoveFullScreenAdsbttn;
        
        /// <summary>
        /// Casing differs: RemoveFullScreenAdsbttn ends in lower-case bttn and RemoveAllAdsBttn in
        /// Bttn, and the lookup strings keep each as written.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Button RestoreFullScreenAds;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::SelraDex.Core.Shared.UI.VelronixButton RemoveAllAdsBttn;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Button RestoreAllAds;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private void InitializeComponent() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::FrontSeat.Views.Home.SettingsView));
            this.DarkmodeSwitch = this.FindByName<global::Xamarin.Forms.Switch>("DarkmodeSwitch");
            this.AllAdsPanel = this.FindByName<global::Xamarin.Forms.StackLayout>("AllAdsPanel");
            this.FullscreenPanel = this.FindByName<global::Xamarin.Forms.StackLayout>("FullscreenPanel");
            this.RemoveFullScreenAdsbttn = this.FindByName<global::SelraDex.Core.Shared.UI.VelronixButton>("RemoveFullScreenAdsbttn");
            this.RestoreFullScreenAds = this.FindByName<global::Xamarin.Forms.Button>("RestoreFullScreenAds");
            this.RemoveAllAdsBttn = this.FindByName<global::SelraDex.Core.Shared.UI.VelronixButton>("RemoveAllAdsBttn");
            this.RestoreAllAds = this.FindByName<global::Xamarin.Forms.Button>("RestoreAllAds");
        }
    }
}
