/*
 * Resource dictionary for DarkTheme whose entries are declared in its XAML, compiled at build
 * time.
 */
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;
using Xamarin.Forms.Xaml;

namespace SelraDex.Core.Shared.Themes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DarkTheme : ResourceDictionary
    {
        public DarkTheme()
        {
            // Loads the XAML-declared entries; nothing else fills this dictionary.
            InitializeComponent();
        }
    }
}
