/*
 * A Button subclass with no added members, so it behaves as a plain Button.
 */
using Xamarin.Forms;

namespace SelraDex.Core.Shared.UI
{
    public class VelronixButton : Button
    {
        public VelronixButton()
        {
       }

    }

}
