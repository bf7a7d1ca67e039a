/*
 * Value converter that turns text with HTML anchor tags into a FormattedString. Each anchor's
 * inner text becomes a tappable blue, underlined span that opens its href in the in-app web page.
 * Convert splits the text with ProcessString, CreateSpan builds the spans, and all link spans
 * share one navigation command. Only anchors are recognized; any other tags stay in the plain text
 * as written.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Acr.UserDialogs;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Services;
using Velteno.ViewModels;
using Velteno.Views.General;
using Xamarin.Forms;
using System.Text.RegularExpressions;
using Velteno.Resx;
using System.Windows.Input;
using Velteno.Utils;

namespace Velteno.Utils
{
    public class HtmlLabelConverterTags : Xamarin.Forms.IValueConverter
    {
        /// <summary>
        /// Converts the string into a FormattedString, where urls are transformed into links.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {         
            var formattedString = new FormattedString();

            // value must be a string; a null value is treated as empty text.
            foreach (var section in ProcessString((string)value ?? string.Empty))
            {
                formattedString.Spans.Add(CreateSpan(section));
            }         

            return formattedString;
        }

        /// <summary>
        /// Creates a span, and applies a tap gesture on it if it contains a link.
        /// </summary>
        private Span CreateSpan(StringSection section)
        {
            var span = new Span { Text = section.Text };

            // An anchor whose href was not found has an empty Link and is therefore shown as plain
            // text.
            if (!string.IsNullOrEmpty(section.Link))
            {
                span.GestureRecognizers.Add(
                    new TapGestureRecognizer
                    {
                        Command = _navigationCommand,
                        CommandParameter = section.Link
                    });

                span.TextColor = Color.Blue;
                span.TextDecorations = TextDecorations.Underline;
            } 

            return span;
        }

        private readonly ICommand _navigationCommand = new Command<string>((string url) =>
        {
            Uri uri;
            // Same check as the plain-URL converter: an invalid address shows an alert, and a
            // valid one sets WebViewModel.Url. GoTo is then called with an extra false argument.
            if (!Utility.ValidHttpURL(url, out uri))
            {
                UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(StringResources.SOMETHING_WENT_WRONG, AppResources.ENTER_VALID_URL), AppResources.Amaze, AppResources.Okay);
                return;
            }
            var navigationService = SimpleIoc.Default.GetInstance<INavigationService>();
            var webViewModelObj = SimpleIoc.Default.GetInstance<WebViewModel>();            
            webViewModelObj.Url = uri.OriginalString;
            navigationService.GoTo(typeof(WebPage), false);            
        });
        /// <summary>
        /// Splits the string into plain text sections and link sections
        /// for every anchor tag found in it.
        /// </summary>
        public IList<StringSection> ProcessString(string rawText)
        {
            // Singleline lets "." cross newlines, so an anchor split over lines still matches. The
            // lazy quantifiers stop at the first </a>, so each anchor is its own match.
            var matches = System.Text.RegularExpressions.Regex.Matches(rawText,@"(<a.*?>.*?</a>)", RegexOptions.Singleline);
            var results = new List<StringSection>();
            var lastindex = 0;
            foreach (Match match in matches)
            {
                // Each plain section keeps the text between anchors unchanged. n anchors give 2n+1
                // sections that start and end with plain text, possibly empty.
                var addLength = match.Index - lastindex;
                results.Add(new StringSection { Text = rawText.Substring(lastindex, addLength) });
                lastindex = match.Index + match.Length;
                StringSection link = new StringSection
                {
                    Link = System.Text.RegularExpressions.Regex.Match(match.Value, "(?<=href=\")[\\S]+(?=\")").Value,
                    Text = System.Text.RegularExpressions.Regex.Replace(match.Value, "<.*?>", string.Empty)
                };
                results.Add(link);
            }
            results.Add(new StringSection { Text = rawText.Substring(lastindex) });
            return results;
        }

        public class StringSection
        {
            public string Text { get; set; }
            public string Link { get; set; }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // There is no way back from spans to the tagged source text, so this converter only
            // works one way.
            throw new NotSupportedException();
        }
    }
}
