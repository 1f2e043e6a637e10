/*
 * Closes the Android app or opens its store listing through IAppState. Close kills the current
 * process, while Rate tries the market scheme first and falls back to the web store page when no
 * activity can handle that scheme.
 */
using System;
using Xamarin.Forms;
using FrontSeat.Services;
using Android.App;
using Android.OS;
using FrontSeat.Helper;

namespace FrontSeat.Droid.TaxiDroid
{
    public class AppStateDroid : IAppState
    {
        public void Close()
        {
            FrontSeat.Helper.Debug.Print("Android App Exit");
            // Killing its own process ends the app at once, so no code after this line runs.
            Process.KillProcess(Process.MyPid());
        }

        public void Rate()
        {
            FrontSeat.Helper.Debug.Print("Now in android rate app");
            var packageName = Android.App.Application.Context.PackageName;
            try
            {
                Android.Content.Intent rateIntent = new Android.Content.Intent(
                    Android.Content.Intent.ActionView,
                    Android.Net.Uri.Parse("market://details?id=" + packageName));
                // NewTask is needed because the application context, not an activity, starts this
                // intent.
                rateIntent.AddFlags(Android.Content.ActivityFlags.NewTask);
                Android.App.Application.Context.StartActivity(rateIntent);
            }
            catch (Android.Content.ActivityNotFoundException)
            {
                // The same listing is opened as a web page when no store app handles market URIs.
                Android.Content.Intent rateIntent = new Android.Content.Intent(
                    Android.Content.Intent.ActionView,
                    Android.Net.Uri.Parse("http://play.google.com/store/apps/details?id=" + packageName));
                rateIntent.AddFlags(Android.Content.ActivityFlags.NewTask);
                Android.App.Application.Context.StartActivity(rateIntent);
            }
        }
    }
}
