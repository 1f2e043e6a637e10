/*
 * Wraps the Acr.UserDialogs instance, captured once at type initialisation, behind simpler prompt,
 * alert, action-sheet, loading and toast calls. These wrappers take the title before the message,
 * the reverse of the library's order, and each one swaps them back.
 */
using Acr.UserDialogs;
using System.Threading.Tasks;

namespace FrontSeat.Helper
{
    public static class UserDiologs
    {
        private static IUserDialogs dialogs = UserDialogs.Instance;

        public static async Task<string> PromptMessage(string title, string message, string placeholder, string Accept = "Send")
        {
            // Reads only the result's Text, whichever button closes the prompt; the cancel label
            // is always "Cancel".
            return (await dialogs.PromptAsync(message, title, Accept, "Cancel", placeholder, InputType.Default)).Text;
        }

        public static Task Alert(string title, string message, string Ok = "Ok")
        {
            return dialogs.AlertAsync(message, title, Ok, null);
        }

        public static async Task<string> ActionSheet(string title, string accept, string cancel, params string[] buttons)
        {
            // Passes null for the destructive button; the returned string is the label of the
            // button that was tapped.
            return await dialogs.ActionSheetAsync(title, accept, cancel, null, buttons);
        }

        /// <summary>
        /// Any exception from the library is caught and logged, so a call made before the dialogs
        /// are set up does nothing instead of crashing.
        /// </summary>
        public static void ShowLoading(string title = "")
        {
            try
            {
                dialogs.ShowLoading(title);
            }
            catch
            {
                Debug.Print("Not initialised");
            }
        }

        public static void HideLoading()
        {
            try
            {
                dialogs.HideLoading();
            }
            catch
            {
                Debug.Print("Not initialised");
            }
        }

        public static void ToastNotification(string title, System.TimeSpan timeSpan)
        {
            dialogs.Toast(title, timeSpan);
        }
    }
}
