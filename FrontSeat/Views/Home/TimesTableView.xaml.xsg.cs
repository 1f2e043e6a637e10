/*
 * Generated half of the times-table page: it loads the XAML and binds the plain fare entry and the
 * table list to fields, which stay unset until InitializeComponent runs.
 */
namespace FrontSeat.Views.Home
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class TimesTableView : global::Xamarin.Forms.ContentPage {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Entry FareEntry;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.ListView TableList;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private void InitializeComponent() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::FrontSeat.Views.Home.TimesTableView));
            this.FareEntry = this.FindByName<global::Xamarin.Forms.Entry>("FareEntry");
            this.TableList = this.FindByName<global::Xamarin.Forms.ListView>("TableList");
        }
    }
}
