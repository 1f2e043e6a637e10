/*
 * Runs a taxi fare calculator page that reads the full and local fares from CurrentMath and
 * records each payment with its rider counts. Each edit in the calculation frame rebuilds
 * CurrentPayment and recomputes the change. The Next and Give Change buttons then hand that same
 * object to AddPaid, which appends it to PaidList, adds its fare value to the driver's running
 * total and counts down the not-paid riders. On confirmed exit, collected payments become a
 * TaxiSession saved through AppSettings, with route details from a popup, and the route is also
 * sent to the server's Routes collection.
 */
using FrontSeat.Controls;
using FrontSeat.Core.Storage.Local;
using FrontSeat.Core.Storage.Server;
using FrontSeat.Helper;
using FrontSeat.Models;
using FrontSeat.Taxi;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using SelraDex.Admob;

namespace FrontSeat.Views.Home
{
    public partial class HomePage : ContentPage
    {
        /// <summary>
        /// Raises OnPropertyChanged on every set so XAML bindings on this page refresh; the same
        /// pattern holds for the other bound properties below.
        /// </summary>
        public bool LocalVisible
        {
            get => _localvisible; set
            {
                _localvisible = value;
                OnPropertyChanged(nameof(LocalVisible));
            }
        }

        public string PeopleColor
        {
            get => _peopleColor; set
            {
                _peopleColor = value;
                OnPropertyChanged(nameof(PeopleColor));
            }
        }

        public string ChangeColor
        {
            get => _changeColor; set
            {
                _changeColor = value;
                OnPropertyChanged(nameof(ChangeColor));
            }
        }

        public bool NotPaidVisible
        {
            get => _notpaidvisible; set
            {
                _notpaidvisible = value;
                OnPropertyChanged(nameof(NotPaidVisible));
            }
        }
        public string UnitID
        {
            get => id; set
            {
                id = value;
                OnPropertyChanged(nameof(UnitID));
            }
        }
        public List<Payment> PaidList = new List<Payment>(); //The list of people paid
        Payment CurrentPayment;
        bool _localvisible;
        string _peopleColor;
        string _changeColor;
        bool _notpaidvisible;
        string id;
        /// <summary>
        /// Static, so the ad cadence in ExitBttn_Clicked carries across every HomePage instance
        /// created in the same process.
        /// </summary>
        static long ShowAdCount;

        public HomePage()
        {
            InitializeComponent();
            UpdateAds();
            NavigationPage.SetHasBackButton(this, false);
            FullFareLabel.Text = CurrentMath.FullFare.ToString();
            LocalFareLabel.Text = CurrentMath.LocalFare.ToString();
            CurrentPayment = new Payment();

            ChangeColor = "Green";
            FrameCalculation.IsVisible = false;
            EntryAmount.Text = "";
            EntryFullRiderCount.Text = "";
            HideBottomframeViews();
            // With local fares the constructor returns here, so the not-paid counter below is
            // never set up and NotPaidVisible keeps its default of false.
            if (CurrentMath.HasLocal)
            {
                LocalVisible = true;
                EntryLocalRiderCount.Text = "";
                return;
            }
            else
            {
                LocalVisible = false;
            }

            double expected = CurrentMath.DriverExpectedValue; //The expected value should be total expected from the taxi driver
            if (expected > 0)
            {
                NotPaidVisible = true;
                double fullfare = CurrentMath.FullFare;
                // Shows a rider count only when the expected amount is an exact multiple of the
                // full fare, e.g. 60 / 20 gives "3"; a zero full fare makes the remainder NaN, so
                // the label text stays unset.
                if (expected % fullfare == 0)
                {
                    NotPaidLabel.Text = (expected / fullfare).ToString();
                    if (expected / fullfare != 0)
                    {
                        NotPaidLabel.TextColor = Color.Red;
                    }
                }
            }
            else
            {
                NotPaidVisible = false;
            }

        }
        /// <summary>
        /// Sets the banner unit only when ads are not purchased; otherwise UnitID stays null.
        /// </summary>
        public void UpdateAds()
        {
            if (!AppSettings.AllAdsPurchased)
            {
                Debug.Print("Changing the property");
                UnitID = Common.CalculationBannerUnitId;
            }
        }
        /// <summary>
        /// Returning true swallows the hardware back button, so leaving the page goes through
        /// ExitBttn_Clicked, which saves the session.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }

        private void CompletedList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection raises this event again with null, which the guard ignores;
            // rows never stay highlighted.
            if (e.SelectedItem != null)
                CompletedList.SelectedItem = null;
        }

