/*
 * Shows the saved taxi sessions in a list, with a label when there are none, and sets an ad unit
 * ID unless all ads are purchased. The list is reloaded when the page is built, each time it
 * appears, and after a trip-details popup is closed.
 */
using FrontSeat.Controls;
using FrontSeat.Core.Storage.Local;
using FrontSeat.Helper;
using FrontSeat.Models;
using System;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FrontSeat.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryView : ContentPage
    {
        string id;
        public string UnitID
        {
            get => id;
            set
            {
                id = value;
                // Raising the change lets any binding to UnitID pick up the new value.
                OnPropertyChanged(nameof(UnitID));
            }
        }
        public void UpdateAds()
        {
            // When all ads are purchased, UnitID stays unset.
            if (!AppSettings.AllAdsPurchased)
            {

                Debug.Print("Changing the property");
                UnitID = Common.HistoryUnitId;
            }
        }
        public HistoryView()
        {
            InitializeComponent();
            GetHistorySessions();
            UpdateAds();
        }
        protected override void OnAppearing()
        {
            GetHistorySessions();
            base.OnAppearing();
        }
        void GetHistorySessions()
        {
            UserDiologs.ShowLoading("loading...");
            var savedSessions = AppSettings.SavedTaxiSessions;
            // Clearing first makes the list rebind even if the same collection object comes back.
            HistoryList.ItemsSource = null;
            HistoryList.ItemsSource = savedSessions;
            if (savedSessions.Count == 0)
            {
                NoHistoryLabel.IsVisible = true;
            }
            else
            {
                NoHistoryLabel.IsVisible = false;
            }
            UserDiologs.HideLoading();
        }
        async void HistoryList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem != null)
            {
                var session = e.SelectedItem as TaxiSession;
                // Clearing the selection lets the same row be tapped again; the handler's re-entry
                // with a null item is ignored by the check above.
                HistoryList.SelectedItem = null;
                await Navigation.ShowPopupAsync(new TripDetailsPopup(session));
                // Reloads once the popup is dismissed, so the list shows the saved sessions as
                // they are now.
                GetHistorySessions();
            }
        }
    }
}
