/*
 * Runs start-up checks: a version check, then sometimes a rating popup.
 */
using Xamarin.Forms;
using SelraDex.Core.Shared.Utility;

namespace SelraDex.Core
{
    public static class AppInstance
    {
        public static async void OnStart()
        {
            Shared.Utility.Device.ChecklatestVersion();
            // Fires on sessions 3, 6, 9 and so on; zero is excluded because 0 % 3 is also 0.
            if (Shared.Utility.Device.AppSessionCount % 3 == 0 && Shared.Utility.Device.AppSessionCount > 0)
            {
                await Shared.Utility.Device.ShowRatePopup();
            }
        }
    }
}