        private void EntryAmount_TextChanged(object sender, TextChangedEventArgs e)
        {
            // A fresh object per edit means a payment already added to PaidList is never changed
            // by later typing.
            CurrentPayment = new Payment(); //Reset current payment to ensure empty values
            double amount = 0;
            int fullriders = 0;
            int localrider = 0;
            try
            {
                // Empty or non-numeric text throws and is swallowed, leaving the value at 0.
                amount = Convert.ToDouble(EntryAmount.Text);
            }
            catch { }
            try
            {
                // Fractional counts are floored, e.g. "2.7" becomes 2 riders.
                fullriders = Convert.ToInt32(Math.Floor(Convert.ToDouble(EntryFullRiderCount.Text)));
            }
            catch { }
            try
            {
                localrider = Convert.ToInt32(Math.Floor(Convert.ToDouble(EntryLocalRiderCount.Text)));
            }
            catch { }
            double resulting = CurrentMath.CalculateChange(amount, CurrentMath.FullFare, fullriders, CurrentMath.LocalFare, localrider);
            ResultingChange.Text = resulting.ToString();
            // Only the sign of the change picks the colour: negative uses the error resource, zero
            // or more the interactive one.
            if (resulting < 0)
            {
                ChangeColor = Application.Current.Resources["ErrorColor"].ToString();
            }
            else
            {
                ChangeColor = Application.Current.Resources["InteractiveColor"].ToString();
            }

            HideBottomframeViews(); //Regadless of checking the operation, ensure the other frames are hidden.
            // Negative change shows the message; exactly zero with an amount offers Save; positive
            // change needs an amount and a rider count before Next and Give Change appear, e.g.
            // amount 50 with change 10.
            if (LocalVisible == true)
            {
                if (resulting < 0)
                {
                    MessageLabel.IsVisible = true;
                }
                else if (resulting == 0 && EntryAmount.Text.Length > 0)
                {
                    SaveBttn.IsVisible = true;
                }
                else if (resulting > 0 && EntryAmount.Text.Length > 0 &&
                    (EntryLocalRiderCount.Text.Length > 0 || EntryFullRiderCount.Text.Length > 0))
                {
                    NextBtn.IsVisible = true;
                    GiveChangeBttn.IsVisible = true;
                }

            }
            else //in this case, there is no local rider input
            {
                if (resulting < 0)
                {
                    MessageLabel.IsVisible = true;
                }
                else if (resulting == 0 && EntryAmount.Text.Length > 0)
                {
                    SaveBttn.IsVisible = true;
                }
                else if (resulting > 0 && EntryAmount.Text.Length > 0 &&
                     EntryFullRiderCount.Text.Length > 0)
                {
                    NextBtn.IsVisible = true;
                    GiveChangeBttn.IsVisible = true;
                }
            }
            // Filled after the visibility checks but within the same handler, so a button click
            // always captures the latest entry values.
            CurrentPayment.Amount = amount;
            CurrentPayment.FullRiders = fullriders;
            CurrentPayment.LocalRiders = localrider;
            CurrentPayment.Change = resulting;
        }
        void ClearEntries()
        {
            EntryAmount.Text = "";
            EntryFullRiderCount.Text = "";
            EntryLocalRiderCount.Text = "";
            ResultingChange.Text = "0";

        }
        private void NextBtn_Clicked(object sender, EventArgs e)
        {
            // Next records the change as still owed; Give Change marks it handed over.
            CurrentPayment.Prosessed = false;
            AddPaid(CurrentPayment);
        }

