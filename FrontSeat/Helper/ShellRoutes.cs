/*
 * Route strings for Shell navigation. The leading /// on Search makes it an absolute route, while
 * the others are relative to the current location.
 */
namespace FrontSeat.Helper
{
    public static class ShellRoutes
    {
        public static string Computelink => "Favourites/Compute";
        public static string SearchViewlink => "///Search";
        public static string SettingsViewlink => "Settings";
        public static string FeedbackViewlink => "Feedback";
        public static string AboutViewlink => "About";
    }
}
