/*
 * Defines the home page's named controls and how its layout is built. __InitComponentRuntime loads
 * the page's markup onto this instance and then copies each named element into a private field, so
 * later code can use fields such as FrameCalculation or EntryAmount directly.
 * CreateCompletedItemTemplate builds the row template for completed payments. Each row is a
 * four-column grid of labels that read their text and color from the row item's properties through
 * bindings.
 */
namespace FrontSeat.Views.Home
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class HomePage : global::Xamarin.Forms.ContentPage {
        
        /// <summary>
        /// Each field below stays null until __InitComponentRuntime has run, because it is only
        /// assigned from the loaded markup by name.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.ContentPage HomepageName;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.StackLayout TopViewPanel;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Label FullFareCurrencyLabel;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Label FullFareLabel;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.StackLayout LocalPanelView;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Label LocalFareCurrencyLabel;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Label LocalFareLabel;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.StackLayout DriverExpPanelView;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Label NotPaidLabel;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Label LabelDriversTotal;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Button CalculateBttn;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Button ExitBttn;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.ListView CompletedList;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Label LocalHeaderLabel;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Frame FrameCalculation;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Button CloseFrameBttn;
        
        /// <summary>
        /// The three NumericEntry fields are the page's input boxes: one for an amount and two for
        /// rider counts.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::FrontSeat.Controls.NumericEntry EntryAmount;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::FrontSeat.Controls.NumericEntry EntryFullRiderCount;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Label LocalRiderLabelName;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::FrontSeat.Controls.NumericEntry EntryLocalRiderCount;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Label ResultCurrencyLabel;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Label ResultingChange;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Button NextBtn;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Button GiveChangeBttn;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Button SaveBttn;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private global::Xamarin.Forms.Label MessageLabel;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("XamlG", "1.0.0.0")]
        private void __InitComponentRuntime() {
            // The markup must be loaded first, since loading is what creates the elements and
            // registers their names. If the FindByName calls below ran before it, they would have
            // nothing to find.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::FrontSeat.Views.Home.HomePage));
            // Each lookup passes the same string as the field it fills. Renaming an element in the
            // markup without changing its string here breaks the link to that field.
            this.HomepageName = this.FindByName<global::Xamarin.Forms.ContentPage>("HomepageName");
            this.TopViewPanel = this.FindByName<global::Xamarin.Forms.StackLayout>("TopViewPanel");
            this.FullFareCurrencyLabel = this.FindByName<global::Xamarin.Forms.Label>("FullFareCurrencyLabel");
            this.FullFareLabel = this.FindByName<global::Xamarin.Forms.Label>("FullFareLabel");
            this.LocalPanelView = this.FindByName<global::Xamarin.Forms.StackLayout>("LocalPanelView");
            this.LocalFareCurrencyLabel = this.FindByName<global::Xamarin.Forms.Label>("LocalFareCurrencyLabel");
            this.LocalFareLabel = this.FindByName<global::Xamarin.Forms.Label>("LocalFareLabel");
            this.DriverExpPanelView = this.FindByName<global::Xamarin.Forms.StackLayout>("DriverExpPanelView");
            this.NotPaidLabel = this.FindByName<global::Xamarin.Forms.Label>("NotPaidLabel");
            this.LabelDriversTotal = this.FindByName<global::Xamarin.Forms.Label>("LabelDriversTotal");
            this.CalculateBttn = this.FindByName<global::Xamarin.Forms.Button>("CalculateBttn");
            this.ExitBttn = this.FindByName<global::Xamarin.Forms.Button>("ExitBttn");
            this.CompletedList = this.FindByName<global::Xamarin.Forms.ListView>("CompletedList");
            this.LocalHeaderLabel = this.FindByName<global::Xamarin.Forms.Label>("LocalHeaderLabel");
            this.FrameCalculation = this.FindByName<global::Xamarin.Forms.Frame>("FrameCalculation");
            this.CloseFrameBttn = this.FindByName<global::Xamarin.Forms.Button>("CloseFrameBttn");
            this.EntryAmount = this.FindByName<global::FrontSeat.Controls.NumericEntry>("EntryAmount");
            this.EntryFullRiderCount = this.FindByName<global::FrontSeat.Controls.NumericEntry>("EntryFullRiderCount");
            this.LocalRiderLabelName = this.FindByName<global::Xamarin.Forms.Label>("LocalRiderLabelName");
            this.EntryLocalRiderCount = this.FindByName<global::FrontSeat.Controls.NumericEntry>("EntryLocalRiderCount");
            this.ResultCurrencyLabel = this.FindByName<global::Xamarin.Forms.Label>("ResultCurrencyLabel");
            this.ResultingChange = this.FindByName<global::Xamarin.Forms.Label>("ResultingChange");
            this.NextBtn = this.FindByName<global::Xamarin.Forms.Button>("NextBtn");
            this.GiveChangeBttn = this.FindByName<global::Xamarin.Forms.Button>("GiveChangeBttn");
            this.SaveBttn = this.FindByName<global::Xamarin.Forms.Button>("SaveBttn");
            this.MessageLabel = this.FindByName<global::Xamarin.Forms.Label>("MessageLabel");
        }

        // Row layout of the completed payments list.
        private global::Xamarin.Forms.DataTemplate CreateCompletedItemTemplate() {
            // The lambda runs again for every cell the list creates, so each row gets its own grid
            // and labels instead of sharing one instance.
            return new global::Xamarin.Forms.DataTemplate(() => {
                // The grid fills the whole row width, and its columns share that width.
                var grid = new global::Xamarin.Forms.Grid {
                    HorizontalOptions = global::Xamarin.Forms.LayoutOptions.FillAndExpand
                };
                // All four columns use Star width, so they split the row equally. For example, a
                // 400-unit row gives each column 100 units, wherever its label's text is short or
                // hidden.
                grid.ColumnDefinitions.Add(new global::Xamarin.Forms.ColumnDefinition { Width = global::Xamarin.Forms.GridLength.Star });
                grid.ColumnDefinitions.Add(new global::Xamarin.Forms.ColumnDefinition { Width = global::Xamarin.Forms.GridLength.Star });
                grid.ColumnDefinitions.Add(new global::Xamarin.Forms.ColumnDefinition { Width = global::Xamarin.Forms.GridLength.Star });
                grid.ColumnDefinitions.Add(new global::Xamarin.Forms.ColumnDefinition { Width = global::Xamarin.Forms.GridLength.Star });
                // A single Auto row makes the grid as tall as its tallest label. Every label stays
                // in row 0 because none sets a row.
                grid.RowDefinitions.Add(new global::Xamarin.Forms.RowDefinition { Height = global::Xamarin.Forms.GridLength.Auto });

                // Columns 0 and 1 show the item's Amount and FullRiders values.
                grid.Children.Add(CreateCompletedItemLabel("Amount", 0));
                grid.Children.Add(CreateCompletedItemLabel("FullRiders", 1));

                // The local riders label is kept in a variable because it needs one more binding
                // before it is added.
                var localRidersLabel = CreateCompletedItemLabel("LocalRiders", 2);
                // IsVisible follows the item's HasLocalRiders value. When that is false, the label
                // hides but column 2 keeps its quarter of the width, so Change stays in column 3.
                localRidersLabel.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, "HasLocalRiders");
                grid.Children.Add(localRidersLabel);

                // Change always sits in the last of the four columns.
                grid.Children.Add(CreateCompletedItemLabel("Change", 3));

                // The grid is wrapped in a ViewCell because ListView rows must be cells rather
                // than bare views.
                return new global::Xamarin.Forms.ViewCell { View = grid };
            });
        }

        /// <summary>
        /// Builds one centered label whose text comes from the property path textPath on the row
        /// item, and places it in the given grid column. The label's text color always comes from
        /// the item's StateColor.
        /// </summary>
        private static global::Xamarin.Forms.Label CreateCompletedItemLabel(string textPath, int column) {
            var label = new global::Xamarin.Forms.Label {
                // Center keeps the text in the middle of its star column. The font uses the
                // platform's Medium named size for labels rather than a fixed number.
                HorizontalOptions = global::Xamarin.Forms.LayoutOptions.Center,
                FontSize = global::Xamarin.Forms.Device.GetNamedSize(global::Xamarin.Forms.NamedSize.Medium, typeof(global::Xamarin.Forms.Label))
            };
            // StateColor is bound on every label, so one property on the item recolors the whole
            // row at once.
            label.SetBinding(global::Xamarin.Forms.Label.TextColorProperty, "StateColor");
            // textPath is a binding path on the row's binding context, not literal text. A path
            // the item lacks leaves the label empty.
            label.SetBinding(global::Xamarin.Forms.Label.TextProperty, textPath);
            // Grid.SetColumn sets an attached value that the grid reads when it lays out the
            // label. Column numbers 0 to 3 match the four column definitions.
            global::Xamarin.Forms.Grid.SetColumn(label, column);
            return label;
        }
    }
}
