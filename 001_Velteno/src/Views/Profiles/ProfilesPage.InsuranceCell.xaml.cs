/*
 * Builds the list cell that shows one insurance entry as a white grid: a small header row, then
 * six title/value rows separated by thin silver lines. CreateInsuranceCell lays out the rows and
 * fills them through AddDetailRow and AddSeparator. Each detail row binds its title through
 * Translate and its value to a property path on the cell's binding context. The row numbers passed
 * to the helpers must match the height table.
 */
using System;
using Velteno.Resx;
using Velteno.UI;
using Velteno.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.Views.Profiles
{
    public partial class ProfilesPage : BaseContentMenuPage
    {
        private ViewCell CreateInsuranceCell()
        {
            var grid = new Grid
            {
                RowSpacing = 0,
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            // Heights cover rows 0–11: 15 for the header at row 0, 45 for the detail rows at odd
            // indices 1–11, and 1 for the separator rows at even indices 2–10. Adding a field
            // means inserting a 1 and a 45 here and shifting the row numbers below.
            foreach (var height in new[] { 15, 45, 1, 45, 1, 45, 1, 45, 1, 45, 1, 45 })
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(height) });

            // Two equal star columns, but every child spans both, so together they act as one
            // full-width column.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            // The header is the translated title followed by the bound index in parentheses, with
            // no space between them; an index of 2 renders "(2)" after the title.
            var headerText = new FormattedString();
            var insuranceSpan = new Span();
            insuranceSpan.SetBinding(Span.TextProperty, Translate("Insurance"));
            headerText.Spans.Add(insuranceSpan);
            headerText.Spans.Add(new Span { Text = "(" });
            var indexSpan = new Span();
            indexSpan.SetBinding(Span.TextProperty, "index");
            headerText.Spans.Add(indexSpan);
            headerText.Spans.Add(new Span { Text = ")" });

            var header = new Label
            {
                Margin = new Thickness(20, 0, 20, 0),
                VerticalTextAlignment = TextAlignment.End,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Colors.LightBlueColor,
                FormattedText = headerText
            };
            Grid.SetRow(header, 0);
            Grid.SetColumn(header, 0);
            Grid.SetColumnSpan(header, 2);
            grid.Children.Add(header);

            // Detail rows go on odd rows, which are 45 high, and separators on even rows, which
            // are 1 high; a mismatched number would squeeze a label into a 1-unit row.
            AddDetailRow(grid, 1, "CompanyTitle", "insuranceCompanyName");
            AddSeparator(grid, 2);
            AddDetailRow(grid, 3, "MemberIdTitle", "insurancePlanId");
            AddSeparator(grid, 4);
            AddDetailRow(grid, 5, "GroupNumberTitle", "groupId");
            AddSeparator(grid, 6);
            AddDetailRow(grid, 7, "PortalUrlTitle", "insurancePortalUrl");
            AddSeparator(grid, 8);
            AddDetailRow(grid, 9, "PortalUsernameTitle", "insurancePortalUsername");
            AddSeparator(grid, 10);
            AddDetailRow(grid, 11, "PortalPasswordTitle", "insurancePortalPassword");

            return new ViewCell { View = grid };
        }

        private void AddDetailRow(Grid grid, int row, string titleKey, string valuePath)
        {
            var text = new FormattedString();

            var titleSpan = new Span
            {
                FontAttributes = FontAttributes.Bold,
                TextColor = Colors.LightBlueColor
            };
            titleSpan.SetBinding(Span.TextProperty, Translate(titleKey));
            text.Spans.Add(titleSpan);

            text.Spans.Add(new Span { Text = " " });

            var valueSpan = new Span();
            valueSpan.SetBinding(Span.TextProperty, valuePath);
            // The value's colour does not come from the cell's context. It is bound to TextColor
            // on the BindingContext of the element named profileViewModel, so every value span
            // follows that one object.
            valueSpan.SetBinding(Span.TextColorProperty,
                new Binding("BindingContext.TextColor", source: FindByName("profileViewModel")));
            text.Spans.Add(valueSpan);

            var label = new Label
            {
                Margin = new Thickness(20, 0, 20, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                FormattedText = text
            };
            Grid.SetRow(label, row);
            Grid.SetColumn(label, 0);
            Grid.SetColumnSpan(label, 2);
            grid.Children.Add(label);
        }

        /// <summary>
        /// The BoxView sets no height, so it fills the 1-unit row. It is inset 15 on each side,
        /// compared with 20 for the labels.
        /// </summary>
        private static void AddSeparator(Grid grid, int row)
        {
            var separator = new BoxView
            {
                Margin = new Thickness(15, 0, 15, 0),
                BackgroundColor = Color.Silver,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(separator, row);
            Grid.SetColumn(separator, 0);
            Grid.SetColumnSpan(separator, 2);
            grid.Children.Add(separator);
        }
    }
}
