/*
 * Exercises the fare-splitting screens: fares entered on the home page open a duties page, where
 * payments are checked against the fare, listed as completed rows and settled on exit into saved
 * sessions and server routes. A separate tab builds a times table from one fare. Most tests begin
 * with Start and move on through EnterFares, Pay and button clicks, so each step depends on the
 * page state left by the step before. The last test checks the change formula directly.
 */
using System.Linq;
using System.Text.RegularExpressions;
using FrontSeat.Controls;
using FrontSeat.Core.Storage.Local;
using FrontSeat.Core.Storage.Server;
using FrontSeat.Models;
using FrontSeat.Taxi;
using FrontSeat.Views.Home;
using SelraDex.Core.Shared.Themes;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xunit;

namespace FrontSeat.Tests
{
    public class TaxiMathTests : AppTest
    {
        [Fact]
        public void Job02_TaxiMathEntry()
        {
            Start();
            var init = (HomeInit)Top;

            // An empty full or local fare raises its own warning; Dialogs is cleared afterwards so
            // the next Shown checks see only new warnings.
            EnterFares("", "15");
            Assert.True(Shown("Full Fare not Entered"));
            EnterFares("20", "");
            Assert.True(Shown("Local Fare not Entered"));
            Dialogs.Clear();
            // A lone minus sign or dot is rejected the same way as an empty field.
            EnterFares("-", "15");
            EnterFares("20", ".");
            Assert.True(Shown("Full Fare not Entered") && Shown("Local Fare not Entered"));
            Assert.Same(init, Top);

            var page = EnterFares("20", "15");
            Assert.Equal("Front Seat Duties", page.Title);
            Assert.Equal("20", Get<Label>(page, "FullFareLabel").Text);
            Assert.Equal("15", Get<Label>(page, "LocalFareLabel").Text);
            Assert.True(Get<StackLayout>(page, "LocalPanelView").IsVisible);
            Assert.True(Get<NumericEntry>(page, "EntryLocalRiderCount").IsVisible);

            Start();
            init = (HomeInit)Top;
            // Turning the local switch off swaps the Local Price label for Driver Expects, so the
            // third EnterFares argument supplies the expected total instead of a local fare.
            Get<Switch>(init, "LocalSwitch").IsToggled = false;
            var labels = init.Descendants().OfType<Label>().ToList();
            Assert.True(labels.Single(l => l.Text == "Driver Expects:").IsVisible);
            Assert.False(labels.Single(l => l.Text == "Local Price:").IsVisible);
            page = EnterFares("20", null, "60");
            Assert.False(Get<StackLayout>(page, "LocalPanelView").IsVisible);
            Assert.True(Get<StackLayout>(page, "DriverExpPanelView").IsVisible);
            // Expecting 60 at a full fare of 20 leaves 60 / 20 = 3 seats unpaid.
            Assert.Equal("3", Get<Label>(page, "NotPaidLabel").Text);
        }

        [Fact]
        public void Job03_CalculateChange()
        {
            Start();
            var page = EnterFares("20", "15");
            var frame = Get<Frame>(page, "FrameCalculation");
            Assert.False(frame.IsVisible);
            Get<Button>(page, "CalculateBttn").SendClicked();
            Assert.True(frame.IsVisible);

            // Paying 50 for two riders at 20 gives 50 - 2 × 20 = 10 change, and the driver's total
            // becomes 40.
            Pay(page, "50", "2");
            Assert.Equal("10", Get<Label>(page, "ResultingChange").Text);
            Assert.True(Get<Button>(page, "GiveChangeBttn").IsVisible);
            Assert.True(Get<Button>(page, "NextBtn").IsVisible);
            Get<Button>(page, "GiveChangeBttn").SendClicked();
            var rows = Get<ListView>(page, "CompletedList").TemplatedItems;
            Assert.Equal(new[] { "50", "2", "0", "10" }, Texts(rows[0]));
            Assert.Equal(Color.Green, rows[0].Descendants().OfType<Label>().First().TextColor);
            Assert.Equal("40", Get<Label>(page, "LabelDriversTotal").Text);
            Assert.Equal(Color.FromHex(ModeColors.LightBackgroundColor), Get<ListView>(page, "CompletedList").BackgroundColor);
            Assert.Equal("", Get<NumericEntry>(page, "EntryAmount").Text);

            // Paying 30 for two riders is 10 short, so the change is -10 and the warning label
            // appears.
            Pay(page, "30", "2");
            Assert.Equal("-10", Get<Label>(page, "ResultingChange").Text);
            Assert.True(Get<Label>(page, "MessageLabel").IsVisible);
            Assert.Equal("Amount provided is not enough.", Get<Label>(page, "MessageLabel").Text);

            // An exact payment of 40 leaves no change, so Save takes the place of Give Change.
            Pay(page, "40", "2");
            Assert.True(Get<Button>(page, "SaveBttn").IsVisible);
            Assert.False(Get<Button>(page, "GiveChangeBttn").IsVisible);

            Pay(page, "100", "2");
            Get<Button>(page, "NextBtn").SendClicked();
            rows = Get<ListView>(page, "CompletedList").TemplatedItems;
            // A row added with Next after overpaying shows its first label in red, unlike the
            // green row settled with Give Change.
            Assert.Equal(Color.Red, rows[1].Descendants().OfType<Label>().First().TextColor);

            Get<Button>(page, "CloseFrameBttn").SendClicked();
            Assert.False(frame.IsVisible);

            Start();
            page = EnterFares("20", null, "60");
            Pay(page, "40", "2");
            Get<Button>(page, "SaveBttn").SendClicked();
            // Saving one paid pair of riders drops the unpaid seat count from 3 to 1.
            Assert.Equal("1", Get<Label>(page, "NotPaidLabel").Text);
        }

