/*
 * Implements ICore by passing colour-mode queries and choices to ThemeManager and session tracking
 * to the device utility.
 */
using Xamarin.Forms;
using SelraDex.Core.Shared.Themes;
using SelraDex.Core.Shared.Utility;

namespace SelraDex.Core
{
    public class CoreImplementation : ICore
    {
        public AppColorMode GetAppColorMode()
        {
            // Light mode is returned only when the theme manager reports dark mode off.
            if (ThemeManager.IsDarkMode() == false)
            {
                return AppColorMode.LightMode;
            }
            return AppColorMode.DarkMode;
        }

        public void Initialise()
        {
            ThemeManager.Initialise();
            Shared.Utility.Device.UpdateAppSession();
        }

        public void SelectMode(AppColorMode mode)
        {
            switch (mode)
            {
                case AppColorMode.DarkMode:
                    ThemeManager.SelectDarkMode();
                    break;

                // Any mode other than DarkMode, including LightMode and unlisted enum values,
                // falls back to the light theme.
                default:
                    ThemeManager.SelectLightTheme();
                    break;
            }
        }
    }
}
