// Stands in for the phone's display and touch screen: the page on show, written out as text, and one command a line for a finger and keyboard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using Plugin.LocalNotification;
using SlideOverKit;
using Xamarin.Forms;

namespace Handset
{
    public class Screen
    {
        public const string Commands = "tap TEXT | type FIELD TEXT | pick FIELD ITEM | toggle FIELD | back | link URL | notify DATA | sleep | resume | quit";

        readonly Phone phone;
        readonly ConditionalWeakTable<object, Dictionary<object, View>> itemViews = new ConditionalWeakTable<object, Dictionary<object, View>>();
        Uri lastLaunched = Xamarin.Essentials.Launcher.LastOpened;
        Xamarin.Essentials.EmailMessage lastEmail = Xamarin.Essentials.Email.LastComposed;
        Xamarin.Essentials.SmsMessage lastSms = Xamarin.Essentials.Sms.LastComposed;
        int notificationsSeen;

        public Screen(Phone phone)
        {
            this.phone = phone;
        }

        /// <summary>One thing on the screen: what is printed, the name it answers to, and what a finger or keyboard can do with it.</summary>
        public class Item
        {
            public string Line;
            public string Name;
            public Element Element;
            public Action Tap;
            public Action<string> Type;
            public Func<string, bool> Pick;
            public Action Toggle;
            public bool Indented = true;
        }

        /// <summary>What the screen shows now: what happened since the last call (alerts, other apps opened, notifications), then the page.</summary>
        public string Render() => TakeEvents() + RenderPage();

        /// <summary>The alerts, answered questions, other apps opened and notifications since the last call, one a line.</summary>
        public string TakeEvents()
        {
            var text = new StringBuilder();
            foreach (var line in phone.Dialogs.TakeUnshown())
                text.AppendLine(line);
            foreach (var uri in phone.TakeOpened())
                text.AppendLine("(opened " + uri + ")");
            var launched = Xamarin.Essentials.Launcher.LastOpened;
            if (launched != null && launched != lastLaunched)
                text.AppendLine("(opened " + launched + ")");
            lastLaunched = launched;
            var email = Xamarin.Essentials.Email.LastComposed;
            if (email != null && email != lastEmail)
                text.AppendLine("(e-mail app opened: to " + string.Join(", ", email.To ?? new List<string>()) + ", subject " + email.Subject + ")");
            lastEmail = email;
            var sms = Xamarin.Essentials.Sms.LastComposed;
            if (sms != null && sms != lastSms)
                text.AppendLine("(messaging app opened: " + sms.Body + ")");
            lastSms = sms;
            if (NotificationCenter.Current is NotificationServiceImpl notifications)
                lock (notifications.Shown)
                {
                    foreach (var request in notifications.Shown.Skip(notificationsSeen))
                        text.AppendLine("(notification: " + request.Title + ": " + request.Description + "  [notify " + request.ReturningData + "])");
                    notificationsSeen = notifications.Shown.Count;
                }
            return text.ToString();
        }

        /// <summary>The page on show (title, tabs, toolbar, floating view, elements, open menu), the loading overlay and the open question.</summary>
        public string RenderPage()
        {
            var text = new StringBuilder();
            if (phone.InBackground)
            {
                text.AppendLine("(the app is in the background: resume)");
                return text.ToString();
            }
            List<Item> items;
            try
            {
                items = Collect();
            }
            catch (Exception e)
            {
                text.AppendLine("(the page cannot be drawn: " + e.GetBaseException().Message + ")");
                items = new List<Item>();
            }
            foreach (var item in items.Where(i => i.Line != null))
                text.AppendLine((item.Indented ? "  " : "") + item.Line.Replace("\n", "\n    "));
            if (phone.Dialogs.Loading != null)
                text.AppendLine("(loading " + phone.Dialogs.Loading + ")");
            var question = phone.Dialogs.Top;
            if (question != null)
                text.AppendLine("? " + question.Text + "  " + question.Hint);
            return text.ToString();
        }

        /// <summary>Runs one command line, lets the app settle, and gives what the screen shows then (after the command's own message, if any).</summary>
        public string Run(string line)
        {
            var message = Execute(line);
            phone.WaitIdle();
            return (string.IsNullOrEmpty(message) ? "" : message + Environment.NewLine) + Render();
        }

