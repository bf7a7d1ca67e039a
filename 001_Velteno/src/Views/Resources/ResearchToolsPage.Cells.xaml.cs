/*
 * Builds the list cells for the research tools page. Result cells bind by property path to each
 * search result's title, link, first metatag date and snippet, and stack them above a divider.
 * History cells are just new SearchHistoryCell instances.
 */
using Velteno.UI;
using Velteno.Utils;
using Xamarin.Forms;

namespace Velteno.Views.Resources
{
    public partial class ResearchToolsPage : ContentPage
    {
        private ViewCell CreateResultCell()
        {
            // The fixed 120 height has to fit the title, link, the 70-high snippet label and the
            // divider with its margins, since Spacing is zero.
            var layout = new StackLayout
            {
                Spacing = 0d,
                Orientation = StackOrientation.Vertical,
                HeightRequest = 120d,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var titleLabel = new Label
            {
                LineBreakMode = LineBreakMode.TailTruncation,
                TextColor = Colors.BlueColor,
                FontSize = 16d
            };
            // Binding paths are plain strings resolved against each cell's BindingContext at
            // runtime, so a misspelled or differently cased name leaves the label blank rather
            // than failing.
            titleLabel.SetBinding(Label.TextProperty, "title");
            layout.Children.Add(titleLabel);

            var linkLabel = new Label
            {
                TextColor = Color.Green,
                FontSize = 12d
            };
            linkLabel.SetBinding(Label.TextProperty, "link");
            layout.Children.Add(linkLabel);

            var dateSpan = new Span { TextColor = Color.Gray };
            // The indexed path reads only the first metatag entry; when it is absent the date is
            // blank but the " - " separator still shows.
            dateSpan.SetBinding(Span.TextProperty, "pagemap.metatags[0].Date");

            var separatorSpan = new Span { Text = " - ", TextColor = Color.Gray };

            var snippetSpan = new Span { TextColor = Color.Black };
            snippetSpan.SetBinding(Span.TextProperty, "snippet");

            var formattedText = new FormattedString();
            formattedText.Spans.Add(dateSpan);
            formattedText.Spans.Add(separatorSpan);
            formattedText.Spans.Add(snippetSpan);

            // The fixed height clips snippets that need more than the label's visible lines.
            var snippetLabel = new Label
            {
                HeightRequest = 70d,
                FormattedText = formattedText
            };
            layout.Children.Add(snippetLabel);

            var divider = new BoxView
            {
                HeightRequest = 1d,
                Margin = new Thickness(25d, 5d, 25d, 10d),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Silver
            };
            layout.Children.Add(divider);

            return new ViewCell { View = layout };
        }

        private SearchHistoryCell CreateHistoryCell()
        {
            return new SearchHistoryCell();
        }
    }
}
