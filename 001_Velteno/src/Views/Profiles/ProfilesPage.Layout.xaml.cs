/*
 * Builds the profile page's view tree in code. An absolute layout holds a 120-unit header image
 * behind a grid made of an action bar, a tab controller and a scrolling body, with a loading
 * indicator in the same row as the body, added after it. Most values bind by path to the page's
 * BindingContext, but the tab source binds to DataHolder.Instance. The static helpers below build
 * the repeated field labels, spans, dividers and buttons.
 */
using System;
using Plugin.Permissions.Abstractions;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;
using Velteno.Resx;
using Velteno.Utils;
using Velteno.UI;
using Velteno.Behaviours;
using Xamarin.Forms;
using Plugin.Calendars;
using Plugin.Media.Abstractions;
using static Velteno.Utils.Constants;

namespace Velteno.Views.Profiles
{
    public partial class ProfilesPage : Velteno.UI.BaseContentMenuPage
    {
        private ActionBar actionBar;
        private ProfilesPage profileViewModel;

        /// <summary>
        /// Registers this page and the action bar by name in the page's name scope, reusing an
        /// existing scope, and sets StyleId only when none is set.
        /// </summary>
        private void InitializeComponent()
        {
            actionBar = new ActionBar();
            profileViewModel = this;

            var nameScope = Xamarin.Forms.Internals.NameScope.GetNameScope(this) ?? new Xamarin.Forms.Internals.NameScope();
            Xamarin.Forms.Internals.NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("profileViewModel", this);
            if (StyleId == null)
            {
                StyleId = "profileViewModel";
            }
            nameScope.RegisterName("actionBar", actionBar);
            if (actionBar.StyleId == null)
            {
                actionBar.StyleId = "actionBar";
            }

            BackgroundColor = Colors.StatusBarColor;
            Resources.Add("phoneConv", new StringToPhoneConverter());

            var headerImage = new Image
            {
                Source = "ic_actionbar.png",
                BackgroundColor = Color.Red,
                Aspect = Aspect.AspectFill,
                HeightRequest = 120
            };
            AbsoluteLayout.SetLayoutFlags(headerImage, AbsoluteLayoutFlags.XProportional | AbsoluteLayoutFlags.YProportional | AbsoluteLayoutFlags.WidthProportional);
            AbsoluteLayout.SetLayoutBounds(headerImage, new Rectangle(0, 0, 1, 120));

            var rootGrid = new Grid
            {
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            AbsoluteLayout.SetLayoutFlags(rootGrid, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(rootGrid, new Rectangle(0, 0, 1, 1));
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = actionBarHeightGrid });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            rootGrid.Effects.Add(new SafeAreaPaddingEffect());

            Grid.SetColumn(actionBar, 0);
            Grid.SetColumnSpan(actionBar, 2);
            Grid.SetRow(actionBar, 0);
            rootGrid.Children.Add(actionBar);

            var tabController = new AmazeTabController();
            Grid.SetRow(tabController, 1);
            Grid.SetColumn(tabController, 0);
            Grid.SetColumnSpan(tabController, 2);
            tabController.SetBinding(AmazeTabController.CommandProperty, "TabCommand");
            tabController.SetBinding(AmazeTabController.CommandParameterProperty, "SelectedTab");
            tabController.SetBinding(AmazeTabController.SelectedTabProperty, "SelectedTab");
            tabController.SetBinding(AmazeTabController.SourceProperty, new Binding("FamilyMembersComplete", source: DataHolder.Instance));
            rootGrid.Children.Add(tabController);

            var detailsGrid = new Grid
            {
                RowSpacing = 0,
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            AddRow(detailsGrid, new GridLength(0));
            AddRow(detailsGrid, new GridLength(60));
            AddRow(detailsGrid, new GridLength(45));
            AddRow(detailsGrid, new GridLength(45));
            AddRow(detailsGrid, new GridLength(1));
            AddRow(detailsGrid, new GridLength(45));
            AddRow(detailsGrid, new GridLength(1));
            AddRow(detailsGrid, new GridLength(45));
            AddRow(detailsGrid, new GridLength(1));
            var proficiencyRow = new RowDefinition();
            proficiencyRow.SetBinding(RowDefinition.HeightProperty, "ProficiencyHeight");
            detailsGrid.RowDefinitions.Add(proficiencyRow);
            AddRow(detailsGrid, new GridLength(1));
            AddRow(detailsGrid, new GridLength(45));
            AddRow(detailsGrid, new GridLength(1));
            AddRow(detailsGrid, new GridLength(45));
            AddRow(detailsGrid, new GridLength(1));
            AddRow(detailsGrid, new GridLength(45));
            AddRow(detailsGrid, new GridLength(1));
            AddRow(detailsGrid, new GridLength(45));
            AddRow(detailsGrid, new GridLength(1));
            AddRow(detailsGrid, new GridLength(45));
            AddRow(detailsGrid, new GridLength(1));
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var profileTitle = new Label
            {
                Margin = new Thickness(20, 0, 0, 0),
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black
            };
            Grid.SetRow(profileTitle, 1);
            Grid.SetColumn(profileTitle, 0);
            profileTitle.SetBinding(Label.TextProperty, Translate("Profile"));
            detailsGrid.Children.Add(profileTitle);

            var editButton = new ExtendedButton
            {
                Margin = new Thickness(0, 0, 20, 0),
                BorderColor = Colors.DarkBlueColor,
                TextColor = Colors.DarkBlueColor,
                BorderRadius = 5,
                BorderWidth = 2,
                WidthRequest = 80,
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = Color.White
            };
            editButton.SetBinding(IsVisibleProperty, "IsEditable");
            editButton.SetBinding(Button.TextProperty, Translate("Edit"));
            editButton.SetBinding(Button.CommandProperty, "EditCommand");
            Grid.SetRow(editButton, 1);
            Grid.SetColumn(editButton, 1);
            detailsGrid.Children.Add(editButton);

            var personalInformationTitle = new Label
            {
                Margin = new Thickness(20, 0, 20, 0),
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                FontAttributes = FontAttributes.Bold,
                TextColor = Colors.LightBlueColor,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetRow(personalInformationTitle, 2);
            Grid.SetColumn(personalInformationTitle, 0);
            Grid.SetColumnSpan(personalInformationTitle, 2);
            personalInformationTitle.SetBinding(Label.TextProperty, Translate("PersonalInformation"));
            detailsGrid.Children.Add(personalInformationTitle);

            detailsGrid.Children.Add(CreateFieldLabel("NameTitle", new Thickness(20, 0, 20, 0), 3, 0, 2,
                CreateValueSpan("User.firstName", BindingMode.OneWay),
                CreateValueSpan("User.middleName", BindingMode.OneWay),
                CreateValueSpan("User.lastName", BindingMode.OneWay)));
            detailsGrid.Children.Add(CreateDivider(4));

            detailsGrid.Children.Add(CreateFieldLabel("DOBTitle", new Thickness(20, 0, 0, 0), 5, 0, 1,
                CreateValueSpan("User.DoBString", BindingMode.OneWay)));
            detailsGrid.Children.Add(CreateFieldLabel("GenderTitle", new Thickness(5, 0, 20, 0), 5, 1, 1,
                CreateValueSpan("User.gender", BindingMode.OneWay)));
            detailsGrid.Children.Add(CreateDivider(6));

            detailsGrid.Children.Add(CreateFieldLabel("NativeLanguageTitle", new Thickness(20, 0, 0, 0), 7, 0, 2,
                CreateValueSpan("User.nativeLanguage")));
            detailsGrid.Children.Add(CreateDivider(8));

            var proficiencyLabel = CreateFieldLabel("EnglishProficiencyTitle", new Thickness(20, 0, 0, 0), 9, 0, 2,
                CreateValueSpan("User.englishProficiency"));
            proficiencyLabel.SetBinding(IsVisibleProperty, "NotEnglish");
            detailsGrid.Children.Add(proficiencyLabel);
            var proficiencyDivider = CreateDivider(10);
            proficiencyDivider.SetBinding(IsVisibleProperty, "NotEnglish");
            detailsGrid.Children.Add(proficiencyDivider);

            detailsGrid.Children.Add(CreateFieldLabel("AddressTitle", new Thickness(20, 0, 20, 0), 11, 0, 2,
                CreateValueSpan("Address.address1", BindingMode.OneWay)));
            detailsGrid.Children.Add(CreateDivider(12));

            detailsGrid.Children.Add(CreateFieldLabel("CityTitle", new Thickness(20, 0, 0, 0), 13, 0, 1,
                CreateValueSpan("Address.city", BindingMode.OneWay)));
            detailsGrid.Children.Add(CreateFieldLabel("StateTitle", new Thickness(5, 0, 20, 0), 13, 1, 1,
                CreateValueSpan("Address.stateCode", BindingMode.OneWay)));
            detailsGrid.Children.Add(CreateDivider(14));

            detailsGrid.Children.Add(CreateFieldLabel("ZipTitle", new Thickness(20, 0, 20, 0), 15, 0, 2,
                CreateValueSpan("Address.postalCode", BindingMode.OneWay)));
            detailsGrid.Children.Add(CreateDivider(16));

            detailsGrid.Children.Add(CreateFieldLabel("MobileNumberTitle", new Thickness(20, 0, 20, 0), 17, 0, 2,
                CreateValueSpan("User.FormattedMobileNumber", BindingMode.OneWay)));
            detailsGrid.Children.Add(CreateDivider(18));

            detailsGrid.Children.Add(CreateFieldLabel("EmailTitle", new Thickness(20, 0, 20, 0), 19, 0, 2,
                CreateValueSpan("UserEmail", BindingMode.OneWay)));
            detailsGrid.Children.Add(CreateDivider(20));

            var contentStack = new StackLayout
            {
                Padding = new Thickness(5, 20, 5, 45),
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            contentStack.Children.Add(detailsGrid);

            var insuranceTitle = new Label
            {
                Margin = new Thickness(20, 10, 20, 0),
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                TextColor = Colors.LightBlueColor,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            insuranceTitle.SetBinding(Label.TextProperty, Translate("InsuranceWithPlural"));
            contentStack.Children.Add(insuranceTitle);

            var insuranceList = new ScrollbarlessListView
            {
                RowHeight = 290,
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                SeparatorVisibility = SeparatorVisibility.None
            };
            insuranceList.SetBinding(HeightRequestProperty, "ListHeight");
            insuranceList.SetBinding(ListView.ItemsSourceProperty, "User.userInsurance");
            insuranceList.ItemTemplate = new DataTemplate(CreateInsuranceCell);
            contentStack.Children.Add(insuranceList);

            var addFamilyMemberButton = CreateActionButton("AddFamilyMember");
            addFamilyMemberButton.SetBinding(IsVisibleProperty, "CanAddFamilyMember");
            addFamilyMemberButton.SetBinding(Button.CommandProperty, "AddNewCommand");
            contentStack.Children.Add(addFamilyMemberButton);

            var resendInviteButton = CreateActionButton("ResendInvite");
            resendInviteButton.SetBinding(IsVisibleProperty, "ResendInvite");
            resendInviteButton.SetBinding(Button.CommandProperty, "ResendInviteCommand");
            contentStack.Children.Add(resendInviteButton);

            var scrollView = new ScrollView
            {
                Orientation = ScrollOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Content = contentStack
            };

            var bodyStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(bodyStack, 2);
            Grid.SetColumn(bodyStack, 0);
            Grid.SetColumnSpan(bodyStack, 2);
            bodyStack.Children.Add(scrollView);
            rootGrid.Children.Add(bodyStack);

            var loadingIndicator = new LoadingIndicator
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(loadingIndicator, 2);
            Grid.SetColumn(loadingIndicator, 0);
            Grid.SetColumnSpan(loadingIndicator, 2);
            loadingIndicator.SetBinding(LoadingIndicator.IsLoadingProperty, new Binding("IsBusy", BindingMode.OneWay));
            loadingIndicator.SetValue(LoadingIndicator.LoadingIndicatorColorProperty, Color.Black);
            loadingIndicator.SetBinding(LoadingIndicator.TextProperty, Translate("Loading"));
            loadingIndicator.SetValue(LoadingIndicator.TextColorProperty, Color.Black);
            rootGrid.Children.Add(loadingIndicator);

            var pageLayout = new AbsoluteLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            pageLayout.Children.Add(headerImage);
            pageLayout.Children.Add(rootGrid);

            Content = pageLayout;
        }

        private static void AddRow(Grid grid, GridLength height)
        {
            grid.RowDefinitions.Add(new RowDefinition { Height = height });
        }

        /// <summary>
        /// Calls TranslateExtension directly with no service provider, so a resource key can yield
        /// a binding outside XAML.
        /// </summary>
        private static BindingBase Translate(string key)
        {
            var extension = new TranslateExtension { Text = key };
            return ((IMarkupExtension<BindingBase>)extension).ProvideValue(null);
        }

        /// <summary>
        /// Text color binds to a TextColor path, so value spans follow that property while title
        /// spans keep a fixed color.
        /// </summary>
        private static Span CreateValueSpan(string path, BindingMode mode = BindingMode.Default)
        {
            var span = new Span();
            span.SetBinding(Span.TextProperty, new Binding(path, mode));
            span.SetBinding(Span.TextColorProperty, "TextColor");
            return span;
        }

        /// <summary>
        /// Produces a bold title span, then a single-space span before each value span. For
        /// example, NameTitle with three spans gives title, space, first, space, middle, space,
        /// last.
        /// </summary>
        private static Label CreateFieldLabel(string titleKey, Thickness margin, int row, int column, int columnSpan, params Span[] valueSpans)
        {
            var label = new Label
            {
                Margin = margin,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetRow(label, row);
            Grid.SetColumn(label, column);
            // A column span of 1 is the grid default, so it is set only for wider fields.
            if (columnSpan > 1)
            {
                Grid.SetColumnSpan(label, columnSpan);
            }

            var formattedText = new FormattedString();
            var titleSpan = new Span
            {
                FontAttributes = FontAttributes.Bold,
                TextColor = Colors.LightBlueColor
            };
            titleSpan.SetBinding(Span.TextProperty, Translate(titleKey));
            formattedText.Spans.Add(titleSpan);
            foreach (var valueSpan in valueSpans)
            {
                formattedText.Spans.Add(new Span { Text = " " });
                formattedText.Spans.Add(valueSpan);
            }
            label.FormattedText = formattedText;
            return label;
        }

        /// <summary>
        /// Divider rows in the details grid are 1 unit high, so this box shows as a thin line
        /// across both columns.
        /// </summary>
        private static BoxView CreateDivider(int row)
        {
            var divider = new BoxView
            {
                Margin = new Thickness(15, 0, 15, 0),
                BackgroundColor = Color.Silver,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(divider, row);
            Grid.SetColumn(divider, 0);
            Grid.SetColumnSpan(divider, 2);
            return divider;
        }

        private static Button CreateActionButton(string textKey)
        {
            var button = new Button
            {
                BackgroundColor = Colors.DarkBlueColor,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BorderRadius = 10,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Button)),
                TextColor = Color.White,
                Margin = new Thickness(15, 5, 15, 0)
            };
            button.SetBinding(Button.TextProperty, Translate(textKey));
            return button;
        }
    }
}
