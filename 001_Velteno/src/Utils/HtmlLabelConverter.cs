/*
 * Value converter that turns plain text into a FormattedString whose web addresses become tappable
 * blue, underlined spans. Convert splits the text with ProcessString and maps each section to a
 * Span through CreateSpan. Every link span runs one shared navigation command that checks the
 * address and opens it in the in-app web page. Conversion is one-way only.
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
    public class HtmlLabelConverter : Xamarin.Forms.IValueConverter
    {
        /// <summary>
        /// Converts the string into a FormattedString, where urls are transformed into links.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {         
            var formattedString = new FormattedString();

            // A null value is treated as empty text, since Matches cannot take a null rawText.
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

            // Only link sections get a gesture and link styling; plain sections, including empty
            // ones, become plain spans.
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
        /// <summary>
        /// An invalid address shows an alert and stops. A valid one is written to the container's
        /// WebViewModel.Url before navigating to WebPage.
        /// </summary>
        private readonly ICommand _navigationCommand = new Command<string>((string url) =>
        {
            Uri uri;
            if (!Utility.ValidHttpURL(url, out uri))
            {
                UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(StringResources.SOMETHING_WENT_WRONG, AppResources.ENTER_VALID_URL), AppResources.Amaze, AppResources.Okay);
                return;
            }
            var navigationService = SimpleIoc.Default.GetInstance<INavigationService>();
            var webViewModelObj = SimpleIoc.Default.GetInstance<WebViewModel>();
            webViewModelObj.Url = uri.OriginalString;
            navigationService.GoTo(typeof(WebPage));            
        });
        /// <summary>
        /// Splits the string into plain text sections and link sections
        /// for every web address found in it.
        /// </summary>
        public IList<StringSection> ProcessString(string rawText)
        {
            var regexLink = new Regex(@"\b(?:https?://|www\.)\S+\b",
                                    RegexOptions.Compiled | RegexOptions.IgnoreCase);
            var matches = regexLink.Matches(rawText);
            var results = new List<StringSection>();
            var lastindex = 0;
            foreach (Match match in matches)
            {
                // The text before each match becomes a plain section, even if empty. So n matches
                // always give 2n+1 sections that start and end with plain text, and text without
                // links gives a single section.
                var addLength = match.Index - lastindex;
                results.Add(new StringSection { Text = rawText.Substring(lastindex, addLength) });
                lastindex = match.Index + match.Length;
                StringSection link = new StringSection
                {
                    Link = match.Value,
                    Text = match.Value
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
            // Spans cannot be turned back into text, so this converter only works from source to
            // view.
            throw new NotSupportedException();
        }
    }
}
