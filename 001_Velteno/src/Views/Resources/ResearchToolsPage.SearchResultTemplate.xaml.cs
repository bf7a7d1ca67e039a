/*
 * Builds in code the list cell for one search result on the research tools page: a vertical stack
 * of three labels bound to the item's title, link, and a date-plus-snippet line. Each call to
 * LoadDataTemplate creates a new control tree, so rows never share controls, and every binding
 * resolves against the item the list sets as the cell's binding context.
 */
using Xamarin.Forms;

namespace Velteno.Views.Resources
{
    public partial class ResearchToolsPage : ContentPage
    {
        private sealed partial class SearchResultTemplate
        {
            /// <summary>
            /// Returns the finished ViewCell typed as object.
            /// </summary>
            public object LoadDataTemplate()
            {
                var label = new global::Xamarin.Forms.Label();
                var label2 = new global::Xamarin.Forms.Label();
                var label3 = new global::Xamarin.Forms.Label();
                var stackLayout = new global::Xamarin.Forms.StackLayout();
                var viewCell = new global::Xamarin.Forms.ViewCell();
                stackLayout.Spacing = 0;
                stackLayout.Orientation = global::Xamarin.Forms.StackOrientation.Vertical;
                // With Spacing 0, this 100-unit height request leaves 30 units for the title and
                // link once the snippet label takes its 70.
                stackLayout.HeightRequest = 100;
                stackLayout.HorizontalOptions = global::Xamarin.Forms.LayoutOptions.FillAndExpand;
                label.LineBreakMode = global::Xamarin.Forms.LineBreakMode.TailTruncation;
                // Binding paths are case-sensitive, so the item must expose a lowercase title
                // property.
                label.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("title"));
                label.TextColor = Velteno.Utils.Colors.BlueColor;
                label.FontSize = 16;
                stackLayout.Children.Add(label);
                label2.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("link"));
                label2.TextColor = Xamarin.Forms.Color.Green;
                label2.FontSize = 12;
                stackLayout.Children.Add(label2);
                label3.HeightRequest = 70;
                var formattedString = new global::Xamarin.Forms.FormattedString();
                var span = new global::Xamarin.Forms.Span();
                // The indexed path reads Date from the first entry of pagemap.metatags; if that
                // entry is missing, the binding fails without throwing and the span stays empty.
                span.SetBinding(global::Xamarin.Forms.Span.TextProperty, new global::Xamarin.Forms.Binding("pagemap.metatags[0].Date"));
                span.TextColor = global::Xamarin.Forms.Color.Gray;
                formattedString.Spans.Add(span);
                var span2 = new global::Xamarin.Forms.Span();
                // This fixed separator has no binding, so it still shows when the date span is
                // empty.
                span2.Text = " - ";
                span2.TextColor = global::Xamarin.Forms.Color.Gray;
                formattedString.Spans.Add(span2);
                var span3 = new global::Xamarin.Forms.Span();
                span3.SetBinding(global::Xamarin.Forms.Span.TextProperty, new global::Xamarin.Forms.Binding("snippet"));
                span3.TextColor = global::Xamarin.Forms.Color.Black;
                formattedString.Spans.Add(span3);
                label3.FormattedText = formattedString;
                stackLayout.Children.Add(label3);
                viewCell.View = stackLayout;
                return viewCell;
            }
        }
    }
}
