/*
 * Applies and remembers the app's light or dark theme. Initialise reads the theme name saved in
 * Xamarin.Essentials Preferences, applies that mode, and then adds a CommonTheme merged
 * dictionary. Selecting a mode swaps the DarkTheme or LightTheme merged dictionary, copies six
 * colour strings from ModeColors into Application.Current.Resources, and saves the name. Names are
 * matched by substring, so any value containing "Dark" means dark and everything else falls back
 * to light. Every call needs Application.Current to be set.
 */
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SelraDex.Core.Shared.Themes
{
    public static class ThemeManager
    {
        static string darkTheme = "DarkTheme";
        static string lightTheme = "LightTheme";
        /// <summary>
        /// Starts as a non-null string, so the Contains checks work even before Initialise runs.
        /// </summary>
        public static string CurrentTheme { get; private set; } = "";
        public static string SavedTheme
        {
            // When no value is stored, the default contains no "Dark", so Initialise picks the
            // light theme.
            get => Preferences.Get(nameof(SavedTheme), "");
            set => Preferences.Set(nameof(SavedTheme), value);
        }

        public static void Initialise()
        {
            // If reading preferences throws, the light theme is assumed.
            try
            {
             CurrentTheme = SavedTheme;
            }
            catch (System.Exception)
            {
              CurrentTheme = lightTheme;
            }

            // Both branches also write the chosen name back to preferences, so after the first
            // launch the stored value is always DarkTheme or LightTheme.
            if (CurrentTheme.Contains("Dark"))
            {
                SelectDarkMode();
            }
            else
            {
                SelectLightTheme();
            }

            // add common base theme
            if (Application.Current.Resources.MergedDictionaries.Contains(new CommonTheme()))
            {
                Application.Current.Resources.MergedDictionaries.Remove(new CommonTheme());
            }
            Application.Current.Resources.MergedDictionaries.Add(new CommonTheme());
        }

        /// <summary>
        /// The theme is applied first and then saved, so the choice persists across launches.
        /// </summary>
        public static void SelectDarkMode()
        {
            SelectTheme(darkTheme);
            SaveTheme(darkTheme);
        }

        public static void SelectLightTheme()
        {
            SelectTheme(lightTheme);
            SaveTheme(lightTheme);
        }

        static void SaveTheme(string _themeName)
        {
            CurrentTheme = _themeName;
            SavedTheme = _themeName;
        }


        /// <summary>
        /// Returns true if either the in-memory name or the saved name contains "Dark". A dark
        /// choice saved in an earlier session is reported even before Initialise has run.
        /// </summary>
        public static bool IsDarkMode()
        {
            return CurrentTheme.Contains("Dark") || SavedTheme.Contains("Dark");
        }

        /// <summary>
        /// Assigning these keys replaces values in the application dictionary, so any view that
        /// binds to them with DynamicResource picks up the new colours.
        /// </summary>
        private static void UpdateColors(AppColorMode colorMode)
        {
            if (colorMode == AppColorMode.DarkMode)
            {
                Application.Current.Resources["BackgroundColor"] = ModeColors.DarkBackgroundColor;
                Application.Current.Resources["PrimaryColor"] = ModeColors.DarkPrimaryColor;
                Application.Current.Resources["SecondaryColor"] = ModeColors.DarkSecondaryColor;
                Application.Current.Resources["InteractiveColor"] = ModeColors.DarkInteractiveColor;
                Application.Current.Resources["DisabledColor"] = ModeColors.DarkDisabledColor;
                Application.Current.Resources["ErrorColor"] = ModeColors.DarkErrorColor;
            }
            else
            {
                Application.Current.Resources["BackgroundColor"] = ModeColors.LightBackgroundColor;
                Application.Current.Resources["PrimaryColor"] = ModeColors.LightPrimaryColor;
                Application.Current.Resources["SecondaryColor"] = ModeColors.LightSecondaryColor;
                Application.Current.Resources["InteractiveColor"] = ModeColors.LightInteractiveColor;
                Application.Current.Resources["DisabledColor"] = ModeColors.LightDisabledColor;
                Application.Current.Resources["ErrorColor"] = ModeColors.LightErrorColor;
            }
        }
        static void SelectTheme(string _themeName)
        {
            // At most one old mode dictionary is removed per call. If a DarkTheme is found, the
            // code does not look for a LightTheme in the same call.
            if (Application.Current.Resources.MergedDictionaries.OfType<DarkTheme>().FirstOrDefault() is DarkTheme dark)
            {
                Application.Current.Resources.MergedDictionaries.Remove(dark);
            }
            else if (Application.Current.Resources.MergedDictionaries.OfType<LightTheme>().FirstOrDefault() is LightTheme light)

            {
                Application.Current.Resources.MergedDictionaries.Remove(light);
            }

            // A name containing neither word removes the old dictionary, adds nothing, and leaves
            // the colours unchanged.
            if (_themeName.Contains("Dark"))
            {
                Application.Current.Resources.MergedDictionaries.Add(new DarkTheme());
                UpdateColors(AppColorMode.DarkMode);
            }
            else if (_themeName.Contains("Light"))
            {
                Application.Current.Resources.MergedDictionaries.Add(new LightTheme());
                UpdateColors(AppColorMode.LightMode);
            }
        }
    }
}
