/*
 * Base class for every app test: each test object points preferences at its own new temp file,
 * resets the calculator, clears the recorded dialogs, popups, alerts and opened links, and sends
 * console output into Log. Dispose undoes the console redirect and deletes that file. Because this
 * state is static and shared, the assembly attribute runs tests one at a time. Start builds and
 * creates a MainActivity. The other helpers reach a page's private fields by reflection to tap
 * buttons, type text and read labels.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Acr.UserDialogs;
using FrontSeat.Droid;
using FrontSeat.Taxi;
using FrontSeat.Views.Home;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FrontSeat.Tests
{
    // Starts the app as Android does, from fresh preferences; taps, types and answers dialogs through the stand-ins.
    public abstract class AppTest : IDisposable
    {
        /// <summary>
        /// The console is saved so that Dispose can restore it.
        /// </summary>
        private readonly TextWriter console = Console.Out;
        protected readonly StringWriter Log = new StringWriter();

        protected AppTest()
        {
            // A fresh GUID per test means no settings written by an earlier test are read back.
            Preferences.FilePath = Path.Combine(Path.GetTempPath(), "frontseat-" + Guid.NewGuid() + ".json");
            CurrentMath.ResetCalculator();
            Dialogs.Clear();
            NavigationExtensions.OpenPopups.Clear();
            Page.DisplayedAlerts.Clear();
            Browser.Opened.Clear();
            // Log gathers everything written to the console, and tests count lines in it.
            Console.SetOut(Log);
        }

        public void Dispose()
        {
            Console.SetOut(console);
            // File.Delete does not throw when the file was never written.
            File.Delete(Preferences.FilePath);
        }

        /// <summary>
        /// Dialogs keeps every dialog shown, closed ones included.
        /// </summary>
        protected static List<Dialog> Dialogs => ((UserDialogsImpl)UserDialogs.Instance).Dialogs;

        protected static Page Top => Shell.Current.CurrentPage;

        // Async handlers run to their end at once when there is no synchronisation context.
        protected static MainActivity Start(bool keepAds = true)
        {
            SynchronizationContext.SetSynchronizationContext(null);
            var activity = new MainActivity();
            activity.PerformCreate(null);
            // Passing keepAds false leaves the ads dialog open for the test to answer itself.
            if (keepAds && Dialogs.Any(d => d.IsOpen && d.Title == "Use of Ads"))
            {
                Answer("Use of Ads", "Keep Ads");
            }
            return activity;
        }

        protected static void Answer(string title, string button)
        {
            // Last picks the newest open dialog with that title, and throws if none is open.
            Dialogs.Last(d => d.IsOpen && d.Title == title).Answer(button);
        }

        /// <summary>
        /// Unlike Answer, Shown also counts dialogs that are already closed.
        /// </summary>
        protected static bool Shown(string title) => Dialogs.Any(d => d.Title == title);

        protected static T Get<T>(object owner, string name)
        {
            // Private fields declared on a base class are not found, and a missing field gives
            // null here, so GetValue then throws.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        protected static void SelectTab(int index)
        {
            var tabs = Shell.Current.CurrentItem;
            // The index is zero-based, so SelectTab(2) picks the third tab, the history tab.
            tabs.CurrentItem = tabs.Items[index];
        }

        // Taxi Math: the full price, the local price (null turns the local fare off) and what the driver expects.
        protected static HomePage EnterFares(string full, string local, string expects = null)
        {
            var init = (HomeInit)Top;
            // For example, EnterFares("15", null) turns the switch off and leaves the local fare
            // entry empty.
            Get<Switch>(init, "LocalSwitch").IsToggled = local != null;
            Get<Entry>(init, "EntryFullFare").Text = full;
            Get<Entry>(init, "EntryLocalFare").Text = local;
            Get<Entry>(init, "EntryExpectFare").Text = expects;
            Get<Button>(init, "NextBttn").SendClicked();
            // The result is null if the Next click did not lead to a HomePage.
            return Top as HomePage;
        }

        protected static void Pay(HomePage page, string amount, string fullRiders)
        {
            Get<Entry>(page, "EntryAmount").Text = amount;
            Get<Entry>(page, "EntryFullRiderCount").Text = fullRiders;
        }

        protected static string[] Texts(Element element)
        {
            // Label texts are returned in tree order, so Assert.Contains on the result needs one
            // label equal to the whole string.
            return element.Descendants().OfType<Label>().Select(l => l.Text).ToArray();
        }
    }
}
