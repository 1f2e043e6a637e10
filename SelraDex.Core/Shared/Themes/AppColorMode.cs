namespace SelraDex.Core.Shared.Themes
{
    public enum AppColorMode
    {
        /// <summary>
        /// First member, so it has value 0 and is the default for any unset AppColorMode.
        /// </summary>
        DarkMode, //dark theme
        LightMode //light theme
    }
}
