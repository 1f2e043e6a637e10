/*
 * Generated half of App: InitializeComponent loads App's XAML into this Application.
 */
namespace FrontSeat
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class App : global::Xamarin.Forms.Application {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private void InitializeComponent() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::FrontSeat.App));
        }
    }
}
