/*
 * An Entry subclass with no added members, so it behaves as a plain Entry.
 */
using Xamarin.Forms;

namespace SelraDex.Core.Shared.UI
{
    public class VelronixEntry : Entry
    {
        public VelronixEntry()
        {
        }
    }
}
