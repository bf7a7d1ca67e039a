/*
 * Builds the list cell for one insurance entry on the profile editing page, entirely in code. The
 * cell is a nine-row grid holding a header, a company picker, text entries, a login-on-behalf
 * toggle, a password entry with a reveal icon and a remove button. Most controls bind to the
 * cell's own binding context, which is the insurance item. Row heights and most commands instead
 * bind through an object found by the name "editProfileModel" in the name scopes of parentValues,
 * so parentValues must be filled before LoadDataTemplate is called.
 */
using Velteno.Resx;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Velteno.Views.Profiles
{
    public partial class EditProfilePage : ContentPage
    {
        private sealed partial class InsuranceCellTemplate
        {
            /// <summary>
            /// Name that FindReference searches for in each parent's name scope; ModelBinding uses
            /// whatever object it finds as the source for page-level bindings.
            /// </summary>
            private const string ModelReferenceName = "editProfileModel";

            /// <summary>
            /// Ancestors searched in array order by FindReference; if this is null or holds no
            /// matching scope, every ModelBinding gets a null source.
            /// </summary>
            internal object[] parentValues;

            /// <summary>
            /// Builds a new ViewCell on each call, so every row in the list gets its own control
            /// tree and its own bindings.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var viewCell = new ViewCell();
                // Gives the cell its own name scope, kept apart from the scopes that FindReference
                // walks in parentValues.
                NameScope.SetNameScope(viewCell, new NameScope());

                var grid = new Grid
                {
                    RowSpacing = 5.0,
                    BackgroundColor = Color.White,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // Row 0 has a fixed 20-unit height for the header, rows 1 to 7 take their heights
                // from the page model in the order added below, and row 8 has a fixed 30 units for
                // the remove button. The order of these calls must match the Grid.SetRow indices
                // used later; for example, the fourth AddBoundRow call creates row 4, which holds
                // the login-on-behalf toggle.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20) });
                AddBoundRow(grid, "BindingContext.Form.InsuranceCompany.RowHeight");
                AddBoundRow(grid, "BindingContext.Form.InsurancePlanId.RowHeight");
                AddBoundRow(grid, "BindingContext.Form.GroupNumber.RowHeight");
                AddBoundRow(grid, "BindingContext.Form.LoginOnBehalf.AutoRowHeight");
                AddBoundRow(grid, "BindingContext.Form.InsurancePortalUsername.RowHeight");
                AddBoundRow(grid, "BindingContext.Form.InsurancePortalPassword.RowHeight");
                AddBoundRow(grid, "BindingContext.Form.InsurancePortalUrl.RowHeight");
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });

                // Header: "Insurance (index)"
                var formattedString = new FormattedString();
                var titleSpan = new Span();
                // The header is assembled from four spans with no space between them; if the
                // translation is "Insurance" and the item's index is 2, it reads "Insurance(2)".
                titleSpan.SetBinding(Span.TextProperty, Translate("Insurance"));
                formattedString.Spans.Add(titleSpan);
                formattedString.Spans.Add(new Span { Text = "(" });
                var indexSpan = new Span();
                // "index" is read from the insurance item itself, not from the page model.
                indexSpan.SetBinding(Span.TextProperty, new Binding("index"));
                formattedString.Spans.Add(indexSpan);
                formattedString.Spans.Add(new Span { Text = ")" });

                var label = new Label
                {
                    VerticalTextAlignment = TextAlignment.End,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    TextColor = Velteno.Utils.Colors.TextColor,
                    FormattedText = formattedString
                };
                Grid.SetRow(label, 0);
                grid.Children.Add(label);

                // Company selection
                var absoluteLayout = new AbsoluteLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.Transparent
                };
                // The company row stacks three children in one AbsoluteLayout. The entry fills the
                // whole area, a transparent button covers it so a tap runs the select command, and
                // the delete icon is pinned to the right edge. The icon is added last, so it sits
                // on top and takes its own taps.
                Grid.SetRow(absoluteLayout, 1);

                var entryProfile = new Velteno.UI.EntryProfile
                {
                    TextColor = Velteno.Utils.Colors.BlueColor,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                AbsoluteLayout.SetLayoutFlags(entryProfile, AbsoluteLayoutFlags.All);
                AbsoluteLayout.SetLayoutBounds(entryProfile, new Rectangle(0.0, 0.0, 1.0, 1.0));
                entryProfile.SetBinding(Entry.PlaceholderProperty, Translate("Company"));
                entryProfile.SetBinding(Entry.TextProperty, new Binding("insuranceCompanyName"));
                absoluteLayout.Children.Add(entryProfile);

                var button = new Button
                {
                    BackgroundColor = Color.Transparent,
                    BorderColor = Color.Transparent,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Text = ""
                };
                AbsoluteLayout.SetLayoutFlags(button, AbsoluteLayoutFlags.All);
                AbsoluteLayout.SetLayoutBounds(button, new Rectangle(0.0, 0.0, 1.0, 1.0));
                // The command comes from the page model, while the "." parameter passes the
                // insurance item, so the command knows which entry to change.
                button.SetBinding(Button.CommandProperty, ModelBinding("BindingContext.SelectCompanyCommand"));
                button.SetBinding(Button.CommandParameterProperty, new Binding("."));
                absoluteLayout.Children.Add(button);

                var image = new Image
                {
                    Margin = new Thickness(0.0, 0.0, 5.0, 0.0),
                    WidthRequest = 18.0,
                    HeightRequest = 18.0,
                    Source = ImageSource.FromFile("ic_delete.png")
                };
                AbsoluteLayout.SetLayoutFlags(image, AbsoluteLayoutFlags.PositionProportional);
                AbsoluteLayout.SetLayoutBounds(image, new Rectangle(1.0, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
                var tapGestureRecognizer = new TapGestureRecognizer();
                // No CommandParameter is bound here, unlike the select and remove commands, so the
                // clear command receives none.
                tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, ModelBinding("BindingContext.ClearInsuranceCommand"));
                image.GestureRecognizers.Add(tapGestureRecognizer);
                absoluteLayout.Children.Add(image);
                grid.Children.Add(absoluteLayout);

                // Rows 2 and 3 are plain entries; CreateEntry sets the row, and the grid adds the
                // result.
                grid.Children.Add(CreateEntry(2, "MemberId", "insurancePlanId"));
                grid.Children.Add(CreateEntry(3, "GroupNumber", "groupId"));

                // Login on behalf
                var stackLayout = new StackLayout
                {
                    Margin = new Thickness(0.0, 10.0, 0.0, 0.0),
                    Spacing = 0.0,
                    Orientation = StackOrientation.Horizontal,
                    IsVisible = false,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // Unlike the other commands, the one at row 4 binds against the insurance item,
                // not the page model. It is attached to the whole StackLayout, so tapping either
                // the box or its caption fires it.
                Grid.SetRow(stackLayout, 4);
                var tapGestureRecognizer2 = new TapGestureRecognizer();
                tapGestureRecognizer2.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("LoginOnBehalfCommand"));
                stackLayout.GestureRecognizers.Add(tapGestureRecognizer2);

                var checkBox = new Velteno.UI.CheckBox
                {
                    Margin = new Thickness(0.0, 2.0, 0.0, 0.0),
                    HeightRequest = 20.0
                };
                // These paths resolve against the insurance item, whereas the row height for this
                // row uses "BindingContext.Form.LoginOnBehalf..." on the page model.
                checkBox.SetBinding(VisualElement.IsEnabledProperty, new Binding("Form.LoginOnBehalf.IsEnabled"));
                checkBox.SetBinding(Velteno.UI.CheckBox.CheckedProperty, new Binding("LoginOnBehalf"));
                // The box's own text is left empty; label2 shows the caption taken from
                // Form.LoginOnBehalf.title.
                checkBox.SetValue(Velteno.UI.CheckBox.CheckBoxTextProperty, "");
                stackLayout.Children.Add(checkBox);

                var label2 = new Label
                {
                    TextColor = Color.Black,
                    FontSize = 11.0
                };
                label2.SetBinding(Label.TextProperty, new Binding("Form.LoginOnBehalf.title"));
                stackLayout.Children.Add(label2);
                grid.Children.Add(stackLayout);

                // Row 5 is a plain entry built the same way as rows 2, 3 and 7.
                grid.Children.Add(CreateEntry(5, "PortalUsername", "insurancePortalUsername"));

                // Portal password with reveal
                var absoluteLayout2 = new AbsoluteLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // Row 6 overlays the password entry and a 25-unit eye icon pinned right and
                // vertically centred; the icon is added second, so it is drawn above the entry.
                Grid.SetRow(absoluteLayout2, 6);

                var passwordEntry = new Velteno.UI.EntryProfile
                {
                    TextColor = Velteno.Utils.Colors.BlueColor,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                AbsoluteLayout.SetLayoutFlags(passwordEntry, AbsoluteLayoutFlags.All);
                AbsoluteLayout.SetLayoutBounds(passwordEntry, new Rectangle(0.0, 0.0, 1.0, 1.0));
                passwordEntry.SetBinding(Entry.PlaceholderProperty, Translate("PortalPassword"));
                passwordEntry.SetBinding(Entry.TextProperty, new Binding("insurancePortalPassword"));
                // Masking follows the item's IsPassword value, while the reveal icon's command
                // comes from the page model with no parameter.
                passwordEntry.SetBinding(Entry.IsPasswordProperty, new Binding("IsPassword"));
                absoluteLayout2.Children.Add(passwordEntry);

                var image2 = new Image
                {
                    Margin = new Thickness(0.0, 0.0, 5.0, 0.0),
                    WidthRequest = 25.0,
                    HeightRequest = 25.0,
                    Source = ImageSource.FromFile("ic_eye_normal.png")
                };
                AbsoluteLayout.SetLayoutFlags(image2, AbsoluteLayoutFlags.PositionProportional);
                AbsoluteLayout.SetLayoutBounds(image2, new Rectangle(1.0, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
                var tapGestureRecognizer3 = new TapGestureRecognizer();
                tapGestureRecognizer3.SetBinding(TapGestureRecognizer.CommandProperty, ModelBinding("BindingContext.RevealPasswordCommand"));
                image2.GestureRecognizers.Add(tapGestureRecognizer3);
                absoluteLayout2.Children.Add(image2);
                grid.Children.Add(absoluteLayout2);

                // Row 7 is the last bound-height row and holds the portal URL entry.
                grid.Children.Add(CreateEntry(7, "PortalUrl", "insurancePortalUrl"));

                // Remove button
                var extendedButton = new Velteno.UI.ExtendedButton
                {
                    BorderColor = Velteno.Utils.Colors.DarkBlueColor,
                    TextColor = Velteno.Utils.Colors.DarkBlueColor,
                    BorderWidth = 2.0,
                    WidthRequest = 100.0,
                    HeightRequest = 25.0,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center
                };
                // The remove button sits in the fixed 30-unit row 8 and is shown only while the
                // item's IsEditable is true.
                Grid.SetRow(extendedButton, 8);
                extendedButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsEditable"));
                extendedButton.SetValue(Button.BorderRadiusProperty, 5);
                extendedButton.SetBinding(Button.TextProperty, Translate("Remove"));
                // As with company selection, the model command receives the insurance item as its
                // parameter.
                extendedButton.SetBinding(Button.CommandProperty, ModelBinding("BindingContext.RemoveInsuranceCommand"));
                extendedButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
                extendedButton.BackgroundColor = Color.White;
                grid.Children.Add(extendedButton);

                viewCell.View = grid;
                return viewCell;
            }

            /// <summary>
            /// Appends a row whose height is bound to a path on the page model; since rows are
            /// appended, the call order fixes each row's index.
            /// </summary>
            private void AddBoundRow(Grid grid, string heightPath)
            {
                var rowDefinition = new RowDefinition();
                // The path starts with "BindingContext." because the source is the element that
                // FindReference finds, and the path reads through that element's binding context.
                rowDefinition.SetBinding(RowDefinition.HeightProperty, ModelBinding(heightPath));
                grid.RowDefinitions.Add(rowDefinition);
            }

            /// <summary>
            /// Returns an entry already placed in the given row, with its placeholder translated
            /// from placeholderKey and its text bound to textPath on the item.
            /// </summary>
            private static View CreateEntry(int row, string placeholderKey, string textPath)
            {
                var entryProfile = new Velteno.UI.EntryProfile
                {
                    TextColor = Velteno.Utils.Colors.BlueColor,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetRow(entryProfile, row);
                entryProfile.SetBinding(Entry.PlaceholderProperty, Translate(placeholderKey));
                entryProfile.SetBinding(Entry.TextProperty, new Binding(textPath));
                return entryProfile;
            }

            /// <summary>
            /// Wraps the key in a TranslateExtension and asks it for a binding directly, passing
            /// null as the service provider.
            /// </summary>
            private static BindingBase Translate(string key)
            {
                var translateExtension = new TranslateExtension { Text = key };
                return ((IMarkupExtension<BindingBase>)translateExtension).ProvideValue(null);
            }

            /// <summary>
            /// The lookup runs once, when the binding is created, so the source is whatever
            /// FindReference returns at that moment, possibly null.
            /// </summary>
            private Binding ModelBinding(string path)
            {
                return new Binding(path, source: FindReference(ModelReferenceName));
            }

            /// <summary>
            /// Returns the first object registered under the name in the scope of any
            /// BindableObject in parentValues. It skips entries that are not bindable or have no
            /// scope, and returns null when the array is null or nothing matches.
            /// </summary>
            private object FindReference(string name)
            {
                if (parentValues == null)
                    return null;

                foreach (var parent in parentValues)
                {
                    if (!(parent is BindableObject bindable))
                        continue;

                    var scope = NameScope.GetNameScope(bindable);
                    var found = scope?.FindByName(name);
                    // The first parent whose scope knows the name wins; later parents are not
                    // checked.
                    if (found != null)
                        return found;
                }

                return null;
            }
        }
    }
}
