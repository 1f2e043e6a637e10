/*
 * Drives several pages of the app through their controls: the history list and its trip popups,
 * the More page links, the feedback form and its server submission, and the About page's sharing
 * and social links. Trip builds a saved session with one processed payment, and a null start
 * leaves both start fields empty so the trip counts as missing route details. Each test starts the
 * app afresh, navigates by tab or route, acts through private fields, and reads results from
 * labels, popups, saved settings or the recorded browser and share calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FrontSeat.Controls;
using FrontSeat.Core.Storage.Local;
using FrontSeat.Core.Storage.Server;
using FrontSeat.Models;
using FrontSeat.Views.Home;
using SelraDex.Core.Shared.Themes;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace FrontSeat.Tests
{
    public class PagesTests : AppTest
    {
        /// <summary>
        /// Only a non-null start gets a start province, so Trip(…, null, "Soweto") makes the
        /// incomplete entry shown second in the list.
        /// </summary>
        private static TaxiSession Trip(DateTime date, string from, string to)
        {
            return new TaxiSession
            {
                SessionDate = date,
                Payments = new List<Payment> { new Payment { Amount = 50, FullRiders = 2, Change = 10, Prosessed = true } },
                RouteInfo = new Routes { StartLocation = from, StartProvince = from == null ? null : "Gauteng", EndLocation = to, EndProvince = "Gauteng" }
            };
        }

        [Fact]
        public void Job06_History()
        {
            Start();
            SelectTab(2);
            var page = Assert.IsType<HistoryView>(Top);
            // The empty-history label shows because the preferences file is new for this test.
            Assert.True(Get<Label>(page, "NoHistoryLabel").IsVisible);
            Assert.StartsWith("You have no History of Front Seat Duties", Get<Label>(page, "NoHistoryLabel").Text);

            // The sessions are saved after the history page was built. Leaving the tab and coming
            // back is what shows the new list.
            AppSettings.SavedTaxiSessions = new List<TaxiSession> { Trip(new DateTime(2026, 3, 1, 7, 30, 0), "Bree", "Soweto"), Trip(new DateTime(2026, 3, 2, 8, 0, 0), null, "Soweto") };
            SelectTab(0);
            SelectTab(2);
            Assert.False(Get<Label>(page, "NoHistoryLabel").IsVisible);
            var list = Get<ListView>(page, "HistoryList");
            var complete = list.TemplatedItems[0];
            Assert.Contains("Bree", Texts(complete));
            Assert.Contains("Soweto", Texts(complete));
            // The expected text for 1 March 2026 07:30 is "01 March 26 07:30 ", trailing space
            // included, since the label must match the whole string.
            Assert.Contains("01 March 26 07:30 ", Texts(complete));
            // The start location uses the light theme's primary colour, the default for a new
            // preferences file.
            Assert.Equal(Color.FromHex(ModeColors.LightPrimaryColor), complete.Descendants().OfType<Label>().Single(l => l.Text == "Bree").TextColor);
            // The add-info image button is hidden for the complete trip and shown for the one
            // missing its start.
            Assert.False(complete.Descendants().OfType<ImageButton>().Single().IsVisible);
            Assert.True(list.TemplatedItems[1].Descendants().OfType<ImageButton>().Single().IsVisible);

            // Selecting a list item opens its details popup, and Single also checks that no other
            // popup is open.
            list.SelectedItem = AppSettings.SavedTaxiSessions[0];
            var details = Assert.IsType<TripDetailsPopup>(NavigationExtensions.OpenPopups.Single());
            Assert.Equal(new[] { "50", "2", "0", "10" }, Texts(Get<ListView>(details, "CompletedList").TemplatedItems[0]));
            Assert.False(Get<StackLayout>(details, "AddInfoPanel").IsVisible);
            Get<Button>(details, "CloseBttn").SendClicked();
            Assert.Empty(NavigationExtensions.OpenPopups);

            list.SelectedItem = AppSettings.SavedTaxiSessions[1];
            details = (TripDetailsPopup)NavigationExtensions.OpenPopups.Single();
            Assert.True(Get<StackLayout>(details, "AddInfoPanel").IsVisible);
            Get<Button>(details, "AddRouteInfoBttn").SendClicked();
            // Last is used because the details popup stays open underneath the new route popup.
            var route = (AddRouteInfoPopup)NavigationExtensions.OpenPopups.Last();
            Get<Entry>(route, "StartLocationEntry").Text = "Park Station";
            // SelectedIndex 1 picks the second province in each picker.
            Get<Picker>(route, "StartProvincePicker").SelectedIndex = 1;
            Get<Entry>(route, "DestinationLocationEntry").Text = "Soweto";
            Get<Picker>(route, "EndProvincePicker").SelectedIndex = 1;
            Get<Button>(route, "SaveBttn").SendClicked();
            // Saving writes the new route back into the stored session at the same index.
            Assert.Equal("Park Station", AppSettings.SavedTaxiSessions[1].RouteInfo.StartLocation);
            // After the save, the details popup hides its add-info panel.
            Assert.False(Get<StackLayout>(details, "AddInfoPanel").IsVisible);
            Get<Button>(details, "CloseBttn").SendClicked();
            // No popups are left after closing details, so the route popup had already closed on
            // save.
            Assert.Empty(NavigationExtensions.OpenPopups);
            // The history row now shows the new start location.
            Assert.Contains("Park Station", Texts(list.TemplatedItems[1]));
        }

        [Fact]
        public void Job07_More()
        {
            Start();
            SelectTab(3);
            var more = Assert.IsType<MoreView>(Top);
            // Each entry pairs a tap with the page type it must open. The last ImageButton in the
            // tree is taken as the About icon, so this relies on control order.
            var opens = new (Action Tap, Type Page)[]
            {
                (() => Get<ImageButton>(more, "FeedbackIconButton").SendClicked(), typeof(FeedbackView)),
                (() => Get<TapGestureRecognizer>(more, "Feedback").SendTapped(null), typeof(FeedbackView)),
                (() => Get<ImageButton>(more, "ShareButton").SendClicked(), typeof(SettingsView)),
                (() => Get<TapGestureRecognizer>(more, "Settings").SendTapped(null), typeof(SettingsView)),
                (() => more.Descendants().OfType<ImageButton>().Last().SendClicked(), typeof(AboutView)),
                (() => Get<TapGestureRecognizer>(more, "About").SendTapped(null), typeof(AboutView))
            };
            // After every tap the modal page is popped, and the same More instance must be on top
            // again, so More is never rebuilt.
            foreach (var open in opens)
            {
                open.Tap();
                Assert.IsType(open.Page, Top);
                Shell.Current.Navigation.PopModalAsync();
                Assert.Same(more, Top);
            }
        }

        [Fact]
        public void Job09_Feedback()
        {
            Start();
            Shell.Current.GoToAsync("Feedback");
            var page = Assert.IsType<FeedbackView>(Top);
            var send = Get<ImageButton>(page, "SendButton");
            var comment = Get<Entry>(page, "EntryComment");
            // A GUID makes the message unique, so the record sent here can be told apart from
            // other stored feedback.
            var message = "Feedback " + Guid.NewGuid();
            Assert.False(send.IsVisible);
            Assert.Equal(Color.Black, Get<Button>(page, "HowAppWorksButton").TextColor);

            comment.Text = message;
            Assert.True(Get<Entry>(page, "EntryContactUs").IsVisible);
            // Text alone does not show the send button; a message type must also be chosen.
            Assert.False(send.IsVisible);
            var suggestion = Get<CheckBox>(page, "SuggestionCheck");
            // The tap passes the checkbox's parent view as its parameter, which ticks that box.
            Get<TapGestureRecognizer>(page, "SuggestionLabel").SendTapped((View)suggestion.Parent);
            Assert.True(suggestion.IsChecked);
            Assert.True(send.IsVisible);
            // Once a suggestion is chosen, the issue option's container is hidden.
            Assert.False(((View)Get<CheckBox>(page, "IssueCheck").Parent).IsVisible);
            Get<Entry>(page, "EntryContactUs").Text = "me@example.com";

            send.SendClicked();
            // All server feedback is read and the one with this message is picked. Single throws
            // if it is missing or was stored twice.
            var sent = DatabaseOperation.GetAlldocumentsServer<Feedback>("Feedback").Result.Single(f => f.Message == message);
            Assert.Equal("Front Seat", sent.AppName);
            Assert.Equal(AppInfo.VersionString, sent.AppVersion);
            // The device text is expected as "Generic " plus the model plus " Android".
            Assert.Equal("Generic " + DeviceInfo.Model + " Android", sent.DeviceInfo);
            Assert.Equal("me@example.com", sent.ContactInfo);
            Assert.Equal("Suggestion", sent.MessageType);
            Assert.True(Shown("Message Sent Successfully"));
            // After a successful send, the comment is cleared and the checkbox unticked.
            Assert.Equal("", comment.Text);
            Assert.False(suggestion.IsChecked);

            DatabaseOperation.AddDocumentToCollectionAutoId("Feedback", new Feedback()).Wait();
            // A batch size of 1 must return exactly one document once at least one exists.
            Assert.Single(DatabaseOperation.GetBatchDocumentsServer("Feedback", 1, new Feedback()).Result);

            Get<Button>(page, "HowAppWorksButton").SendClicked();
            Assert.Contains("Settle & Exit", Dialogs.Last(d => d.Title == "How does the App work?").Message);

            Get<ImageButton>(page, "BackBtnn").SendClicked();
            // The back button returns to the home start page.
            Assert.IsType<HomeInit>(Top);
        }

        [Fact]
        public void Job10_About()
        {
            Start();
            Shell.Current.GoToAsync("About");
            var page = Assert.IsType<AboutView>(Top);
            Assert.Equal("V " + AppInfo.VersionString, Get<Label>(page, "AppVersionLabel").Text);

            Get<ImageButton>(page, "ShareButton").SendClicked();
            // Share.LastRequest holds the most recent share call, which must be a text share of
            // the download link.
            var shared = Assert.IsType<ShareTextRequest>(Share.LastRequest);
            Assert.Equal("http://onelink.to/exampleapp", shared.Uri);
            Assert.Equal("Share App Download link", shared.Title);

            Get<TapGestureRecognizer>(page, "FollowFb").SendTapped(null);
            Get<TapGestureRecognizer>(page, "FollowTwitter").SendTapped(null);
            Get<TapGestureRecognizer>(page, "FollowInstagram").SendTapped(null);
            // The opened links must appear in tap order: Facebook, Twitter, Instagram.
            Assert.Equal(new[] { "https://www.facebook.com/exampleapp/", "https://twitter.com/exampleapp", "https://www.instagram.com/exampleapp/" },
                Browser.Opened.Select(u => u.OriginalString));
            // The Facebook tap must also have asked the launcher for the fb: app link, and the
            // newest such request is checked.
            Assert.Equal("fb://page/FACEBOOK_PAGE_ID", Launcher.Asked.Last(u => u.Scheme == "fb").OriginalString);
        }
    }
}
