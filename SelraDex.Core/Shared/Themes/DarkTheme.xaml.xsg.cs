/*
 * Generated half of the dark theme: InitializeComponent loads its XAML resources into this
 * ResourceDictionary.
 */
namespace SelraDex.Core.Shared.Themes
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class DarkTheme : global::Xamarin.Forms.ResourceDictionary {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private void InitializeComponent() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::SelraDex.Core.Shared.Themes.DarkTheme));
        }
    }
}
