/*
 * Wraps Xamarin.Essentials and DependencyService calls in static helpers for device info, sharing,
 * clipboard, email, connectivity, the browser and app launching. The static constructor captures
 * the app version and the display height once, and later height reads choose between that snapshot
 * and the live value by orientation. The social-media openers build an app URI scheme, try to
 * launch it, and fall back to the web URL through OpenBrowser.
 */
using FrontSeat.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FrontSeat.Helper
{
    public static class DeviceUtility
    {
        /// <summary>
        /// Height at the moment the class is first touched, in whatever orientation the device had
        /// then; MainDisplayInfo.Height is measured in pixels.
        /// </summary>
        private static readonly double DeviceHeight;
        public static string AppVersion { get; private set; }

        static DeviceUtility()
        {
            AppVersion = AppInfo.VersionString;
            DeviceHeight = DeviceDisplay.MainDisplayInfo.Height;
            Debug.Print("Device Height = " + DeviceHeight.ToString());
        }

        /// <summary>
        /// In portrait this returns the live height; in any other orientation it returns the
        /// startup snapshot. If the app started in landscape, that snapshot is the landscape
        /// height.
        /// </summary>
        public static double GetDeviceHeight()
        {
            if (DeviceDisplay.MainDisplayInfo.Orientation == DisplayOrientation.Portrait)
            {
                return DeviceDisplay.MainDisplayInfo.Height;
            }
            return DeviceHeight;
        }

        /// <summary>
        /// Each share helper returns true once the share request completes; the result does not
        /// tell whether the user actually shared anything.
        /// </summary>
        public static async Task<bool> ShareTheText(string text, string title)
        {
            await Share.RequestAsync(new ShareTextRequest
            {
                Text = text,
                Title = title
            });
            return true;
        }

        public static async Task<bool> ShareFile(string FilePath, string title)
        {
            await Share.RequestAsync(new ShareFileRequest
            {
                Title = title,
                File = new ShareFile(FilePath)
            });
            return true;
        }

        /// <summary>
        /// Sends the link through ShareTextRequest.Uri and leaves Text unset.
        /// </summary>
        public static async Task<bool> ShareTheUri(string uri, string title)
        {
            await Share.RequestAsync(new ShareTextRequest
            {

                Uri = uri,
                Title = title
            });
            return true;
        }

        public static async Task<bool> ClipBoardSet(string text)
        {
            await Clipboard.SetTextAsync(text);
            return true;
        }

        public static async Task SendEmail(string subject, string body, string recipient)
        {
            // Wraps the single recipient in a list because EmailMessage.To takes a list.
            var recipients = new System.Collections.Generic.List<string>(new string[] { recipient });

            try
            {
                var message = new EmailMessage
                {
                    Subject = subject,
                    Body = body,
                    To = recipients,
                };
                await Email.ComposeAsync(message);
            }
            catch (FeatureNotSupportedException ex)
            {
                // Both handlers only log, so the returned task completes normally even when no
                // mail composer is available.
                Debug.Print("Email is not supported on this device\n" + ex);
            }
            catch (Exception ex)
            {
                Debug.Print(ex);
            }
        }

        public static bool NetworkIsConnected()
        {
            // Only full Internet access counts; other NetworkAccess values, such as
            // ConstrainedInternet or Local, return false.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                return true;
            }
            return false;
        }

        public static async Task OpenBrowser(Uri uri)
        {
            await Browser.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
        }

        public static void RateAppStore()
        {
            // Delegates to the platform's IAppState implementation, resolved through
            // DependencyService on each call.
            DependencyService.Get<IAppState>().Rate();
        }

        /// <summary>
        /// These three openers are async void, so callers cannot await them or catch their
        /// failures.
        /// </summary>
        public static async void OpenTwitter(string TwitterUserID, string TwitterUserUrl)
        {
            Debug.Print("Attempting to go twitter");
            //twitter://user?user_id=
            await OpenApp(new Uri("twitter://user?user_id=" + TwitterUserID), TwitterUserUrl);
        }

        public static async void OpenInsta(string instaUserID, string instaUserUrl)
        {
            Debug.Print("Attempting to go instagram");
            //instagram://user?username=
            await OpenApp(new Uri("instagram://user?username=" + instaUserID), instaUserUrl);
        }

        public static async void OpenFB(string FbUserID, string FbUserUrl)
        {
            Debug.Print("Attempting to go facebook");
            //fb://page/
            await OpenApp(new Uri("fb://page/" + FbUserID), FbUserUrl);
        }

        /// <summary>
        /// Tries the app's custom URI scheme first. TryOpenAsync returns false when no installed
        /// app handles the URI, and only then is link opened in the system browser; a malformed
        /// link makes the Uri constructor throw.
        /// </summary>
        private static async Task OpenApp(Uri uri, string link)
        {
            var launched = await Launcher.TryOpenAsync(uri);
            if (!launched)
            {
                Debug.Print("User does not have App installed on Device");
                await OpenBrowser(new Uri(link));
            }
        }
    }
}
