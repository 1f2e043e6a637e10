/*
 * Generated half of the route-info popup, a toolkit popup whose result type is Routes. It loads
 * the popup's XAML, then binds the start and destination entries, their province pickers, and the
 * cancel and save buttons to fields. These fields stay unset until InitializeComponent runs, so
 * the other half must not read them before that.
 */
namespace FrontSeat.Controls
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class AddRouteInfoPopup : global::Xamarin.CommunityToolkit.UI.Views.Popup<global::FrontSeat.Models.Routes> {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::SelraDex.Core.Shared.UI.VelronixEntry StartLocationEntry;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Picker StartProvincePicker;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::SelraDex.Core.Shared.UI.VelronixEntry DestinationLocationEntry;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Picker EndProvincePicker;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Button CancelBttn;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Button SaveBttn;
        
        /// <summary>
        /// LoadFromXaml must run before the lookups, and each string must match an x:Name in the
        /// markup exactly, so a renamed element needs its string changed here too.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private void InitializeComponent() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::FrontSeat.Controls.AddRouteInfoPopup));
            this.StartLocationEntry = this.FindByName<global::SelraDex.Core.Shared.UI.VelronixEntry>("StartLocationEntry");
            this.StartProvincePicker = this.FindByName<global::Xamarin.Forms.Picker>("StartProvincePicker");
            this.DestinationLocationEntry = this.FindByName<global::SelraDex.Core.Shared.UI.VelronixEntry>("DestinationLocationEntry");
            this.EndProvincePicker = this.FindByName<global::Xamarin.Forms.Picker>("EndProvincePicker");
            this.CancelBttn = this.FindByName<global::Xamarin.Forms.Button>("CancelBttn");
            this.SaveBttn = this.FindByName<global::Xamarin.Forms.Button>("SaveBttn");
        }
    }
}
