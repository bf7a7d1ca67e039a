// Stands in for XfxEntry and XfxComboBox of the Xfx.Controls package: an entry with a floating hint, and an entry that suggests items from a list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Xfx
{
    public class XfxEntry : Entry
    {
        public static readonly BindableProperty ActivePlaceholderColorProperty =
            BindableProperty.Create(nameof(ActivePlaceholderColor), typeof(Color), typeof(XfxEntry), Color.Accent);

        public static readonly BindableProperty FloatingHintEnabledProperty =
            BindableProperty.Create(nameof(FloatingHintEnabled), typeof(bool), typeof(XfxEntry), true);

        public Color ActivePlaceholderColor
        {
            get => (Color)GetValue(ActivePlaceholderColorProperty);
            set => SetValue(ActivePlaceholderColorProperty, value);
        }

        public bool FloatingHintEnabled
        {
            get => (bool)GetValue(FloatingHintEnabledProperty);
            set => SetValue(FloatingHintEnabledProperty, value);
        }
    }

    /// <summary>
    /// The items that SortingAlgorithm keeps for the typed text are the suggestions; choosing one sets SelectedItem and the text,
    /// and the list closes until the text is changed.
    /// </summary>
    public class XfxComboBox : XfxEntry
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(XfxComboBox));

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(XfxComboBox), null, BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((XfxComboBox)bindable).Text = newValue?.ToString());

        public static readonly BindableProperty SortingAlgorithmProperty =
            BindableProperty.Create(nameof(SortingAlgorithm), typeof(Func<string, ICollection<string>, ICollection<string>>), typeof(XfxComboBox),
                (Func<string, ICollection<string>, ICollection<string>>)((text, values) => values.Where(x => x.StartsWith(text ?? "", StringComparison.CurrentCultureIgnoreCase)).ToList()));

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public Func<string, ICollection<string>, ICollection<string>> SortingAlgorithm
        {
            get => (Func<string, ICollection<string>, ICollection<string>>)GetValue(SortingAlgorithmProperty);
            set => SetValue(SortingAlgorithmProperty, value);
        }

        public ICollection<string> Suggestions =>
            string.IsNullOrEmpty(Text) || ItemsSource == null || Text == SelectedItem?.ToString()
                ? new List<string>()
                : SortingAlgorithm(Text, ItemsSource.Cast<object>().Select(x => x.ToString()).ToList());
    }
}
