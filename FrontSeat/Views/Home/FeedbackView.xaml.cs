/*
 * Runs a feedback page where the user checks one of five message types, writes a comment, can add
 * contact details, and sends it. The input handlers copy values into one shared Feedback object as
 * they change. The send handler adds app and device details and stores the object in the
 * "Feedback" collection through DatabaseOperation. Send shows only while a comment exists and a
 * type is checked, and the contact entry shows only while a comment exists.
 */
using FrontSeat.Core.Storage.Server;
using FrontSeat.Helper;
using FrontSeat.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FrontSeat.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class FeedbackView : ContentPage
    {
        public string UnitID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
                // Raises a change notification so anything bound to UnitID sees the new ad unit.
                OnPropertyChanged("UnitID");
            }
        }
        string id;

        /// <summary>
        /// One instance serves every send, so a value such as MessageType stays from the last send
        /// until another type is checked.
        /// </summary>
        Feedback feedback = new Feedback();
        public FeedbackView()
        {
            InitializeComponent();
            // These stay hidden until the checkbox and text handlers find a type and a comment.
            SendButton.IsVisible = false;
            EntryContactUs.IsVisible = false;
            LicensePanel.IsVisible = false;
        }

        public void UpdateAds()
        {
            // When all ads are purchased, UnitID is never set here.
            if (!Core.Storage.Local.AppSettings.AllAdsPurchased)
            {
                Debug.Print("Changing the property");
                UnitID = Common.FeedbackViewUnitID;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            UpdateAds();
        }

        private async void BackBtnn_Clicked(object sender, System.EventArgs e)
        {
            await Shell.Current.Navigation.PopModalAsync();
        }

        private async void HowAppWorksButton_Clicked(object sender, EventArgs e)
        {
            await UserDiologs.Alert("How does the App work?", "Enter the full taxi price (and the local price), then tap Next. Tap Calculate for each payment to see the change to give. Tap Settle & Exit to keep the trip in History.", "Ok");
        }

        private async void download_Clicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Holds the last checked box, which the comment handler and the send handler read; it
        /// stays null until the first check.
        /// </summary>
        CheckBox checkBoxcopy;
        private void CheckboxChecked(object sender, CheckedChangedEventArgs e)
        {
            UpdateCheck((CheckBox)sender, e.Value);
            if (e.Value)
            {
                // Reads the type name from the Label at Children[1] of the checkbox's parent Grid,
                // so every option row needs the checkbox at index 0 and its label at index 1.
                feedback.MessageType = ((Label)((Grid)((CheckBox)sender).Parent).Children[1]).Text;
                checkBoxcopy = (CheckBox)sender;
                if (EntryComment.Text != null && EntryComment.Text.Length > 0)
                {
                    SendButton.IsVisible = true;
                }
            }
            else
            {
                // Unchecking leaves no type selected, so Send is hidden.
                if (SendButton.IsVisible)
                {
                    SendButton.IsVisible = false;
                }
            }
                
        }
         
        private void SelectionTapped(object sender, EventArgs e)
        {
            // Toggling the box raises CheckboxChecked, so tapping a row acts like tapping its box.
            CheckBox checkBox =(CheckBox) ((Grid)sender).Children[0];
            checkBox.IsChecked = !checkBox.IsChecked;
        }

        private void EntryComment_TextChanged(object sender, TextChangedEventArgs e)
        {
            feedback.Message = e.NewTextValue;
            if (EntryComment.Text.Length > 0)
            {
                EntryContactUs.IsVisible = true;
                // For example, a comment typed before any type is checked leaves checkBoxcopy
                // null, so Send stays hidden until a type is checked.
                if (checkBoxcopy != null && checkBoxcopy.IsChecked)
                {
                    SendButton.IsVisible = true;
                }
                else
                {
                    SendButton.IsVisible = false;
                }
            }
            else
            {
                SendButton.IsVisible = false;
                EntryContactUs.IsVisible = false;
            }
        }

        private void EntryContactUs_TextChanged(object sender, TextChangedEventArgs e)
        {
            feedback.ContactInfo = e.NewTextValue;
        }

        private async void SendButton_Clicked(object sender, EventArgs e)
        {
            Debug.Print("Just pressed enter");
            try
            {
                feedback.AppName = "Front Seat";
                feedback.AppVersion = SelraDex.Core.Shared.Utility.Device.AppVersion;
                feedback.DeviceInfo = Xamarin.Essentials.DeviceInfo.Manufacturer + " " + Xamarin.Essentials.DeviceInfo.Model + " " + Xamarin.Essentials.DeviceInfo.Platform.ToString();
               try
               {
                    string id = await DatabaseOperation.AddDocumentToCollectionAutoId("Feedback", feedback);
                    // A null or empty id counts as failure and shows the same alert as an
                    // exception.
                    if (id != null && id != "")
                    {
                        UserDiologs.ToastNotification("Message Sent Successfully", TimeSpan.FromSeconds(3));
                        // Unchecking fires CheckboxChecked, which hides Send and shows the other
                        // rows again; clearing the comment fires EntryComment_TextChanged, which
                        // hides the contact entry.
                        checkBoxcopy.IsChecked = false;
                        EntryComment.Text = "";
                        EntryContactUs.Text = "";
                        EntryContactUs.IsVisible = false;
                    }
                    else
                    {
                        await UserDiologs.Alert("Message not Sent", " Please specify a message and select at least one message Type", "Ok");
                    }
               }
               catch
               {
                    await UserDiologs.Alert("Message not Sent", " Please specify a message and select at least one message Type", "Ok");
               }
            }
            catch
            {

            }
        }

        private void UpdateCheck(CheckBox check, bool status)
        {
            // With status true the other four boxes are cleared and their rows hidden, so only the
            // chosen row shows; with false all rows show again.
            Uncheck(OtherCheck, check, status);
            Uncheck(ImprovementCheck, check, status);
            Uncheck(FeatureRequestCheck, check, status);
            Uncheck(IssueCheck, check, status);
            Uncheck(SuggestionCheck, check, status);
        }

        private void Uncheck(CheckBox toUncheck, CheckBox NotUncheck, bool status)
        {
            // The box that changed is skipped, so it keeps its state and its row stays visible.
            if (toUncheck != NotUncheck)
            {
                toUncheck.IsChecked = false;
                ((Grid)toUncheck.Parent).IsVisible = !status;

            }
        }
    }
}