        /// <summary>Runs one command line; gives a message when the line could not be done, else null.</summary>
        public string Execute(string line)
        {
            line = (line ?? "").Trim();
            if (line.Length == 0)
                return null;
            var space = line.IndexOf(' ');
            var verb = (space < 0 ? line : line.Substring(0, space)).ToLowerInvariant();
            var rest = space < 0 ? "" : line.Substring(space + 1).Trim();

            if (verb == "quit")
            {
                phone.Quit();
                return null;
            }
            if (phone.Dialogs.Top != null)
                return phone.Dialogs.Answer(line) ? null : "answer: " + phone.Dialogs.Top.Hint;
            if (phone.InBackground && verb != "resume" && verb != "notify" && verb != "link")
                return "the app is in the background: resume";

            switch (verb)
            {
                case "tap":
                    {
                        var item = Find(Collect().Where(i => i.Tap != null), rest);
                        if (item == null)
                            return "nothing to tap called " + rest;
                        if (item.Element is VisualElement visual && !visual.IsEnabled)
                            return item.Name + " is disabled";
                        item.Tap();
                        return null;
                    }
                case "type":
                    {
                        var (item, text) = FindField(Collect().Where(i => i.Type != null), rest);
                        if (item == null)
                            return "no field called " + rest;
                        if (item.Element is VisualElement visual && !visual.IsEnabled || item.Element is InputView input && input.IsReadOnly)
                            return item.Name + " cannot be changed";
                        item.Type(text);
                        return null;
                    }
                case "pick":
                    {
                        var (item, text) = FindField(Collect().Where(i => i.Pick != null), rest);
                        if (item == null)
                            return "no picker called " + rest;
                        if (item.Element is VisualElement visual && !visual.IsEnabled)
                            return item.Name + " cannot be changed";
                        return item.Pick(text) ? null : "no item " + text + " in " + item.Name;
                    }
                case "toggle":
                    {
                        var item = Find(Collect().Where(i => i.Toggle != null), rest);
                        if (item == null)
                            return "no switch called " + rest;
                        if (item.Element is VisualElement visual && !visual.IsEnabled)
                            return item.Name + " cannot be changed";
                        item.Toggle();
                        return null;
                    }
                case "back":
                    phone.Back();
                    return null;
                case "link":
                    if (!Uri.TryCreate(rest, UriKind.Absolute, out var uri))
                        return "not a link: " + rest;
                    phone.Resume();
                    Application.Current.SendOnAppLinkRequestReceived(uri);
                    return null;
                case "notify":
                    phone.Resume();
                    NotificationCenter.Current.OnNotificationTapped(new NotificationTappedEventArgs { Data = rest });
                    return null;
                case "sleep":
                    phone.Sleep();
                    return null;
                case "resume":
                    phone.Resume();
                    return null;
                default:
                    return "commands: " + Commands;
            }
        }

        static string Normal(string text) => Regex.Replace(text ?? "", @"\s+", " ").Trim().ToLowerInvariant();

        /// <summary>The item whose name is the text (else starts with it, else holds it); "TEXT #N" takes the Nth such item.</summary>
        static Item Find(IEnumerable<Item> items, string query)
        {
            var nth = 1;
            var match = Regex.Match(query, @"^(.*?)\s+#(\d+)$");
            if (match.Success)
            {
                query = match.Groups[1].Value;
                nth = int.Parse(match.Groups[2].Value);
            }
            var wanted = Normal(query);
            var list = items.Where(i => !string.IsNullOrEmpty(i.Name)).ToList();
            foreach (var test in new Func<string, bool>[] { n => n == wanted, n => n.StartsWith(wanted), n => n.Contains(wanted) })
            {
                var found = list.Where(i => test(Normal(i.Name))).ToList();
                if (found.Count >= nth)
                    return found[nth - 1];
            }
            return null;
        }

        /// <summary>"FIELD TEXT": the longest leading words that name a field, and the rest. FIELD may be quoted.</summary>
        static (Item, string) FindField(IEnumerable<Item> items, string rest)
        {
            var list = items.ToList();
            if (rest.StartsWith("\""))
            {
                var close = rest.IndexOf('"', 1);
                if (close > 0)
                    return (Find(list, rest.Substring(1, close - 1)), rest.Substring(close + 1).Trim());
            }
            var words = rest.Split(' ');
            for (var n = words.Length; n >= 1; n--)
            {
                var name = Normal(string.Join(" ", words.Take(n)));
                var item = list.FirstOrDefault(i => Normal(i.Name) == name);
                if (item != null)
                    return (item, string.Join(" ", words.Skip(n)));
            }
            for (var n = words.Length; n >= 1; n--)
            {
                var item = Find(list, string.Join(" ", words.Take(n)));
                if (item != null)
                    return (item, string.Join(" ", words.Skip(n)));
            }
            return (null, null);
        }

