using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.Views.Resources
{
    public partial class ResearchToolsPage : ContentPage
    {
        private Velteno.UI.ActionBar actionBar;
        private Velteno.UI.DropDownPicker enginesPicker;
        private Velteno.UI.DropDownPicker enginesChildPicker;

        private void InitializeComponent()
        {
            BindingBase Translate(string key) =>
                ((IMarkupExtension<BindingBase>)new Velteno.Resx.TranslateExtension { Text = key }).ProvideValue(null);

            OnPlatform<Color> IosRedBackground()
            {
                var onPlatform = new OnPlatform<Color>();
                onPlatform.Platforms.Add(new On { Platform = new List<string>(1) { "iOS" }, Value = "Red" });
                return onPlatform;
            }

            var inverseBoolConverter = new Velteno.Utils.NegateBooleanConverter();
            var actionBarView = new Velteno.UI.ActionBar();
            var enginesPickerView = new Velteno.UI.DropDownPicker();
            var enginesChildPickerView = new Velteno.UI.DropDownPicker();

            var nameScope = Xamarin.Forms.Internals.NameScope.GetNameScope(this) ?? new Xamarin.Forms.Internals.NameScope();
            Xamarin.Forms.Internals.NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("actionBar", actionBarView);
            if (actionBarView.StyleId == null)
            {
                actionBarView.StyleId = "actionBar";
            }
            nameScope.RegisterName("enginesPicker", enginesPickerView);
            if (enginesPickerView.StyleId == null)
            {
                enginesPickerView.StyleId = "enginesPicker";
            }
            nameScope.RegisterName("enginesChildPicker", enginesChildPickerView);
            if (enginesChildPickerView.StyleId == null)
            {
                enginesChildPickerView.StyleId = "enginesChildPicker";
            }
            actionBar = actionBarView;
            enginesPicker = enginesPickerView;
            enginesChildPicker = enginesChildPickerView;

            Resources = new ResourceDictionary();
            Resources.Add("InverseBoolConverter", inverseBoolConverter);
            BackgroundColor = Velteno.Utils.Colors.StatusBarColor;

            var rootLayout = new AbsoluteLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var actionBarImage = new Image
            {
                Source = ImageSource.FromFile("ic_actionbar.png"),
                BackgroundColor = Color.Red,
                Aspect = Aspect.AspectFill,
                HeightRequest = 120d
            };
            AbsoluteLayout.SetLayoutFlags(actionBarImage, AbsoluteLayoutFlags.PositionProportional | AbsoluteLayoutFlags.WidthProportional);
            AbsoluteLayout.SetLayoutBounds(actionBarImage, new Rectangle(0d, 0d, 1d, 120d));
            rootLayout.Children.Add(actionBarImage);

            var mainGrid = new Grid
            {
                RowSpacing = 0d,
                ColumnSpacing = 2d,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            AbsoluteLayout.SetLayoutFlags(mainGrid, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(mainGrid, new Rectangle(0d, 0d, 1d, 1d));
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = Velteno.Utils.Constants.actionBarHeightGrid });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            mainGrid.Effects.Add(new Velteno.Behaviours.SafeAreaPaddingEffect());

            Grid.SetColumn(actionBarView, 0);
            Grid.SetColumnSpan(actionBarView, 2);
            Grid.SetRow(actionBarView, 0);
            mainGrid.Children.Add(actionBarView);

            var tabsBackground = new BoxView
            {
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(tabsBackground, 1);
            Grid.SetColumn(tabsBackground, 0);
            Grid.SetColumnSpan(tabsBackground, 2);
            mainGrid.Children.Add(tabsBackground);

            // Search tab header
            var searchTab = new AbsoluteLayout
            {
                Padding = new Thickness(0d),
                BackgroundColor = Velteno.Utils.Colors.PrimaryGrayColor,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(searchTab, 1);
            Grid.SetColumn(searchTab, 0);
            var searchTabTap = new TapGestureRecognizer();
            searchTabTap.SetBinding(TapGestureRecognizer.CommandProperty, "SearchTabCommand");
            searchTab.GestureRecognizers.Add(searchTabTap);

            var searchTabLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label))
            };
            AbsoluteLayout.SetLayoutFlags(searchTabLabel, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(searchTabLabel, new Rectangle(0.5, 0.5, 1d, 1d));
            searchTabLabel.SetBinding(Label.TextColorProperty, "SearchTextColor");
            searchTabLabel.SetBinding(Label.TextProperty, Translate("Search"));
            searchTab.Children.Add(searchTabLabel);

            var searchTabLine = new BoxView();
            searchTabLine.SetBinding(VisualElement.HeightRequestProperty, "SearchLineHeight");
            searchTabLine.SetBinding(VisualElement.BackgroundColorProperty, "SearchLineColor");
            AbsoluteLayout.SetLayoutFlags(searchTabLine, AbsoluteLayoutFlags.PositionProportional | AbsoluteLayoutFlags.WidthProportional);
            AbsoluteLayout.SetLayoutBounds(searchTabLine, new Rectangle(0d, 1d, 1d, -1d));
            searchTab.Children.Add(searchTabLine);
            mainGrid.Children.Add(searchTab);

            // History tab header
            var historyTab = new AbsoluteLayout
            {
                Padding = new Thickness(0d),
                BackgroundColor = new Color(0.9176470637321472, 0.9254902005195618, 0.9450980424880981, 1d),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(historyTab, 1);
            Grid.SetColumn(historyTab, 1);
            var historyTabTap = new TapGestureRecognizer();
            historyTabTap.SetBinding(TapGestureRecognizer.CommandProperty, "HistoryTabCommand");
            historyTab.GestureRecognizers.Add(historyTabTap);

            var historyTabLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label))
            };
            AbsoluteLayout.SetLayoutFlags(historyTabLabel, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(historyTabLabel, new Rectangle(0.5, 0.5, 1d, 1d));
            historyTabLabel.SetBinding(Label.TextColorProperty, "HistoryTextColor");
            historyTabLabel.SetBinding(Label.TextProperty, Translate("History"));
            historyTab.Children.Add(historyTabLabel);

            var historyTabLine = new BoxView();
            historyTabLine.SetBinding(VisualElement.HeightRequestProperty, "HistoryLineHeight");
            historyTabLine.SetBinding(VisualElement.BackgroundColorProperty, "HistoryLineColor");
            AbsoluteLayout.SetLayoutFlags(historyTabLine, AbsoluteLayoutFlags.PositionProportional | AbsoluteLayoutFlags.WidthProportional);
            AbsoluteLayout.SetLayoutBounds(historyTabLine, new Rectangle(0d, 1d, 1d, -1d));
            historyTab.Children.Add(historyTabLine);
            mainGrid.Children.Add(historyTab);

            // Search panel
            var searchPanel = new StackLayout
            {
                Padding = new Thickness(15d, 20d, 15d, 0d),
                Orientation = StackOrientation.Vertical,
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(searchPanel, 2);
            Grid.SetColumn(searchPanel, 0);
            Grid.SetColumnSpan(searchPanel, 2);
            searchPanel.SetBinding(VisualElement.IsVisibleProperty, "SearchMode");

            var searchScroll = new ScrollView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            searchScroll.SetBinding(VisualElement.IsVisibleProperty, new Binding("ResultsAvailable", converter: inverseBoolConverter));

            var searchForm = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var captionLabel = new Label
            {
                FontSize = 16d,
                TextColor = Velteno.Utils.Colors.BoldTextColor
            };
            captionLabel.SetBinding(Label.TextProperty, Translate("ResearchToolsCaption"));
            searchForm.Children.Add(captionLabel);

            var queryEntry = new Velteno.UI.EntryProvider
            {
                TextColor = Velteno.Utils.Colors.TextColor,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 35d,
                Margin = new Thickness(20d, 5d, 20d, 2d)
            };
            queryEntry.SetBinding(Entry.PlaceholderProperty, Translate("Search"));
            queryEntry.SetBinding(Entry.TextProperty, "Query");
            searchForm.Children.Add(queryEntry);

            var enginesLayout = new AbsoluteLayout
            {
                IsVisible = false,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 35d,
                Margin = new Thickness(20d, 10d, 20d, 5d),
                BackgroundColor = Color.White
            };
            enginesPickerView.SetBinding(Picker.ItemsSourceProperty, "Engines");
            AbsoluteLayout.SetLayoutFlags(enginesPickerView, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(enginesPickerView, new Rectangle(0d, 0d, 1d, 1d));
            enginesPickerView.VerticalOptions = LayoutOptions.FillAndExpand;
            enginesPickerView.HorizontalOptions = LayoutOptions.FillAndExpand;
            enginesPickerView.SetValue(Velteno.UI.DropDownPicker.IsSourceBindedProperty, false);
            enginesPickerView.SetValue(Velteno.UI.DropDownPicker.IsShowingArrowProperty, false);
            enginesPickerView.SetValue(Velteno.UI.DropDownPicker.CellHeightProperty, 20f);
            enginesPickerView.SetValue(Velteno.UI.DropDownPicker.FontSizeProperty, 15f);
            enginesPickerView.SetValue(Velteno.UI.DropDownPicker.BorderColorProperty, Color.Transparent);
            enginesPickerView.SetValue(Velteno.UI.DropDownPicker.ArrowColorProperty, Color.Red);
            enginesPickerView.SetValue(Velteno.UI.DropDownPicker.SelectedTextColorProperty, Velteno.Utils.Colors.TextColor);
            enginesPickerView.SetValue(Picker.TextColorProperty, Velteno.Utils.Colors.TextColor);
            enginesPickerView.SetBinding(Picker.SelectedIndexProperty, "SelectedEngineIndex");
            enginesPickerView.SetValue(VisualElement.BackgroundColorProperty, (Color)IosRedBackground());
            enginesLayout.Children.Add(enginesPickerView);

            var enginesArrow = new Image
            {
                InputTransparent = true,
                Margin = new Thickness(0d, 2d, 5d, 0d),
                HeightRequest = 10d,
                WidthRequest = 10d,
                Source = ImageSource.FromFile("ic_dropdown_blue.png")
            };
            enginesArrow.SetBinding(VisualElement.IsVisibleProperty, "IsIosPlatform");
            AbsoluteLayout.SetLayoutFlags(enginesArrow, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(enginesArrow, new Rectangle(1d, 0.5, -1d, -1d));
            enginesLayout.Children.Add(enginesArrow);
            searchForm.Children.Add(enginesLayout);

            var enginesChildLayout = new AbsoluteLayout
            {
                IsVisible = false,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 35d,
                Margin = new Thickness(20d, 10d, 20d, 5d),
                BackgroundColor = Color.White
            };
            enginesChildPickerView.SetBinding(Picker.ItemsSourceProperty, "SelectedEnginesChild");
            AbsoluteLayout.SetLayoutFlags(enginesChildPickerView, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(enginesChildPickerView, new Rectangle(0d, 0d, 1d, 1d));
            enginesChildPickerView.VerticalOptions = LayoutOptions.FillAndExpand;
            enginesChildPickerView.HorizontalOptions = LayoutOptions.FillAndExpand;
            enginesChildPickerView.SetValue(Velteno.UI.DropDownPicker.IsSourceBindedProperty, false);
            enginesChildPickerView.SetValue(Velteno.UI.DropDownPicker.IsShowingArrowProperty, false);
            enginesChildPickerView.SetValue(Velteno.UI.DropDownPicker.CellHeightProperty, 20f);
            enginesChildPickerView.SetValue(Velteno.UI.DropDownPicker.FontSizeProperty, 15f);
            enginesChildPickerView.SetValue(Velteno.UI.DropDownPicker.BorderColorProperty, Color.Transparent);
            enginesChildPickerView.SetValue(Velteno.UI.DropDownPicker.ArrowColorProperty, Color.Red);
            enginesChildPickerView.SetValue(Velteno.UI.DropDownPicker.SelectedTextColorProperty, Velteno.Utils.Colors.TextColor);
            enginesChildPickerView.SetValue(Picker.TextColorProperty, Velteno.Utils.Colors.TextColor);
            enginesChildPickerView.SetBinding(Picker.SelectedIndexProperty, "SelectedEngineChildIndex");
            enginesChildPickerView.SetValue(VisualElement.BackgroundColorProperty, (Color)IosRedBackground());
            enginesChildLayout.Children.Add(enginesChildPickerView);

            var enginesChildArrow = new Image
            {
                InputTransparent = true,
                Margin = new Thickness(0d, 2d, 5d, 0d),
                HeightRequest = 10d,
                WidthRequest = 10d,
                Source = ImageSource.FromFile("ic_dropdown_blue.png")
            };
            enginesChildArrow.SetBinding(VisualElement.IsVisibleProperty, "IsIosPlatform");
            AbsoluteLayout.SetLayoutFlags(enginesChildArrow, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(enginesChildArrow, new Rectangle(1d, 0.5, -1d, -1d));
            enginesChildLayout.Children.Add(enginesChildArrow);
            searchForm.Children.Add(enginesChildLayout);

            var searchButton = new Velteno.UI.ExtendedButton
            {
                BorderWidth = 1d,
                BorderColor = Velteno.Utils.Colors.DarkBlueColor,
                Margin = new Thickness(20d, 10d, 20d, 0d),
                FontAttributes = FontAttributes.Bold,
                BackgroundColor = Color.White,
                TextColor = Velteno.Utils.Colors.DarkBlueColor,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 40d
            };
            searchButton.SetValue(Button.BorderRadiusProperty, 5);
            searchButton.SetBinding(Button.TextProperty, Translate("Search"));
            searchButton.SetBinding(Button.CommandProperty, "SearchCommand");
            searchForm.Children.Add(searchButton);

            var poweredByLabel = new Label
            {
                FontSize = 16d,
                TextColor = Velteno.Utils.Colors.BlueColor,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0d, 10d, 0d, 0d)
            };
            poweredByLabel.SetBinding(Label.TextProperty, Translate("PoweredByGoogle"));
            searchForm.Children.Add(poweredByLabel);

            var logoImage = new Image
            {
                Source = ImageSource.FromFile("ic_logo_amaze.png"),
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 50d,
                WidthRequest = 100d,
                Aspect = Aspect.AspectFit
            };
            searchForm.Children.Add(logoImage);

            searchForm.Children.Add(new BoxView
            {
                WidthRequest = 1d,
                VerticalOptions = LayoutOptions.FillAndExpand
            });

            searchScroll.Content = searchForm;
            searchPanel.Children.Add(searchScroll);

            var resultsLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            resultsLayout.SetBinding(VisualElement.IsVisibleProperty, "ResultsAvailable");

            var resultsTitle = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 18d,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            var resultsTitleText = new FormattedString();
            var resultsForSpan = new Span { TextColor = Color.Black };
            resultsForSpan.SetBinding(Span.TextProperty, Translate("ResultsForTitle"));
            resultsTitleText.Spans.Add(resultsForSpan);
            resultsTitleText.Spans.Add(new Span { Text = " " });
            var querySpan = new Span { TextColor = Velteno.Utils.Colors.LightBlueColor };
            querySpan.SetBinding(Span.TextProperty, "Query");
            resultsTitleText.Spans.Add(querySpan);
            resultsTitle.FormattedText = resultsTitleText;
            resultsLayout.Children.Add(resultsTitle);

            var resultsList = new ListView
            {
                SeparatorVisibility = SeparatorVisibility.None,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowHeight = 135
            };
            resultsList.ItemTapped += OnItemTapped;
            resultsList.SetBinding(ListView.ItemsSourceProperty, "Results");
            resultsList.ItemTemplate = new DataTemplate(CreateResultCell);
            resultsLayout.Children.Add(resultsList);

            searchPanel.Children.Add(resultsLayout);
            mainGrid.Children.Add(searchPanel);

            // History panel
            var historyPanel = new StackLayout
            {
                Padding = new Thickness(15d, 2d, 15d, 0d),
                Orientation = StackOrientation.Vertical,
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            historyPanel.SetBinding(VisualElement.IsVisibleProperty, new Binding("SearchMode", converter: inverseBoolConverter));
            Grid.SetRow(historyPanel, 2);
            Grid.SetColumn(historyPanel, 0);
            Grid.SetColumnSpan(historyPanel, 2);

            var historyListLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            historyListLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("HistoryResultsAvailable", converter: inverseBoolConverter));

            var historyList = new Velteno.UI.ScrollbarlessListView
            {
                Margin = new Thickness(0d, 20d, 0d, 0d),
                RowHeight = 110,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                SeparatorVisibility = SeparatorVisibility.None
            };
            historyList.ItemTapped += OnHistoryItemTapped;
            historyList.SetBinding(ListView.ItemsSourceProperty, "History");
            historyList.ItemTemplate = new DataTemplate(CreateHistoryCell);
            historyListLayout.Children.Add(historyList);

            var clearHistoryButton = new Velteno.UI.ExtendedButton
            {
                BorderWidth = 1d,
                BorderColor = Color.Red,
                Margin = new Thickness(0d, 10d, 0d, 10d),
                FontAttributes = FontAttributes.Bold,
                BackgroundColor = Color.White,
                TextColor = Color.Red,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 40d
            };
            clearHistoryButton.SetBinding(VisualElement.IsVisibleProperty, "IsHistoryAvailable");
            clearHistoryButton.SetValue(Button.BorderRadiusProperty, 5);
            clearHistoryButton.SetBinding(Button.TextProperty, Translate("ClearHistory"));
            clearHistoryButton.SetBinding(Button.CommandProperty, "ClearHistoryCommand");
            historyListLayout.Children.Add(clearHistoryButton);
            historyPanel.Children.Add(historyListLayout);

            var historyResultsLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            historyResultsLayout.SetBinding(VisualElement.IsVisibleProperty, "HistoryResultsAvailable");

            var historyResultsTitle = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 18d,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            var historyResultsTitleText = new FormattedString();
            var historyResultsForSpan = new Span { TextColor = Color.Black };
            historyResultsForSpan.SetBinding(Span.TextProperty, Translate("ResultsForTitle"));
            historyResultsTitleText.Spans.Add(historyResultsForSpan);
            historyResultsTitleText.Spans.Add(new Span { Text = " " });
            var historyQuerySpan = new Span { TextColor = Velteno.Utils.Colors.LightBlueColor };
            historyQuerySpan.SetBinding(Span.TextProperty, "HistoryQuery");
            historyResultsTitleText.Spans.Add(historyQuerySpan);
            historyResultsTitle.FormattedText = historyResultsTitleText;
            historyResultsLayout.Children.Add(historyResultsTitle);

            var historyResultsList = new ListView
            {
                SeparatorVisibility = SeparatorVisibility.None,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowHeight = 120
            };
            historyResultsList.ItemTapped += OnHistorySearchItemTapped;
            historyResultsList.SetBinding(ListView.ItemsSourceProperty, "HistoryResults");
            historyResultsList.ItemTemplate = new DataTemplate(CreateResultCell);
            historyResultsLayout.Children.Add(historyResultsList);

            historyPanel.Children.Add(historyResultsLayout);
            mainGrid.Children.Add(historyPanel);

            var loadingIndicator = new Velteno.UI.LoadingIndicator
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(loadingIndicator, 2);
            Grid.SetColumn(loadingIndicator, 0);
            Grid.SetColumnSpan(loadingIndicator, 2);
            loadingIndicator.SetBinding(Velteno.UI.LoadingIndicator.IsLoadingProperty, new Binding("IsBusy", BindingMode.TwoWay));
            loadingIndicator.SetValue(Velteno.UI.LoadingIndicator.LoadingIndicatorColorProperty, Color.Black);
            loadingIndicator.SetBinding(Velteno.UI.LoadingIndicator.TextProperty, Translate("Loading"));
            loadingIndicator.SetValue(Velteno.UI.LoadingIndicator.TextColorProperty, Color.Black);
            mainGrid.Children.Add(loadingIndicator);

            rootLayout.Children.Add(mainGrid);
            Content = rootLayout;
        }
    }
}
