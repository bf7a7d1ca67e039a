using System;
using System.Collections;
using Xamarin.Forms;

namespace Velteno.UI
{
    /// <summary>
    /// A Picker that reports the picked item's text through OnSelected. The look properties
    /// (arrow, border, cell height, selected text colour) are for the platform renderers.
    /// </summary>
    public class DropDownPicker : Picker
    {
        /// <summary>
        /// Raised with the selected item's text whenever the shown selection changes, by the user
        /// or through FireSelectedIndexChanged.
        /// </summary>
        public event EventHandler<string> OnSelected;

        private int _shownIndex = -1;

        public static readonly BindableProperty IsSourceBindedProperty =
            BindableProperty.Create(nameof(IsSourceBinded), typeof(bool), typeof(DropDownPicker), true);

        public static readonly BindableProperty IsShowingArrowProperty =
            BindableProperty.Create(nameof(IsShowingArrow), typeof(bool), typeof(DropDownPicker), true);

        public static readonly BindableProperty CellHeightProperty =
            BindableProperty.Create(nameof(CellHeight), typeof(float), typeof(DropDownPicker), 0f);

        public static new readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(float), typeof(DropDownPicker), 15f,
                propertyChanged: (bindable, oldValue, newValue) => ((Picker)bindable).FontSize = (float)newValue);

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(DropDownPicker), Color.Default);

        public static readonly BindableProperty ArrowColorProperty =
            BindableProperty.Create(nameof(ArrowColor), typeof(Color), typeof(DropDownPicker), Color.Default);

        public static readonly BindableProperty SelectedTextColorProperty =
            BindableProperty.Create(nameof(SelectedTextColor), typeof(Color), typeof(DropDownPicker), Color.Default);

        /// <summary>
        /// The items list when IsSourceBinded is set; it becomes the ItemsSource.
        /// </summary>
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(IList), typeof(DropDownPicker), null,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var picker = (DropDownPicker)bindable;
                    if (picker.IsSourceBinded)
                    {
                        picker.ItemsSource = (IList)newValue;
                    }
                });

        /// <summary>
        /// The selection's display name (a state's full name over its code); it does not move the selection.
        /// </summary>
        public static new readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(DropDownPicker), null);

        public DropDownPicker()
        {
            SelectedIndexChanged += (sender, e) => FireSelectedIndexChanged();
        }

        public bool IsSourceBinded
        {
            get => (bool)GetValue(IsSourceBindedProperty);
            set => SetValue(IsSourceBindedProperty, value);
        }

        public bool IsShowingArrow
        {
            get => (bool)GetValue(IsShowingArrowProperty);
            set => SetValue(IsShowingArrowProperty, value);
        }

        public float CellHeight
        {
            get => (float)GetValue(CellHeightProperty);
            set => SetValue(CellHeightProperty, value);
        }

        public new float FontSize
        {
            get => (float)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public Color ArrowColor
        {
            get => (Color)GetValue(ArrowColorProperty);
            set => SetValue(ArrowColorProperty, value);
        }

        public Color SelectedTextColor
        {
            get => (Color)GetValue(SelectedTextColorProperty);
            set => SetValue(SelectedTextColorProperty, value);
        }

        public new object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public IList Source
        {
            get => (IList)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        /// <summary>
        /// Shows the current SelectedIndex and raises OnSelected for it. Nothing is raised when
        /// that index is already shown, so a handler that sets the same index back ends there.
        /// </summary>
        public void FireSelectedIndexChanged()
        {
            if (SelectedIndex == _shownIndex)
            {
                return;
            }
            _shownIndex = SelectedIndex;
            if (SelectedIndex >= 0 && SelectedIndex < Items.Count)
            {
                OnSelected?.Invoke(this, Items[SelectedIndex]);
            }
        }
    }
}
