/*
 * A SearchBar subclass with no added members, so it behaves as a plain SearchBar.
 */
using Xamarin.Forms;

namespace SelraDex.Core.Shared.UI
{
    public class VelronixSearchBar : SearchBar
    {
        public VelronixSearchBar()
        {
        }
    }
}