        private void GiveChangeBttn_Clicked(object sender, EventArgs e)
        {
            CurrentPayment.Prosessed = true;
            AddPaid(CurrentPayment);
        }
        void AddPaid(Payment payment)
        {
            payment.HasLocalRiders = LocalVisible;
            // Zero change means nothing is owed, so the payment counts as processed whichever
            // button was used.
            if (payment.Change == 0)
            {
                payment.Prosessed = true;
            }
            PaidList.Add(payment);
            // Resetting to null before reassigning forces the list view to redraw, since a plain
            // List raises no change notifications.
            CompletedList.ItemsSource = null;
            CompletedList.ItemsSource = PaidList;
            // The driver's total comes from rider counts times fares, not from the amount handed
            // over, e.g. 2 full at 20 plus 1 local at 15 adds 55.
            double totalcalc = payment.FullRiders * CurrentMath.FullFare + payment.LocalRiders * CurrentMath.LocalFare;
            CurrentMath.DriveAmount += totalcalc;
            LabelDriversTotal.Text = CurrentMath.DriveAmount.ToString();
            if (NotPaidVisible)//if there is a label visible
            {
                //In this calc, only not paid with fullriders
                try
                {
                    // Only full riders reduce the counter, e.g. "3" minus 2 gives "1" in the error
                    // colour; a result below zero leaves the label unchanged, and unparsable text
                    // is caught.
                    int notpaid = Convert.ToInt32(NotPaidLabel.Text) - payment.FullRiders;
                    if (notpaid >= 0)
                    {
                        NotPaidLabel.Text = notpaid.ToString();
                        if (notpaid > 0)
                        {
                            PeopleColor = Application.Current.Resources["ErrorColor"].ToString();
                        }
                        else
                        {
                            PeopleColor = Application.Current.Resources["InteractiveColor"].ToString();
                        }
                    }
                }
                catch (Exception ex)
                {
                    Debug.Print(ex.Message);
                }
            }
            ClearEntries();
        }

        private void CalculateBttn_Clicked(object sender, EventArgs e)
        {
            FrameCalculation.IsVisible = true;
            TopViewPanel.Opacity = 0.3; //Remove visibility to give focus to the frame.
        }
        private void CloseFrameBttn_Clicked(object sender, EventArgs e)
        {
            FrameCalculation.IsVisible = false;
            TopViewPanel.Opacity = 1;
            ClearEntries(); //Clear all the entries when revisiting the page.
        }
        void HideBottomframeViews()
        {
            MessageLabel.IsVisible = false;
            SaveBttn.IsVisible = false;
            GiveChangeBttn.IsVisible = false;
            NextBtn.IsVisible = false;
        }

        private async void ExitBttn_Clicked(object sender, EventArgs e)
        {
            // The chosen button text is compared with this same string to detect confirmation.
            var yes = "Yes, i want to Exit";
            string outcome = await UserDiologs.ActionSheet("Are you sure you want to exit?", "", "No, don't Exit", yes);
            if (outcome == yes)
            {

                // Saving happens only when payments were recorded; the ad, reset and navigation
                // below run regardless.
                if (PaidList.Count > 0)
                {
                    TaxiSession taxiSession = new TaxiSession
                    {
                        Payments = PaidList,
                        SessionDate = DateTime.Now,
                    };

                    Routes route = new Routes();
                    try
                    {
                        // Prices are parsed back from the labels filled in the constructor,
                        // falling back to 0 if parsing fails.
                        route.FullPrice = Convert.ToDouble(FullFareLabel.Text);
                    }
                    catch
                    {
                        route.FullPrice = 0;
                    }
                    try
                    {
                        route.LocalPrice = Convert.ToDouble(LocalFareLabel.Text);
                    }
                    catch
                    {
                        route.LocalPrice = 0;
                    }
                    // Execution waits here until the popup closes, then copies its four location
                    // fields onto the route.
                    Routes routeInfo = await Navigation.ShowPopupAsync(new AddRouteInfoPopup());
                    route.StartLocation = routeInfo.StartLocation;
                    route.StartProvince = routeInfo.StartProvince;
                    route.EndLocation = routeInfo.EndLocation;
                    route.EndProvince = routeInfo.EndProvince;
                    taxiSession.RouteInfo = route;
                    //save the info as a list in the session
                    List<TaxiSession> taxiSessions = AppSettings.SavedTaxiSessions;
                    // The list is assigned back through the property rather than only mutated, so
                    // the setter receives the updated sessions.
                    taxiSessions.Add(taxiSession);
                    AppSettings.SavedTaxiSessions = taxiSessions;

                    //Sent to firestore server
                    try
                    {
                        // Runs after the local save, and any failure is caught, so a server error
                        // never blocks leaving the page.
                        await DatabaseOperation.AddDocumentToCollectionAutoId<Routes>("Routes", route);
                    }
                    catch (Exception exe)
                    {
                        var error = exe.Message;
                    }
                }
                //Do an ad
                if(ShowAdCount % 3 == 0)
                {
                   // Shown when the shared counter is a multiple of three, so on the first,
                   // fourth, seventh exit and so on.
                   await CrossAdmob.Current.ShowInterstitial();
                }
                ShowAdCount++;
                // Resetting before popping means the next calculator session starts from cleared
                // CurrentMath values.
                CurrentMath.ResetCalculator();
                await Application.Current.MainPage.Navigation.PopAsync(); //Navigate backwards to the previous page
            }

        }
    }
}