        [Fact]
        public void Job04_SettleAndExit()
        {
            Start();
            var init = Top;
            var page = EnterFares("20", "15");
            Get<Button>(page, "ExitBttn").SendClicked();
            Answer("Are you sure you want to exit?", "No, don't Exit");
            Assert.Same(page, Top);

            Get<Button>(page, "ExitBttn").SendClicked();
            Answer("Are you sure you want to exit?", "Yes, i want to Exit");
            // Exiting with no payments opens no route popup and saves no session.
            Assert.Empty(NavigationExtensions.OpenPopups);
            Assert.Empty(AppSettings.SavedTaxiSessions);
            Assert.Same(init, Top);

            page = EnterFares("20", "15");
            Pay(page, "40", "2");
            Get<Button>(page, "SaveBttn").SendClicked();
            Get<Button>(page, "ExitBttn").SendClicked();
            Answer("Are you sure you want to exit?", "Yes, i want to Exit");
            var popup = Assert.IsType<AddRouteInfoPopup>(NavigationExtensions.OpenPopups.Single());
            var start = "Rank " + System.Guid.NewGuid();
            Get<Entry>(popup, "StartLocationEntry").Text = start;
            Get<Button>(popup, "SaveBttn").SendClicked();
            // Saving with only the start location filled shows a warning and keeps the popup open.
            Assert.True(Shown("completed highlighted info"));
            Assert.Single(NavigationExtensions.OpenPopups);

            Get<Picker>(popup, "StartProvincePicker").SelectedIndex = 1;
            Get<Entry>(popup, "DestinationLocationEntry").Text = "Soweto";
            Get<Picker>(popup, "EndProvincePicker").SelectedIndex = 1;
            Get<Button>(popup, "SaveBttn").SendClicked();
            Assert.Empty(NavigationExtensions.OpenPopups);

            var trip = Assert.Single(AppSettings.SavedTaxiSessions);
            Assert.Equal(start, trip.RouteInfo.StartLocation);
            Assert.Equal("Gauteng", trip.RouteInfo.EndProvince);
            Assert.Single(trip.Payments);
            // The route is found on the server by its start name, which carries a fresh GUID so
            // routes from earlier runs do not match.
            var route = DatabaseOperation.GetAlldocumentsServer<Routes>("Routes").Result.Single(r => r.StartLocation == start);
            Assert.Equal(20, route.FullPrice);
            Assert.NotEqual(default, route.LatestTime);
            // Once saved, the current full fare is reset to 0 and the home page is back on top.
            Assert.Equal(0, CurrentMath.FullFare);
            Assert.Same(init, Top);

            page = EnterFares("20", "15");
            Get<Button>(page, "ExitBttn").SendClicked();
            Answer("Are you sure you want to exit?", "Yes, i want to Exit");
            // Across the whole test the log holds exactly one match, so the pattern must match the
            // logged text character for character.
            Assert.Single(Regex.Matches(Log.ToString(), "Interstitial ad not laoded"));
        }

        [Fact]
        public void Job05_TimesTable()
        {
            Start();
            SelectTab(1);
            var page = Assert.IsType<TimesTableView>(Top);
            var fare = Get<Entry>(page, "FareEntry");
            var table = Get<ListView>(page, "TableList");

            fare.Text = "15";
            // Rows run from 1 to 22 riders; the last is 22 × 15 = 330.
            Assert.Equal(22, table.TemplatedItems.Count);
            Assert.Equal(new[] { "1", "15" }, Texts(table.TemplatedItems[0]));
            Assert.Equal(new[] { "22", "330" }, Texts(table.TemplatedItems[21]));

            // Text that is not a number leaves the table as it was.
            fare.Text = "15x";
            Assert.Equal(new[] { "22", "330" }, Texts(table.TemplatedItems[21]));
        }

        [Fact]
        public void ChangeIsWhatIsPaidLessTheFaresOfFullAndLocalRiders()
        {
            // Change is paid minus full fare × full riders minus local fare × local riders: 100 -
            // (20 × 3 + 15 × 2) = 10, and 45 - (20 + 30) = -5.
            Assert.Equal(10, CurrentMath.CalculateChange(100, 20, 3, 15, 2));
            Assert.Equal(-5, CurrentMath.CalculateChange(45, 20, 1, 15, 2));
            Assert.Equal(0, CurrentMath.CalculateChange(50, 20, 0, 25, 2));
        }
    }
}
