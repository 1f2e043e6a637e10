/*
 * Generated half of the feedback page. It loads the XAML, then binds to fields a back image
 * button, two buttons, a license panel, five feedback categories (each given as a tap recognizer
 * and a check box), two VelronixEntry inputs and a send image button. All of these fields stay
 * unset until InitializeComponent runs.
 */
namespace FrontSeat.Views.Home
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class FeedbackView : global::Xamarin.Forms.ContentPage {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.ImageButton BackBtnn;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Button HowAppWorksButton;
        
        /// <summary>
        /// download is the one field named in lower case, and its lookup string below keeps that
        /// exact casing.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Button download;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.StackLayout LicensePanel;
        
        /// <summary>
        /// Although they are named Label, this field and the other four ...Label fields are
        /// TapGestureRecognizer, not Label; each has a matching check box, SuggestionCheck here.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.TapGestureRecognizer SuggestionLabel;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.CheckBox SuggestionCheck;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.TapGestureRecognizer IssueLabel;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.CheckBox IssueCheck;
        
        /// <summary>
        /// This recognizer is FeatureReqLabel, but its check box is FeatureRequestCheck, so the
        /// pair does not share one stem.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.TapGestureRecognizer FeatureReqLabel;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.CheckBox FeatureRequestCheck;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.TapGestureRecognizer ImprovementLabel;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.CheckBox ImprovementCheck;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.TapGestureRecognizer OtherLabel;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.CheckBox OtherCheck;
        
        /// <summary>
        /// EntryContactUs and EntryComment are VelronixEntry from SelraDex.Core, not the plain
        /// Xamarin.Forms Entry.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::SelraDex.Core.Shared.UI.VelronixEntry EntryContactUs;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::SelraDex.Core.Shared.UI.VelronixEntry EntryComment;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.ImageButton SendButton;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private void InitializeComponent() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::FrontSeat.Views.Home.FeedbackView));
            this.BackBtnn = this.FindByName<global::Xamarin.Forms.ImageButton>("BackBtnn");
            this.HowAppWorksButton = this.FindByName<global::Xamarin.Forms.Button>("HowAppWorksButton");
            this.download = this.FindByName<global::Xamarin.Forms.Button>("download");
            this.LicensePanel = this.FindByName<global::Xamarin.Forms.StackLayout>("LicensePanel");
            this.SuggestionLabel = this.FindByName<global::Xamarin.Forms.TapGestureRecognizer>("SuggestionLabel");
            this.SuggestionCheck = this.FindByName<global::Xamarin.Forms.CheckBox>("SuggestionCheck");
            this.IssueLabel = this.FindByName<global::Xamarin.Forms.TapGestureRecognizer>("IssueLabel");
            this.IssueCheck = this.FindByName<global::Xamarin.Forms.CheckBox>("IssueCheck");
            this.FeatureReqLabel = this.FindByName<global::Xamarin.Forms.TapGestureRecognizer>("FeatureReqLabel");
            this.FeatureRequestCheck = this.FindByName<global::Xamarin.Forms.CheckBox>("FeatureRequestCheck");
            this.ImprovementLabel = this.FindByName<global::Xamarin.Forms.TapGestureRecognizer>("ImprovementLabel");
            this.ImprovementCheck = this.FindByName<global::Xamarin.Forms.CheckBox>("ImprovementCheck");
            this.OtherLabel = this.FindByName<global::Xamarin.Forms.TapGestureRecognizer>("OtherLabel");
            this.OtherCheck = this.FindByName<global::Xamarin.Forms.CheckBox>("OtherCheck");
            this.EntryContactUs = this.FindByName<global::SelraDex.Core.Shared.UI.VelronixEntry>("EntryContactUs");
            this.EntryComment = this.FindByName<global::SelraDex.Core.Shared.UI.VelronixEntry>("EntryComment");
            this.SendButton = this.FindByName<global::Xamarin.Forms.ImageButton>("SendButton");
        }
    }
}
