/*
 * Shows a trip's payments in a popup and lets the user attach route information to it. On creation
 * the list is filled from the session, and the add-info panel shows only when route info is
 * missing. The add handler opens a route popup, stores the returned routes on the held session,
 * replaces the saved session with the same date in app settings, then rechecks the panel.
 */
using System;
using System.Collections.Generic;
using FrontSeat.Models;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FrontSeat.Core;
using FrontSeat.Core.Storage.Local;
using FrontSeat.Helper;
using Plugin.InAppBilling;

namespace FrontSeat.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TripDetailsPopup : Popup
    {
        /// <summary>
        /// Kept so the add-route handler can update and save the same session the constructor
        /// displayed.
        /// </summary>
        private TaxiSession CurrentSession;
        public TripDetailsPopup(TaxiSession session)
        {
            InitializeComponent();
            CurrentSession = session;
            DisplaySession(session);
            CheckInfoStatus(session);
        }

        private void CheckInfoStatus(TaxiSession session)
        {
            if (session.HasRouteInfo)
            {
                AddInfoPanel.IsVisible = false;
            }
            else
            {
                AddInfoPanel.IsVisible = true;
            }
        }

        private void DisplaySession(TaxiSession session)
        {
            CompletedList.ItemsSource = null;
            CompletedList.ItemsSource = session.Payments;
        }

        private void CloseBttn_Clicked(object sender, EventArgs e)
        {
            Dismiss(null);
        }

        private async void AddRouteInfoBttn_Clicked(object sender, EventArgs e)
        {

            var result = await Navigation.ShowPopupAsync<Routes>(new AddRouteInfoPopup());
            // A null result means the route popup closed without routes, so the panel stays
            // visible and nothing is saved.
            if (result == null)
            {
                AddInfoPanel.IsVisible = true;
                return;
            }

            //update the current session with the route info
            CurrentSession.RouteInfo = result;
            //push the update to the saved sessions in the app settings
            List<TaxiSession> savedSessions = AppSettings.SavedTaxiSessions;
            // Saved sessions are matched by SessionDate alone. With no match (-1), the new route
            // lives only on the in-memory session.
            var i = savedSessions.FindIndex(x => x.SessionDate == CurrentSession.SessionDate);
            if (i != -1)
            {
                savedSessions[i] = CurrentSession;
                AppSettings.SavedTaxiSessions = savedSessions;

            }
            CheckInfoStatus(CurrentSession);
        }

        private void AlertButtn_Clicked(object sender, EventArgs e)
        {
            UserDiologs.Alert("Route Information is Missing", "Click 'Add Route Infromation' to update the route location information for this trip, where the Taxi started and where it ends.", "Ok");
        }
    }
}
