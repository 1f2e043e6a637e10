/*
 * Builds the fare page in code: totals, trip list, overlaid calculator.
 */
using FrontSeat.Controls;
using Xamarin.Forms;

namespace FrontSeat.Views.Home
{
    public partial class HomePage : ContentPage
    {
        /// <summary>
        /// Bindings here read properties on this page itself.
        /// </summary>
        private void InitializeComponent()
        {
            double mediumSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
            double smallSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));

            HomepageName = this;
            Shell.SetNavBarIsVisible(this, false);
            ControlTemplate = (ControlTemplate)Application.Current.Resources["PageTemplate"];
            Title = "Front Seat Duties";

            var rootGrid = new Grid();
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Star) });

            // Top panel with fares and totals
            TopViewPanel = new StackLayout();

            var faresPanel = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Horizontal
            };

            var fullFarePanel = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 20, 0, 0),
                Orientation = StackOrientation.Horizontal
            };
            fullFarePanel.Children.Add(new Label { FontSize = mediumSize, FontAttributes = FontAttributes.Bold, Text = "Full Price:" });
            FullFareCurrencyLabel = new Label { FontSize = mediumSize, Text = "R" };
            fullFarePanel.Children.Add(FullFareCurrencyLabel);
            FullFareLabel = new Label { FontSize = mediumSize, Text = "0" };
            fullFarePanel.Children.Add(FullFareLabel);
            faresPanel.Children.Add(fullFarePanel);

            LocalPanelView = new StackLayout();
            LocalPanelView.SetBinding(VisualElement.IsVisibleProperty, "LocalVisible");
            LocalPanelView.BindingContext = this;
            LocalPanelView.HorizontalOptions = LayoutOptions.Center;
            LocalPanelView.Margin = new Thickness(60, 20, 0, 0);
            LocalPanelView.Orientation = StackOrientation.Horizontal;
            LocalPanelView.Children.Add(new Label { FontSize = mediumSize, FontAttributes = FontAttributes.Bold, Text = "Local Price:" });
            LocalFareCurrencyLabel = new Label { FontSize = mediumSize, Text = "R" };
            LocalPanelView.Children.Add(LocalFareCurrencyLabel);
            LocalFareLabel = new Label { FontSize = mediumSize, Text = "0" };
            LocalPanelView.Children.Add(LocalFareLabel);
            faresPanel.Children.Add(LocalPanelView);

            DriverExpPanelView = new StackLayout();
            DriverExpPanelView.SetBinding(VisualElement.IsVisibleProperty, "NotPaidVisible");
            DriverExpPanelView.BindingContext = this;
            DriverExpPanelView.HorizontalOptions = LayoutOptions.Center;
            DriverExpPanelView.Margin = new Thickness(60, 20, 0, 0);
            DriverExpPanelView.Orientation = StackOrientation.Horizontal;
            DriverExpPanelView.Children.Add(new Label { FontSize = mediumSize, FontAttributes = FontAttributes.Bold, Text = "Not Paid:" });
            NotPaidLabel = new Label { FontSize = mediumSize };
            NotPaidLabel.SetBinding(Label.TextColorProperty, "PeopleColor");
            NotPaidLabel.BindingContext = this;
            NotPaidLabel.Text = "0";
            DriverExpPanelView.Children.Add(NotPaidLabel);
            DriverExpPanelView.Children.Add(new Label { FontSize = mediumSize, Text = "People" });
            faresPanel.Children.Add(DriverExpPanelView);

            TopViewPanel.Children.Add(faresPanel);

            var driverTotalPanel = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Horizontal
            };
            driverTotalPanel.Children.Add(new Label { FontSize = mediumSize, FontAttributes = FontAttributes.Bold, Text = "Driver's Cash(Total Paid):" });
            driverTotalPanel.Children.Add(new Label { FontSize = mediumSize, Text = "R" });
            LabelDriversTotal = new Label { FontSize = mediumSize, Text = "0" };
            driverTotalPanel.Children.Add(LabelDriversTotal);
            TopViewPanel.Children.Add(driverTotalPanel);

            var buttonsGrid = new Grid();
            buttonsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            buttonsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            CalculateBttn = new Button
            {
                Text = "Calculate",
                BorderWidth = 1,
                Margin = new Thickness(5),
                TextTransform = TextTransform.None,
                Padding = new Thickness(10),
                BorderColor = Color.DimGray,
                CornerRadius = 10,
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Center
            };
            CalculateBttn.SetDynamicResource(Button.TextColorProperty, "InteractiveColor");
            CalculateBttn.Clicked += CalculateBttn_Clicked;
            buttonsGrid.Children.Add(CalculateBttn);

            ExitBttn = new Button
            {
                Text = "Settle & Exit",
                BorderWidth = 1,
                Margin = new Thickness(5),
                TextTransform = TextTransform.None,
                Padding = new Thickness(10),
                BorderColor = Color.DimGray,
                CornerRadius = 10,
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(ExitBttn, 1);
            ExitBttn.SetDynamicResource(Button.TextColorProperty, "ErrorColor");
            ExitBttn.Clicked += ExitBttn_Clicked;
            buttonsGrid.Children.Add(ExitBttn);

            TopViewPanel.Children.Add(buttonsGrid);

            TopViewPanel.Children.Add(new BoxView
            {
                HeightRequest = 1,
                Margin = new Thickness(20, 5, 20, 10),
                BackgroundColor = Color.Black,
                HorizontalOptions = LayoutOptions.FillAndExpand
            });

            rootGrid.Children.Add(TopViewPanel);

            // Completed trips list
            CompletedList = new ListView(ListViewCachingStrategy.RecycleElement);
            Grid.SetRow(CompletedList, 1);
            Grid.SetRowSpan(CompletedList, 2);
            CompletedList.Margin = new Thickness(20, 0, 20, 0);
            CompletedList.BindingContext = this;
            CompletedList.SetDynamicResource(VisualElement.StyleProperty, "ListViewBackgroundColor");
            CompletedList.HorizontalOptions = LayoutOptions.Center;
            CompletedList.VerticalOptions = LayoutOptions.FillAndExpand;
            CompletedList.SeparatorColor = Color.Transparent;
            CompletedList.HasUnevenRows = true;
            CompletedList.SetBinding(ListView.RefreshCommandProperty, "LoadItemsCommand");
            CompletedList.ItemSelected += CompletedList_ItemSelected;

            var headerGrid = new Grid { HorizontalOptions = LayoutOptions.FillAndExpand };
            for (int i = 0; i < 4; i++)
            {
                headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            }
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            headerGrid.Children.Add(new Label
            {
                FontSize = smallSize,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Center,
                Text = "Amount"
            });

            var fullPriceHeader = new Label
            {
                FontSize = smallSize,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Center,
                Text = "Full-Price"
            };
            Grid.SetColumn(fullPriceHeader, 1);
            headerGrid.Children.Add(fullPriceHeader);

            LocalHeaderLabel = new Label { FontSize = smallSize, FontAttributes = FontAttributes.Bold };
            LocalHeaderLabel.SetBinding(VisualElement.IsVisibleProperty, "LocalVisible");
            LocalHeaderLabel.BindingContext = this;
            LocalHeaderLabel.HorizontalOptions = LayoutOptions.Center;
            LocalHeaderLabel.Text = "Local";
            Grid.SetColumn(LocalHeaderLabel, 2);
            headerGrid.Children.Add(LocalHeaderLabel);

            var changeHeader = new Label
            {
                FontSize = smallSize,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Center,
                Text = "Change"
            };
            Grid.SetColumn(changeHeader, 3);
            headerGrid.Children.Add(changeHeader);

            CompletedList.Header = headerGrid;

            CompletedList.ItemTemplate = CreateCompletedItemTemplate();

            rootGrid.Children.Add(CompletedList);

            // Calculation frame
            FrameCalculation = new Frame
            {
                BorderColor = Color.DimGray,
                Margin = new Thickness(20, -80, 20, 20),
                HasShadow = true,
                Padding = new Thickness(5),
                CornerRadius = 20f,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRowSpan(FrameCalculation, 2);
            Grid.SetRow(FrameCalculation, 1);

            var calculationGrid = new Grid { Margin = new Thickness(10, 0, 0, 0) };
            calculationGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            for (int i = 0; i < 5; i++)
            {
                calculationGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            }
            calculationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            calculationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var closePanel = new StackLayout
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0)
            };
            Grid.SetColumn(closePanel, 0);
            Grid.SetColumnSpan(closePanel, 2);

            CloseFrameBttn = new Button();
            CloseFrameBttn.SetDynamicResource(Button.TextColorProperty, "ErrorColor");
            CloseFrameBttn.Clicked += CloseFrameBttn_Clicked;
            CloseFrameBttn.Text = "Close";
            CloseFrameBttn.Padding = new Thickness(10);
            CloseFrameBttn.BackgroundColor = Color.Transparent;
            CloseFrameBttn.BorderColor = Color.DimGray;
            CloseFrameBttn.CornerRadius = 10;
            CloseFrameBttn.TextTransform = TextTransform.None;
            CloseFrameBttn.BorderWidth = 0;
            CloseFrameBttn.HorizontalOptions = LayoutOptions.End;
            closePanel.Children.Add(CloseFrameBttn);
            calculationGrid.Children.Add(closePanel);

            var amountLabel = new Label
            {
                Text = "Amount (R):",
                FontAttributes = FontAttributes.Bold,
                FontSize = mediumSize,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(amountLabel, 1);
            Grid.SetColumn(amountLabel, 0);
            calculationGrid.Children.Add(amountLabel);

            EntryAmount = new NumericEntry();
            Grid.SetRow(EntryAmount, 1);
            EntryAmount.TextChanged += EntryAmount_TextChanged;
            Grid.SetColumn(EntryAmount, 1);
            EntryAmount.HorizontalTextAlignment = TextAlignment.Center;
            EntryAmount.HorizontalOptions = LayoutOptions.Center;
            EntryAmount.Keyboard = Keyboard.Numeric;
            EntryAmount.Placeholder = "Money Value";
            calculationGrid.Children.Add(EntryAmount);

            var fullRiderLabel = new Label
            {
                Text = "Full Price People:",
                FontAttributes = FontAttributes.Bold,
                FontSize = mediumSize,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(fullRiderLabel, 2);
            Grid.SetColumn(fullRiderLabel, 0);
            calculationGrid.Children.Add(fullRiderLabel);

            EntryFullRiderCount = new NumericEntry();
            EntryFullRiderCount.TextChanged += EntryAmount_TextChanged;
            Grid.SetColumn(EntryFullRiderCount, 1);
            Grid.SetRow(EntryFullRiderCount, 2);
            EntryFullRiderCount.HorizontalTextAlignment = TextAlignment.Center;
            EntryFullRiderCount.HorizontalOptions = LayoutOptions.Center;
            EntryFullRiderCount.Keyboard = Keyboard.Numeric;
            EntryFullRiderCount.Placeholder = "People Number";
            calculationGrid.Children.Add(EntryFullRiderCount);

            LocalRiderLabelName = new Label();
            LocalRiderLabelName.SetBinding(VisualElement.IsVisibleProperty, "LocalVisible");
            LocalRiderLabelName.BindingContext = this;
            LocalRiderLabelName.Text = "Local People:";
            LocalRiderLabelName.FontAttributes = FontAttributes.Bold;
            LocalRiderLabelName.FontSize = mediumSize;
            Grid.SetRow(LocalRiderLabelName, 3);
            Grid.SetColumn(LocalRiderLabelName, 0);
            LocalRiderLabelName.VerticalOptions = LayoutOptions.Center;
            calculationGrid.Children.Add(LocalRiderLabelName);

            EntryLocalRiderCount = new NumericEntry();
            EntryLocalRiderCount.SetBinding(VisualElement.IsVisibleProperty, "LocalVisible");
            EntryLocalRiderCount.BindingContext = this;
            EntryLocalRiderCount.TextChanged += EntryAmount_TextChanged;
            Grid.SetColumn(EntryLocalRiderCount, 1);
            Grid.SetRow(EntryLocalRiderCount, 3);
            EntryLocalRiderCount.HorizontalTextAlignment = TextAlignment.Center;
            EntryLocalRiderCount.HorizontalOptions = LayoutOptions.Center;
            EntryLocalRiderCount.Keyboard = Keyboard.Numeric;
            EntryLocalRiderCount.Placeholder = "People Number";
            calculationGrid.Children.Add(EntryLocalRiderCount);

            var changeLabel = new Label
            {
                Margin = new Thickness(0, 0, 30, 0),
                FontAttributes = FontAttributes.Bold,
                FontSize = mediumSize,
                VerticalOptions = LayoutOptions.Center,
                Text = "Change:"
            };
            Grid.SetColumn(changeLabel, 0);
            Grid.SetRow(changeLabel, 4);
            calculationGrid.Children.Add(changeLabel);

            var changePanel = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Orientation = StackOrientation.Horizontal
            };
            Grid.SetColumn(changePanel, 1);
            Grid.SetRow(changePanel, 4);

            ResultCurrencyLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(ResultCurrencyLabel, 1);
            Grid.SetRow(ResultCurrencyLabel, 3);
            ResultCurrencyLabel.SetBinding(Label.TextColorProperty, "ChangeColor");
            ResultCurrencyLabel.BindingContext = this;
            ResultCurrencyLabel.FontSize = 40;
            ResultCurrencyLabel.Text = "R";
            changePanel.Children.Add(ResultCurrencyLabel);

            ResultingChange = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(ResultingChange, 1);
            Grid.SetRow(ResultingChange, 3);
            ResultingChange.SetBinding(Label.TextColorProperty, "ChangeColor");
            ResultingChange.BindingContext = this;
            ResultingChange.FontSize = 40;
            ResultingChange.Text = "0";
            changePanel.Children.Add(ResultingChange);

            calculationGrid.Children.Add(changePanel);

            NextBtn = new Button();
            Grid.SetRow(NextBtn, 5);
            NextBtn.Clicked += NextBtn_Clicked;
            NextBtn.HorizontalOptions = LayoutOptions.Center;
            NextBtn.VerticalOptions = LayoutOptions.Center;
            NextBtn.BackgroundColor = Color.Transparent;
            NextBtn.SetDynamicResource(Button.TextColorProperty, "ErrorColor");
            NextBtn.Text = "Give Change later";
            calculationGrid.Children.Add(NextBtn);

            GiveChangeBttn = new Button();
            Grid.SetRow(GiveChangeBttn, 5);
            GiveChangeBttn.Clicked += GiveChangeBttn_Clicked;
            GiveChangeBttn.HorizontalOptions = LayoutOptions.Center;
            GiveChangeBttn.VerticalOptions = LayoutOptions.Center;
            GiveChangeBttn.BackgroundColor = Color.Transparent;
            Grid.SetColumn(GiveChangeBttn, 1);
            GiveChangeBttn.SetDynamicResource(Button.TextColorProperty, "InteractiveColor");
            GiveChangeBttn.Text = "Gave Change";
            calculationGrid.Children.Add(GiveChangeBttn);

            SaveBttn = new Button();
            Grid.SetRow(SaveBttn, 5);
            SaveBttn.Clicked += GiveChangeBttn_Clicked;
            SaveBttn.HorizontalOptions = LayoutOptions.Center;
            SaveBttn.VerticalOptions = LayoutOptions.Center;
            SaveBttn.BackgroundColor = Color.Transparent;
            Grid.SetColumn(SaveBttn, 0);
            Grid.SetColumnSpan(SaveBttn, 2);
            SaveBttn.SetDynamicResource(Button.TextColorProperty, "InteractiveColor");
            SaveBttn.Text = "Save";
            calculationGrid.Children.Add(SaveBttn);

            MessageLabel = new Label();
            Grid.SetRow(MessageLabel, 5);
            MessageLabel.FontSize = mediumSize;
            Grid.SetColumnSpan(MessageLabel, 2);
            MessageLabel.SetDynamicResource(Label.TextColorProperty, "ErrorColor");
            MessageLabel.HorizontalOptions = LayoutOptions.Center;
            MessageLabel.Text = "Amount provided is not enough.";
            calculationGrid.Children.Add(MessageLabel);

            FrameCalculation.Content = calculationGrid;
            rootGrid.Children.Add(FrameCalculation);

            Content = rootGrid;
        }
    }
}
