/*
 * Code-behind for a XAML theme compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace SelraDex.Core.Shared.Themes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommonTheme
    {
        public CommonTheme()
        {
            // Loads the entries declared in the XAML markup.
            InitializeComponent();
        }
    }
}
