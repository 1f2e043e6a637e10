/*
 * Generated half of AppShell: InitializeComponent loads its XAML into this Shell.
 */
namespace FrontSeat
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class AppShell : global::Xamarin.Forms.Shell {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private void InitializeComponent() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::FrontSeat.AppShell));
        }
    }
}