        /// <summary>The pages on show, outermost first: the top modal page (or the main page), then each container's current page.</summary>
        public static List<Page> ShownPages()
        {
            var pages = new List<Page>();
            var main = Application.Current?.MainPage;
            if (main == null)
                return pages;
            var page = main.Navigation.ModalStack.LastOrDefault() ?? main;
            while (page != null)
            {
                pages.Add(page);
                // An open flyout is the only page shown here, while on Android it slides over the
                // detail, which stays partly in view.
                if (page is FlyoutPage flyout)
                    page = flyout.IsPresented ? flyout.Flyout : flyout.Detail;
                else if (page is IPageContainer<Page> container)
                    page = container.CurrentPage;
                else
                    page = null;
            }
            return pages;
        }

        /// <summary>Everything the screen shows now, in order.</summary>
        public List<Item> Collect()
        {
            var items = new List<Item>();
            var pages = ShownPages();
            if (pages.Count == 0)
                return items;
            var leaf = pages.Last();
            var navigation = pages.OfType<NavigationPage>().LastOrDefault();
            var title = string.IsNullOrEmpty(leaf.Title) ? leaf.GetType().Name : leaf.Title + " (" + leaf.GetType().Name + ")";
            var canGoBack = navigation != null && navigation.Navigation.NavigationStack.Count > 1;
            items.Add(new Item { Line = "== " + (canGoBack ? "< " : "") + title + " ==", Indented = false });
            if (pages.Any(p => p.IsBusy))
                items.Add(new Item { Line = "(working...)", Indented = false });

            foreach (var tabs in pages.OfType<TabbedPage>())
            {
                var line = "Tabs: " + string.Join(" | ", tabs.Children.Select(c => c == tabs.CurrentPage ? "[" + c.Title + "]" : c.Title));
                items.Add(new Item { Line = line, Indented = false });
                foreach (var child in tabs.Children)
                {
                    var tab = child;
                    items.Add(new Item { Line = null, Name = child.Title, Tap = () => tabs.CurrentPage = tab });
                }
            }
            var toolbar = pages.SelectMany(p => p.ToolbarItems).ToList();
            if (toolbar.Count > 0)
            {
                items.Add(new Item { Line = "Toolbar: " + string.Join(" ", toolbar.Select(t => "[" + (t.Text ?? ImageName(t.IconImageSource)) + "]")), Indented = false });
                foreach (var tool in toolbar)
                {
                    var t = tool;
                    items.Add(new Item { Line = null, Name = t.Text ?? ImageName(t.IconImageSource), Tap = () => { if (t.IsEnabled) ((IMenuItemController)t).Activate(); } });
                }
            }
            var overlay = phone.Overlay;
            var overlayTapped = phone.OverlayTapped;
            if (overlay != null)
                items.Add(new Item { Line = "<" + overlay + ">", Name = overlay, Tap = overlayTapped, Indented = false });
            // An open slide menu lies over the page, so it comes first: a tap goes to its row before the page's.
            if (leaf is MenuContainerPage menuPage && menuPage.SlideMenu != null && menuPage.SlideMenu.IsShown)
            {
                items.Add(new Item { Line = "Menu:", Indented = false });
                Walk(menuPage.SlideMenu, items, null);
                items.Add(new Item { Line = "Page:", Indented = false });
            }
            if (leaf is ContentPage content && content.Content != null)
                Walk(content.Content, items, null);
            items.RemoveAll(i => i.Line == null && i.Tap == null && i.Type == null && i.Pick == null && i.Toggle == null);
            foreach (var same in items.Where(i => i.Line != null && i.Name != null && (i.Type != null || i.Pick != null || i.Toggle != null))
                .GroupBy(i => Normal(i.Name)).Where(g => g.Count() > 1))
            {
                var n = 1;
                foreach (var item in same.Skip(1))
                    if (item.Line.StartsWith(item.Name))
                        item.Line = item.Name + " #" + ++n + item.Line.Substring(item.Name.Length);
            }
            return items.Where(i => i.Line != null).Concat(items.Where(i => i.Line == null)).ToList();
        }

        static string ImageName(ImageSource source)
        {
            switch (source)
            {
                case FileImageSource file when !string.IsNullOrEmpty(file.File):
                    var name = Path.GetFileNameWithoutExtension(file.File);
                    if (name.StartsWith("ic_"))
                        name = name.Substring(3);
                    return name.Replace('_', ' ');
                case UriImageSource uri:
                    return Path.GetFileNameWithoutExtension(uri.Uri?.AbsolutePath ?? "image");
                case FontImageSource font:
                    return font.Glyph;
                default:
                    return null;
            }
        }

