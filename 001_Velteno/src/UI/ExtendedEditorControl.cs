/*
 * An Editor whose IsExpandable flag switches the base AutoSize between following text changes and
 * disabled.
 */
using Xamarin.Forms;

namespace Velteno.UI
{
    /// <summary>
    /// An Editor that grows with its text while IsExpandable is set.
    /// </summary>
    public class ExtendedEditorControl : Editor
    {
        /// <summary>
        /// The callback runs only on a change, so while IsExpandable keeps its default false,
        /// AutoSize stays at Editor's own default; setting it back to false disables growth.
        /// </summary>
        public static readonly BindableProperty IsExpandableProperty =
            BindableProperty.Create(nameof(IsExpandable), typeof(bool), typeof(ExtendedEditorControl), false,
                propertyChanged: (bindable, oldValue, newValue) =>
                    ((Editor)bindable).AutoSize = (bool)newValue ? EditorAutoSizeOption.TextChanges : EditorAutoSizeOption.Disabled);

        public bool IsExpandable
        {
            get => (bool)GetValue(IsExpandableProperty);
            set => SetValue(IsExpandableProperty, value);
        }
    }
}
