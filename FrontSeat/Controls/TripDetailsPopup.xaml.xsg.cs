/*
 * Generated half of the trip details popup, a toolkit popup with no result type. It loads the
 * XAML, then binds the close, alert and add-route-info buttons, the add-info panel and the
 * completed list to fields.
 */
namespace FrontSeat.Controls
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class TripDetailsPopup : global::Xamarin.CommunityToolkit.UI.Views.Popup {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Button CloseBttn;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.StackLayout AddInfoPanel;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.ImageButton AlertButtn;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Button AddRouteInfoBttn;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.ListView CompletedList;
        
        /// <summary>
        /// The fields stay unset until this runs, so it must come before any code in the other half
        /// that reads them.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private void InitializeComponent() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::FrontSeat.Controls.TripDetailsPopup));
            this.CloseBttn = this.FindByName<global::Xamarin.Forms.Button>("CloseBttn");
            this.AddInfoPanel = this.FindByName<global::Xamarin.Forms.StackLayout>("AddInfoPanel");
            this.AlertButtn = this.FindByName<global::Xamarin.Forms.ImageButton>("AlertButtn");
            this.AddRouteInfoBttn = this.FindByName<global::Xamarin.Forms.Button>("AddRouteInfoBttn");
            this.CompletedList = this.FindByName<global::Xamarin.Forms.ListView>("CompletedList");
        }
    }
}