        static TapGestureRecognizer TapOf(Element element) =>
            (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();

        /// <summary>A tap on the view: every tap handler it carries, in order.</summary>
        static Action TapAction(View view) => () =>
        {
            // Each recognizer is called straight through SendTapped, and NumberOfTapsRequired is
            // not looked at, so a handler that asks for a double tap fires on one tap, unlike
            // Android, which counts the taps.
            foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                tap.SendTapped(view);
        };

        static IEnumerable<Element> Children(Element element) => ((IElementController)element).LogicalChildren;

        /// <summary>Shown, and not of height 0: neither asked to be (unless it expands into the room left) nor in grid rows all 0 high.</summary>
        static bool Visible(Element element) =>
            !(element is VisualElement visual) || visual.IsVisible && (visual.HeightRequest != 0 || visual is View view && view.VerticalOptions.Expands) && !(visual.Parent is Grid grid && ZeroRows(grid, visual));

        static bool ZeroRows(Grid grid, BindableObject child)
        {
            var rows = grid.RowDefinitions.Skip(Grid.GetRow(child)).Take(Grid.GetRowSpan(child)).ToList();
            return rows.Count == Grid.GetRowSpan(child) && rows.All(r => r.Height.IsAbsolute && r.Height.Value == 0);
        }

        static string LabelText(Label label)
        {
            var text = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
            // HTML is flattened here: br and the end of p become line breaks, every other tag is
            // dropped and entities are decoded, whereas Android's Html.fromHtml also keeps styling
            // and lists.
            if (label.TextType == TextType.Html && text != null)
                text = System.Net.WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(text, @"<br\s*/?>|</p>", "\n"), "<[^>]+>", ""));
            return text?.Trim();
        }

        /// <summary>Whether anything under the element takes a finger or keyboard by itself.</summary>
        static bool HasControls(Element element) =>
            Children(element).Any(c => Visible(c) && (c is Button || c is ImageButton || c is InputView || c is Picker || c is DatePicker
                || c is TimePicker || c is Switch || c is Xamarin.Forms.CheckBox || c is ListView || c is ItemsView || TapOf(c) != null || HasControls(c)));

        /// <summary>The texts under the element, in order (labels and button texts).</summary>
        static List<string> Texts(Element element)
        {
            var texts = new List<string>();
            foreach (var child in Children(element).Where(Visible))
            {
                if (child is Label label)
                {
                    var text = LabelText(label);
                    if (!string.IsNullOrEmpty(text))
                        texts.Add(text);
                }
                else if (child is Button button && !string.IsNullOrEmpty(button.Text))
                    texts.Add(button.Text);
                else
                    texts.AddRange(Texts(child));
            }
            return texts;
        }

