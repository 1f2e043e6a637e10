/*
 * Collects a full taxi fare, an optional local fare and an optional driver-expected value on a
 * Xamarin.Forms page, checks them, writes them into the static CurrentMath state and then pushes
 * HomePage. The local switch drives two bindable flags, LocalVisible and NotPaidVisible, which
 * every setter call here keeps opposite to each other. UnitID is filled from Common.HomePageUnitId
 * only when AppSettings.AllAdsPurchased is false. OnAppearing clears the expected fare each time
 * the page shows, so coming back from HomePage starts with no expected value.
 */
using FrontSeat.Helper;
using FrontSeat.Core.Storage.Local;
using FrontSeat.Taxi;
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FrontSeat.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeInit : ContentPage,INotifyPropertyChanged
    {
        /// <summary>
        /// Each property setter raises OnPropertyChanged so that views bound to it refresh.
        /// </summary>
        private bool _locavisible = false;
        public bool LocalVisible
        {
            get => _locavisible;
            set
            {
                _locavisible = value;
                OnPropertyChanged(nameof(LocalVisible));
            }

        }
        private bool _notpaidvisible = false;
        public bool NotPaidVisible
        {
            get => _notpaidvisible;
            set
            {
                _notpaidvisible = value;
                OnPropertyChanged(nameof(NotPaidVisible));
            }

        }


        /// <summary>
        /// This stays null when all ads are purchased, because UpdateAds is the only code here that
        /// sets it.
        /// </summary>
        private string id;
        public string UnitID
        {
            get => id;
            set
            {
                id = value;
                OnPropertyChanged(nameof(UnitID));
            }
        }
        public void UpdateAds()
        {
            if (!AppSettings.AllAdsPurchased)
            {
                Debug.Print("Changing the property");
                // Ads are not purchased
                UnitID = Common.HomePageUnitId;
            }
        }
        


        public HomeInit()
        {
            InitializeComponent();
            
            UpdateAds();
            // The page starts with the local fare switched on, so the local section is shown and
            // the not-paid section is hidden.
            LocalSwitch.IsToggled = true;
            LocalVisible = true;
            NotPaidVisible = false;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The entry and the stored value are both reset, so an old expected fare is not
            // carried into the next calculation.
            EntryExpectFare.Text = "";
            CurrentMath.DriverExpectedValue = 0;
        }
        async void NextBttn_Clicked(object sender, EventArgs e)
        {
            // The full fare is required and must parse as a double. Any failure shows an alert and
            // returns before navigation.
            if (EntryFullFare.Text != null)
                if (EntryFullFare.Text.Length > 0 && double.TryParse(EntryFullFare.Text, out double fullFare))
                {

                    CurrentMath.FullFare = fullFare;
                    // The local values are reset before the switch is checked, so a local fare
                    // from an earlier pass cannot survive.
                    CurrentMath.HasLocal = false;
                    CurrentMath.LocalFare = 0;
                    // A negative entry is made positive. For example, "-12.5" is stored as 12.5.
                    if (CurrentMath.FullFare < 0)
                        CurrentMath.FullFare = Math.Abs(CurrentMath.FullFare);
                    if (LocalSwitch.IsToggled)
                    {
                        // With the switch on, an empty or non-numeric local fare stops the flow,
                        // although FullFare has already been written to CurrentMath.
                        if (EntryLocalFare.Text != null)
                        {
                            if (EntryLocalFare.Text.Length > 0 && double.TryParse(EntryLocalFare.Text, out double localFare))
                            {
                                CurrentMath.LocalFare= localFare;
                                CurrentMath.HasLocal = true;
                                if (CurrentMath.LocalFare < 0)
                                    CurrentMath.LocalFare = Math.Abs(CurrentMath.LocalFare);
                            }
                            else
                            {
                                await UserDiologs.Alert("Local Fare not Entered", "Please enter the local fare, or turn off the local fare", "Ok");
                                return;
                            }
                        }
                        else
                        {
                            await UserDiologs.Alert("Local Fare not Entered", "Please enter the local fare, or turn off the local fare", "Ok");
                            return;
                        }
                    }
                    else
                    {
                        CurrentMath.HasLocal = false;
                        CurrentMath.LocalFare = 0;
                    }
                }
                else
                {
                    await UserDiologs.Alert("Full Fare not Entered", "Please specify the Full Taxi Fare to continue", "Ok");
                    return;
                }
            else
            {
                await UserDiologs.Alert("Full Fare not Entered", "Please specify the Full Taxi Fare to continue", "Ok");
                return;
            }
            if (EntryExpectFare.Text != null)
                if (EntryExpectFare.Text.Length > 0)
                {
                    try
                    {
                        CurrentMath.DriverExpectedValue = Convert.ToDouble(EntryExpectFare.Text);
                    }
                    catch { }
                }
            // This point is reached only when the full fare, and the local fare if switched on,
            // were valid.
            await Application.Current.MainPage.Navigation.PushAsync(new HomePage());
        }

        private void LocalSwitch_Toggled(object sender, ToggledEventArgs e)
        {
            if (LocalSwitch.IsToggled)
            {
                this.LocalVisible = true;
                this.NotPaidVisible = false;
                // Turning local back on zeroes the stored expected value but leaves the entry text
                // unchanged. Turning it off clears the local fare.
                CurrentMath.DriverExpectedValue = 0;
            }
            else
            {
                this.LocalVisible = false;
                this.NotPaidVisible = true;
                CurrentMath.HasLocal = false;
                CurrentMath.LocalFare = 0;
            }

        }
    }
}
