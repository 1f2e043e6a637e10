/*
 * Builds one route from a start and end province and location, and hands it back from the popup
 * only when all four values are non-empty. Each picker or entry handler writes its value into the
 * shared routeInformation field and resets that control's hint colour to the secondary colour.
 * Save checks all four fields and marks each missing one with the error colour, or dismisses with
 * the route when none is missing. Cancel dismisses with null, so the caller must handle a null
 * result.
 */
using FrontSeat.Helper;
using FrontSeat.Models;
using System;
using System.Linq;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FrontSeat.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddRouteInfoPopup : Popup<Routes>
    {
        /// <summary>
        /// One instance is shared by all handlers and filled as the user edits, so a field the user
        /// never touches stays null.
        /// </summary>
        private Routes routeInformation = new Routes();
        public AddRouteInfoPopup()
        {
            InitializeComponent();
            // Both pickers list the enum member names as strings, so the stored province is the
            // name, not the enum value.
            this.StartProvincePicker.ItemsSource = Enum.GetNames(typeof(Provinces)).ToList();
            this.EndProvincePicker.ItemsSource = Enum.GetNames(typeof(Provinces)).ToList();
        }

        private void StartProvincePicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            routeInformation.StartProvince = ((Picker)sender).SelectedItem.ToString();
            // Resetting to SecondaryColor clears any error highlight that Save set on this picker.
            this.StartProvincePicker.TitleColor = Color.FromHex(App.Current.Resources["SecondaryColor"].ToString());
        }

        private void EndProvincePicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            routeInformation.EndProvince = ((Picker)sender).SelectedItem.ToString();
            this.EndProvincePicker.TitleColor = Color.FromHex(App.Current.Resources["SecondaryColor"].ToString());
        }

        private void DestinationLocationEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            routeInformation.EndLocation = e.NewTextValue;
            this.DestinationLocationEntry.PlaceholderColor = Color.FromHex(App.Current.Resources["SecondaryColor"].ToString());
        }

        private void StartLocationEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
           routeInformation.StartLocation = e.NewTextValue;
            this.StartLocationEntry.PlaceholderColor = Color.FromHex(App.Current.Resources["SecondaryColor"].ToString());
        }

        private void SaveBttn_Clicked(object sender, EventArgs e)
        {
            bool Complete = true;
            // The checks do not return early, so every missing field is highlighted at once; for
            // example, with only the start location typed, three controls turn to ErrorColor.
            if (routeInformation.StartLocation == null || routeInformation.StartLocation == "")
            {
                this.StartLocationEntry.PlaceholderColor = Color.FromHex(App.Current.Resources["ErrorColor"].ToString());
                Complete = false;
            }
            if (routeInformation.StartProvince == null || routeInformation.StartProvince == "")
            {
                this.StartProvincePicker.TitleColor = Color.FromHex(App.Current.Resources["ErrorColor"].ToString());
                Complete = false;
            }
            if (routeInformation.EndProvince == null || routeInformation.EndProvince == "")
            {
                this.EndProvincePicker.TitleColor = Color.FromHex(App.Current.Resources["ErrorColor"].ToString());
                Complete = false;
            }
            if (routeInformation.EndLocation == null || routeInformation.EndLocation == "")
            {
                this.DestinationLocationEntry.PlaceholderColor = Color.FromHex(App.Current.Resources["ErrorColor"].ToString());
                Complete = false;
            }

            if (Complete)
            {
                // The same object the handlers filled is passed back as the popup's result.
                Dismiss(routeInformation);
            }
            else
            {
                UserDiologs.ToastNotification("completed highlighted info", TimeSpan.FromSeconds(2));
            }

        }

        private void CancelBttn_Clicked(object sender, EventArgs e)
        {
            Dismiss(null);
        }
    }
}