        static string FirstImage(Element element)
        {
            foreach (var child in Children(element).Where(Visible))
            {
                if (child is Image image && ImageName(image.Source) != null)
                    return ImageName(image.Source);
                var inner = FirstImage(child);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        /// <summary>The name an unnamed control takes: the text of the label written just before it.</summary>
        static string LastLabel(List<Item> items) =>
            items.LastOrDefault(i => i.Line != null && i.Tap == null && i.Type == null && i.Pick == null && i.Toggle == null)?.Name;

        void Walk(Element element, List<Item> items, Action inheritedTap)
        {
            // Nothing is measured, so a view that is clipped, scrolled out of sight or covered by
            // another still counts as shown here, unlike on a real screen.
            if (!Visible(element))
                return;
            switch (element)
            {
                case Label label:
                    {
                        var text = LabelText(label);
                        if (string.IsNullOrEmpty(text))
                            return;
                        var tap = TapOf(label);
                        var action = tap != null ? TapAction(label) : inheritedTap;
                        items.Add(new Item { Line = action != null ? "<" + text + ">" : text, Name = text, Element = label, Tap = action });
                        return;
                    }
                case Button button:
                    {
                        var name = !string.IsNullOrEmpty(button.Text) ? button.Text : ImageName(button.ImageSource) ?? PictureBefore(button) ?? "button";
                        // A tap here calls SendClicked alone, so Pressed and Released, which
                        // Android's button raises around Clicked, never fire.
                        items.Add(new Item
                        {
                            Line = "[" + name + "]" + (button.IsEnabled ? "" : " (disabled)"),
                            Name = name,
                            Element = button,
                            Tap = () => { if (button.IsEnabled) button.SendClicked(); }
                        });
                        return;
                    }
                case ImageButton imageButton:
                    {
                        var name = ImageName(imageButton.Source) ?? "button";
                        items.Add(new Item { Line = "[" + name + "]", Name = name, Element = imageButton, Tap = () => { if (imageButton.IsEnabled) imageButton.SendClicked(); } });
                        return;
                    }
                case Entry entry:
                    // The whole text is set in one step between a focus and an unfocus, so
                    // TextChanged fires once, not once a key as with an Android keyboard, and
                    // Completed is never raised.
                    AddField(items, entry, entry.Placeholder, entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text, "entry",
                        text => { Focus(entry, true); entry.Text = text; Focus(entry, false); }, Entry.TextProperty);
                    if (entry is Xfx.XfxComboBox combo)
                        AddSuggestions(items.Last(), combo);
                    return;
                case Editor editor:
                    AddField(items, editor, editor.Placeholder, editor.Text, "editor", text => { Focus(editor, true); editor.Text = text; Focus(editor, false); }, Editor.TextProperty);
                    return;
                case SearchBar search:
                    AddField(items, search, search.Placeholder, search.Text, "search", text => { search.Text = text; search.OnSearchButtonPressed(); }, SearchBar.TextProperty);
                    return;
                case DatePicker date:
                    // No date dialog opens here; text that DateTime.TryParse refuses leaves the
                    // date as it was, with no message.
                    AddField(items, date, null, date.Date.ToString("yyyy-MM-dd"), "date",
                        text => { if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var value)) date.Date = value; }, DatePicker.DateProperty);
                    return;
                case TimePicker time:
                    AddField(items, time, null, time.Time.ToString(@"hh\:mm"), "time",
                        text => { if (TimeSpan.TryParse(text, CultureInfo.InvariantCulture, out var value)) time.Time = value; }, TimePicker.TimeProperty);
                    return;
                case Picker picker:
                    {
                        var name = !string.IsNullOrEmpty(picker.Title) ? picker.Title
                            : BoundName(picker, Picker.SelectedIndexProperty) ?? BoundName(picker, Picker.SelectedItemProperty) ?? LastLabel(items) ?? picker.AutomationId ?? "picker";
                        var selected = picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "";
                        // The choice sets SelectedIndex directly; no selection dialog opens, as it
                        // would on Android.
                        items.Add(new Item
                        {
                            Line = name + ": " + selected + " (picker: " + Listed(picker.Items) + ")",
                            Name = name,
                            Element = picker,
                            Pick = text =>
                            {
                                var index = Choose(picker.Items, text);
                                if (index < 0)
                                    return false;
                                picker.SelectedIndex = index;
                                return true;
                            }
                        });
                        return;
                    }
                case Switch toggle:
                    {
                        var name = LastLabel(items) ?? BoundName(toggle, Switch.IsToggledProperty) ?? toggle.AutomationId ?? "switch";
                        items.Add(new Item { Line = name + ": " + (toggle.IsToggled ? "on" : "off") + " (switch)", Name = name, Element = toggle, Toggle = () => toggle.IsToggled = !toggle.IsToggled });
                        return;
                    }
                case Xamarin.Forms.CheckBox check:
                    {
                        var name = LastLabel(items) ?? BoundName(check, Xamarin.Forms.CheckBox.IsCheckedProperty) ?? check.AutomationId ?? "check box";
                        items.Add(new Item { Line = name + ": " + (check.IsChecked ? "on" : "off") + " (check box)", Name = name, Element = check, Toggle = () => check.IsChecked = !check.IsChecked });
                        return;
                    }
                case Slider slider:
                    // The value is set in one step, so DragStarted and DragCompleted, which
                    // Android's slider raises around a drag, never fire.
                    AddField(items, slider, null, slider.Value.ToString(CultureInfo.InvariantCulture), "slider",
                        text => { if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value)) slider.Value = value; }, Slider.ValueProperty);
                    return;
                case Stepper stepper:
                    AddField(items, stepper, null, stepper.Value.ToString(CultureInfo.InvariantCulture), "stepper",
                        text => { if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value)) stepper.Value = value; }, Stepper.ValueProperty);
                    return;
                case ActivityIndicator busy:
                    if (busy.IsRunning)
                        items.Add(new Item { Line = "(working...)", Element = busy });
                    return;
                case WebView web:
                    // The page is never loaded here, so Navigating and Navigated never fire,
                    // unlike on Android's WebView.
                    items.Add(new Item { Line = "(web page " + ((web.Source as UrlWebViewSource)?.Url ?? "(html)") + ")", Element = web });
                    return;
                case Image image:
                    {
                        var tap = TapOf(image);
                        var action = tap != null ? TapAction(image) : inheritedTap;
                        var name = ImageName(image.Source);
                        if (action != null && name != null && !image.InputTransparent)
                            items.Add(new Item { Line = "<" + name + ">", Name = name, Element = image, Tap = action });
                        return;
                    }
                case ListView list:
                    WalkList(list, items);
                    return;
                case CarouselView carousel:
                    {
                        var source = (carousel.ItemsSource as IEnumerable)?.Cast<object>().ToList();
                        if (source != null && carousel.Position >= 0 && carousel.Position < source.Count)
                            Walk(ItemView(carousel, carousel.ItemTemplate, source[carousel.Position]), items, null);
                        return;
                    }
                case ItemsView itemsView:
                    WalkItems(itemsView, items);
                    return;
                case TableView table:
                    {
                        var model = (Xamarin.Forms.Internals.TableModel)((ITableViewController)table).Model;
                        var sectionIndex = 0;
                        foreach (var section in table.Root)
                        {
                            if (!string.IsNullOrEmpty(section.Title))
                                items.Add(new Item { Line = section.Title, Name = section.Title, Element = table });
                            var rowIndex = 0;
                            foreach (var cell in section)
                            {
                                int s = sectionIndex, r = rowIndex++;
                                AddRow(items, cell, () => model.RowSelected(s, r));
                            }
                            sectionIndex++;
                        }
                        return;
                    }
            }

            var ownTap = TapOf(element);
            var checkedProperty = new[] { "Checked", "IsChecked" }.Select(n => element.GetType().GetProperty(n))
                .FirstOrDefault(p => p != null && p.PropertyType == typeof(bool) && p.CanWrite);
            if (checkedProperty != null && element is View checkView)
            {
                var texts = Texts(element);
                var name = texts.Count > 0 ? string.Join(" ", texts) : LastLabel(items) ?? checkView.AutomationId ?? "check box";
                Action toggle = ownTap != null ? TapAction(checkView) : () => checkedProperty.SetValue(element, !(bool)checkedProperty.GetValue(element));
                items.Add(new Item { Line = name + ": " + ((bool)checkedProperty.GetValue(element) ? "on" : "off") + " (check box)", Name = name, Element = element, Toggle = toggle, Tap = toggle });
                return;
            }
            if (ownTap != null && !HasControls(element))
            {
                var texts = Texts(element);
                var name = texts.Count > 0 ? string.Join(" | ", texts) : FirstImage(element);
                if (name != null)
                    items.Add(new Item { Line = "<" + name + ">", Name = name, Element = element, Tap = TapAction((View)element) });
                return;
            }
            var tapHere = ownTap != null ? TapAction((View)element) : inheritedTap;
            foreach (var child in Children(element).ToList())
                Walk(child, items, tapHere);
        }

        static readonly System.Reflection.MethodInfo getContext =
            typeof(BindableObject).GetMethod("GetContext", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

        /// <summary>The property a control's value is bound to, in words ("MiddleName" gives "Middle name"), or null.</summary>
        static string BoundName(BindableObject control, BindableProperty property)
        {
            var context = getContext?.Invoke(control, new object[] { property });
            var binding = context?.GetType().GetField("Binding")?.GetValue(context) as Binding;
            var path = binding?.Path?.Split('.').Last().Trim();
            if (string.IsNullOrEmpty(path) || path == ".")
                return null;
            var words = Regex.Replace(path, "(?<=[a-z0-9])(?=[A-Z])", " ").Split(' ');
            return string.Join(" ", words.Select((w, i) => i == 0 || w.All(char.IsUpper) ? w : w.ToLowerInvariant()));
        }

        static void Focus(VisualElement element, bool focused) =>
            ((IElementController)element).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, focused);

        static void AddField(List<Item> items, View view, string placeholder, string value, string kind, Action<string> type, BindableProperty valueProperty)
        {
            var name = !string.IsNullOrEmpty(placeholder) ? placeholder : BoundName(view, valueProperty) ?? LastLabel(items) ?? view.AutomationId ?? kind;
            var locked = !view.IsEnabled || view is InputView input && input.IsReadOnly;
            items.Add(new Item { Line = name + ": \"" + value + "\" (" + kind + (locked ? ", read-only" : "") + ")", Name = name, Element = view, Type = type });
        }

        /// <summary>The suggestions a combo box drops down for its text, listed after it; pick chooses one as a finger does.</summary>
        static void AddSuggestions(Item field, Xfx.XfxComboBox combo)
        {
            var suggestions = combo.Suggestions.ToList();
            if (suggestions.Count > 0)
                field.Line += " (suggestions: " + Listed(suggestions) + ")";
            field.Pick = text =>
            {
                var index = Choose(suggestions, text);
                if (index < 0)
                    return false;
                combo.SelectedItem = suggestions[index];
                return true;
            };
        }

        /// <summary>The first 20 items, joined with " | ", and how many more there are.</summary>
        static string Listed(IList<string> items) =>
            string.Join(" | ", items.Take(20)) + (items.Count > 20 ? " | ... " + (items.Count - 20) + " more" : "");

        /// <summary>The index of the item named text (else of the first that starts with it), or -1.</summary>
        static int Choose(IList<string> items, string text)
        {
            var names = items.Select(Normal).ToList();
            var wanted = Normal(text);
            var index = names.FindIndex(i => i == wanted);
            return index >= 0 ? index : names.FindIndex(i => i.StartsWith(wanted));
        }

        /// <summary>A text-less button drawn over a picture takes the picture's name (back, menu, ...).</summary>
        static string PictureBefore(View view)
        {
            if (!(view.Parent is Layout<View> layout))
                return null;
            var index = layout.Children.IndexOf(view);
            for (var i = index - 1; i >= 0; i--)
                if (layout.Children[i] is Image image && layout.Children[i].IsVisible)
                    return ImageName(image.Source);
            return null;
        }

        void WalkList(ListView list, List<Item> items)
        {
            if (list.Header is View header)
                Walk(header, items, null);
            else if (list.Header is string headerText)
                items.Add(new Item { Line = headerText, Name = headerText, Element = list });
            // Each cell is realized by its index, so every row's template runs, not only the rows
            // that fit on the screen as with Android's list adapter.
            var templated = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            if (list.IsGroupingEnabled)
            {
                for (var g = 0; g < templated.Count; g++)
                {
                    var group = templated.GetGroup(g);
                    var headerCell = templated[g];
                    var groupTexts = CellTexts(headerCell, new List<Item>());
                    if (groupTexts.Count > 0)
                        items.Add(new Item { Line = string.Join(" | ", groupTexts), Element = list });
                    for (var i = 0; i < group.Count; i++)
                    {
                        var cell = group[i];
                        int groupIndex = g, index = i;
                        AddRow(items, cell, () => list.NotifyRowTapped(groupIndex, index, cell));
                    }
                }
            }
            else
            {
                for (var i = 0; i < templated.Count; i++)
                {
                    var cell = templated[i];
                    var index = i;
                    AddRow(items, cell, () => list.NotifyRowTapped(index, cell));
                }
            }
            if (list.Footer is View footer)
                Walk(footer, items, null);
            else if (list.Footer is string footerText)
                items.Add(new Item { Line = footerText, Name = footerText, Element = list });
        }

        /// <summary>The texts of a cell; the controls inside it go to inner.</summary>
        List<string> CellTexts(Cell cell, List<Item> inner)
        {
            switch (cell)
            {
                case TextCell text:
                    return new[] { text.Text, text.Detail }.Where(t => !string.IsNullOrEmpty(t)).ToList();
                case ViewCell viewCell when viewCell.View != null:
                    var walked = new List<Item>();
                    Walk(viewCell.View, walked, null);
                    inner.AddRange(walked.Where(i => i.Tap != null || i.Type != null || i.Pick != null || i.Toggle != null));
                    return walked.Where(i => i.Tap == null && i.Type == null && i.Pick == null && i.Toggle == null && i.Name != null).Select(i => i.Name).ToList();
                default:
                    return new List<string>();
            }
        }

        void AddRow(List<Item> items, Cell cell, Action tap)
        {
            // A disabled cell, unless a ViewCell, is left off this screen altogether; Android
            // still shows it, greyed and not selectable.
            if (!cell.IsEnabled && !(cell is ViewCell))
                return;
            switch (cell)
            {
                case SwitchCell switchCell:
                    items.Add(new Item { Line = switchCell.Text + ": " + (switchCell.On ? "on" : "off") + " (switch)", Name = switchCell.Text, Element = cell, Toggle = () => switchCell.On = !switchCell.On });
                    return;
                case EntryCell entryCell:
                    items.Add(new Item { Line = entryCell.Label + ": \"" + entryCell.Text + "\" (entry)", Name = entryCell.Label ?? entryCell.Placeholder, Element = cell, Type = t => entryCell.Text = t });
                    return;
            }
            if (cell is ViewCell viewCell && viewCell.View != null && !viewCell.View.IsVisible)
                return;
            var inner = new List<Item>();
            var texts = CellTexts(cell, inner);
            var name = string.Join(" | ", texts);
            // Context actions are listed on the row itself here, where Android shows them only
            // after a long press.
            var actions = cell.ContextActions.Select(m => new Item { Line = "[" + m.Text + "]", Name = m.Text, Element = m, Tap = () => ((IMenuItemController)m).Activate() });
            var controls = inner.Concat(actions).ToList();
            items.Add(new Item
            {
                Line = "- " + name + string.Concat(controls.Select(c => "  " + c.Line)),
                Name = name.Length > 0 ? name : null,
                Element = cell,
                Tap = tap
            });
            foreach (var control in controls)
                items.Add(new Item { Line = null, Name = control.Name, Element = control.Element, Tap = control.Tap, Type = control.Type, Pick = control.Pick, Toggle = control.Toggle });
        }

        /// <summary>
        /// One view is kept for each item and given back while it is still bound to that item, so a
        /// template is built once per item; Android's RecyclerView instead reuses one view for
        /// different items.
        /// </summary>
        View ItemView(ItemsView owner, DataTemplate template, object item)
        {
            var views = itemViews.GetOrCreateValue(owner);
            if (item != null && views.TryGetValue(item, out var cached) && cached.BindingContext == item)
                return cached;
            if (template is DataTemplateSelector selector)
                template = selector.SelectTemplate(item, owner);
            View view;
            try
            {
                view = template?.CreateContent() as View ?? new Label { Text = item?.ToString() };
            }
            catch (Exception e)
            {
                view = new Label { Text = "(this item cannot be drawn: " + e.GetBaseException().Message + ")" };
            }
            view.BindingContext = item;
            view.Parent = owner;
            if (item != null)
                views[item] = view;
            return view;
        }

        void WalkItems(ItemsView itemsView, List<Item> items)
        {
            var source = (itemsView.ItemsSource as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();
            if (source.Count == 0)
            {
                if (itemsView.EmptyView is string empty)
                    items.Add(new Item { Line = empty, Name = empty, Element = itemsView });
                else if (itemsView.EmptyView is View emptyView)
                    Walk(emptyView, items, null);
                return;
            }
            // Every item in the source gets a view here, where Android's RecyclerView creates
            // views only for the items on screen, so templates also run for items that would be
            // out of sight.
            foreach (var item in source)
            {
                var view = ItemView(itemsView, itemsView.ItemTemplate, item);
                var walked = new List<Item>();
                Walk(view, walked, null);
                var texts = walked.Where(i => i.Tap == null && i.Type == null && i.Pick == null && i.Toggle == null && i.Name != null).Select(i => i.Name);
                var controls = walked.Where(i => i.Tap != null || i.Type != null || i.Pick != null || i.Toggle != null).ToList();
                var name = string.Join(" | ", texts);
                Action tap = null;
                // In Multiple mode too, a tap here sets SelectedItem alone; Android's renderer
                // adds the item to SelectedItems in that mode.
                if (itemsView is SelectableItemsView selectable && selectable.SelectionMode != SelectionMode.None)
                    tap = () => selectable.SelectedItem = item;
                items.Add(new Item { Line = "- " + name + string.Concat(controls.Select(c => "  " + c.Line)), Name = name.Length > 0 ? name : null, Element = view, Tap = tap });
                foreach (var control in controls)
                    items.Add(new Item { Line = null, Name = control.Name, Element = control.Element, Tap = control.Tap, Type = control.Type, Pick = control.Pick, Toggle = control.Toggle });
            }
        }

        /// <summary>
        /// The text screen: prints the screen whenever the app has settled after something happened, reads one command a line
        /// from input (a line waits until the app has settled), and ends at quit or at the end of the input.
        /// </summary>
        public void RunConsole(TextReader input, TextWriter output, bool echo)
        {
            var lines = new System.Collections.Concurrent.BlockingCollection<MainLoop.Work>();
            var ended = false;
            var forced = true;
            var reader = new System.Threading.Thread(() =>
            {
                string line;
                while ((line = input.ReadLine()) != null)
                {
                    var command = line;
                    lines.Add(new MainLoop.Work { Action = () =>
                    {
                        if (echo)
                            output.WriteLine("> " + command);
                        forced = true;
                        try
                        {
                            var message = Execute(command);
                            if (message != null)
                                output.WriteLine(message);
                        }
                        catch (Exception e)
                        {
                            output.WriteLine("(the app failed: " + e + ")");
                        }
                    } });
                }
                lines.Add(new MainLoop.Work { Action = () => ended = true });
            }) { IsBackground = true };
            reader.Start();

            string printed = null;
            var changed = true;
            var queues = new[] { phone.Loop.Queue, lines };
            while (!phone.Quitting && !ended)
            {
                if (phone.Loop.RunOne(phone.Settle))
                {
                    changed = true;
                    continue;
                }
                if (phone.Network.Busy)
                    continue;
                if (changed)
                {
                    Print(output, ref printed, forced);
                    forced = false;
                    changed = false;
                }
                var index = System.Collections.Concurrent.BlockingCollection<MainLoop.Work>.TakeFromAny(queues, out var work);
                if (index == 0)
                {
                    phone.Loop.Execute(work);
                    changed = !work.Quiet;
                }
                else
                {
                    work.Action();
                    phone.Sync();
                    changed = !ended;
                }
            }
            if (phone.Quitting)
                return;
            while (phone.Loop.RunOne(phone.Settle) || phone.Network.Busy)
                changed = true;
            if (changed)
                Print(output, ref printed, false);
        }

        /// <summary>Prints what happened and the page, when anything is new (or always, after a command).</summary>
        void Print(TextWriter output, ref string printed, bool always)
        {
            var events = TakeEvents();
            var page = RenderPage();
            if (always || events.Length > 0 || page != printed)
                output.Write(events + page + Environment.NewLine);
            printed = page;
            output.Flush();
        }
    }
}
