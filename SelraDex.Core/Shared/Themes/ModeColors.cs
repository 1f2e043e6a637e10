/*
 * Holds the hex colour strings for the dark and light palettes that ThemeManager writes into the
 * application resources under six keys. The static constructor fills in the defaults. Because the
 * setters are public, any value can be replaced, and the new value takes effect the next time a
 * mode is selected.
 */
using Xamarin.Forms;

namespace SelraDex.Core.Shared.Themes
{
    public static class ModeColors
    {
        /// <summary>
        /// Named Xamarin.Forms colours go through ToHex, so every property is a string, just like
        /// the literal hex values.
        /// </summary>
        static ModeColors()
        {
            DarkBackgroundColor = "#243447";
            LightBackgroundColor = "#DEE4E7";

            DarkPrimaryColor = "#BDBDBD";
            LightPrimaryColor = "#243447";

            // Secondary and disabled are the same in both palettes. Only background, primary,
            // interactive and error differ between dark and light.
            DarkSecondaryColor = Color.Gray.ToHex();
            LightSecondaryColor = Color.Gray.ToHex();

            DarkInteractiveColor = "#c51f5d";
            LightInteractiveColor = Color.Green.ToHex();

            DarkDisabledColor = Color.LightGray.ToHex();
            LightDisabledColor = Color.LightGray.ToHex();

            DarkErrorColor = Color.Orange.ToHex();
            LightErrorColor = Color.Red.ToHex();

        }

        public static string DarkBackgroundColor { get; set; }
        public static string DarkPrimaryColor { get; set; }
        public static string DarkSecondaryColor { get; set; }
        public static string DarkInteractiveColor { get; set; }
        public static string DarkDisabledColor { get; set; }
        public static string DarkErrorColor { get; set; }

        public static string LightBackgroundColor { get; set; }
        public static string LightPrimaryColor { get; set; }
        public static string LightSecondaryColor { get; set; }
        public static string LightInteractiveColor { get; set; }
        public static string LightDisabledColor { get; set; }
        public static string LightErrorColor { get; set; }



    }
}
