/*
 * Generated half of the HomeInit page. It loads the XAML, then binds a ContentPage named
 * HomeInitPageName, the local switch, three NumericEntry fare inputs (full, local, expect) and the
 * next button to fields, which stay unset until InitializeComponent runs.
 */
namespace FrontSeat.Views.Home
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class HomeInit : global::Xamarin.Forms.ContentPage {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.ContentPage HomeInitPageName;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Switch LocalSwitch;
        
        /// <summary>
        /// The three fare inputs are FrontSeat.Controls.NumericEntry, not the plain Entry that
        /// TimesTableView uses.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::FrontSeat.Controls.NumericEntry EntryFullFare;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::FrontSeat.Controls.NumericEntry EntryLocalFare;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::FrontSeat.Controls.NumericEntry EntryExpectFare;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Button NextBttn;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private void InitializeComponent() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::FrontSeat.Views.Home.HomeInit));
            this.HomeInitPageName = this.FindByName<global::Xamarin.Forms.ContentPage>("HomeInitPageName");
            this.LocalSwitch = this.FindByName<global::Xamarin.Forms.Switch>("LocalSwitch");
            this.EntryFullFare = this.FindByName<global::FrontSeat.Controls.NumericEntry>("EntryFullFare");
            this.EntryLocalFare = this.FindByName<global::FrontSeat.Controls.NumericEntry>("EntryLocalFare");
            this.EntryExpectFare = this.FindByName<global::FrontSeat.Controls.NumericEntry>("EntryExpectFare");
            this.NextBttn = this.FindByName<global::Xamarin.Forms.Button>("NextBttn");
        }
    }
}
