/*
 * Generated half of the More page: it loads the XAML and binds two image buttons and three tap
 * recognizers (Feedback, Settings, About) to fields, which stay unset until InitializeComponent
 * runs.
 */
namespace FrontSeat.Views.Home
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class MoreView : global::Xamarin.Forms.ContentPage {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.ImageButton FeedbackIconButton;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.TapGestureRecognizer Feedback;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.ImageButton ShareButton;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.TapGestureRecognizer Settings;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.TapGestureRecognizer About;
        
        /// <summary>
        /// ShareButton here belongs to this page and is separate from AboutView's field of the same
        /// name; each lookup string must match its x:Name.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private void InitializeComponent() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::FrontSeat.Views.Home.MoreView));
            this.FeedbackIconButton = this.FindByName<global::Xamarin.Forms.ImageButton>("FeedbackIconButton");
            this.Feedback = this.FindByName<global::Xamarin.Forms.TapGestureRecognizer>("Feedback");
            this.ShareButton = this.FindByName<global::Xamarin.Forms.ImageButton>("ShareButton");
            this.Settings = this.FindByName<global::Xamarin.Forms.TapGestureRecognizer>("Settings");
            this.About = this.FindByName<global::Xamarin.Forms.TapGestureRecognizer>("About");
        }
    }
}
