/*
 * Generated half of the About page. It loads the page's XAML, then binds the version label, the
 * share image button and four tap recognizers (ShareApp, FollowFb, FollowTwitter, FollowInstagram)
 * to fields, which stay unset until InitializeComponent runs.
 */
namespace FrontSeat.Views.Home
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class AboutView : global::Xamarin.Forms.ContentPage {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Label AppVersionLabel;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.ImageButton ShareButton;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.TapGestureRecognizer ShareApp;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.TapGestureRecognizer FollowFb;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.TapGestureRecognizer FollowTwitter;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.TapGestureRecognizer FollowInstagram;
        
        /// <summary>
        /// Each string passed to FindByName must match the element's x:Name in the markup exactly,
        /// casing included.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private void InitializeComponent() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::FrontSeat.Views.Home.AboutView));
            this.AppVersionLabel = this.FindByName<global::Xamarin.Forms.Label>("AppVersionLabel");
            this.ShareButton = this.FindByName<global::Xamarin.Forms.ImageButton>("ShareButton");
            this.ShareApp = this.FindByName<global::Xamarin.Forms.TapGestureRecognizer>("ShareApp");
            this.FollowFb = this.FindByName<global::Xamarin.Forms.TapGestureRecognizer>("FollowFb");
            this.FollowTwitter = this.FindByName<global::Xamarin.Forms.TapGestureRecognizer>("FollowTwitter");
            this.FollowInstagram = this.FindByName<global::Xamarin.Forms.TapGestureRecognizer>("FollowInstagram");
        }
    }
}
