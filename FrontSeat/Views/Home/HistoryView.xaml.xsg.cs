/*
 * Generated half of the history page: it loads the XAML and binds the history list and the
 * no-history label to fields, which stay unset until InitializeComponent runs.
 */
namespace FrontSeat.Views.Home
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class HistoryView : global::Xamarin.Forms.ContentPage {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.ListView HistoryList;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Label NoHistoryLabel;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private void InitializeComponent() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::FrontSeat.Views.Home.HistoryView));
            this.HistoryList = this.FindByName<global::Xamarin.Forms.ListView>("HistoryList");
            this.NoHistoryLabel = this.FindByName<global::Xamarin.Forms.Label>("NoHistoryLabel");
        }
    }
}
