/*
 * Registers the Android activity with Acr.UserDialogs, which needs it to show dialogs.
 */
using Acr.UserDialogs;
using Android.App;

namespace SelraDex.Core
{
    public static class DroidInit
    {
        public static void Initialise(Activity mainActivity)
        {
            UserDialogs.Init(mainActivity);
        }
    }
}
