/*
 * A Xamarin.Forms list cell that loads its XAML layout and carries one extra bindable value,
 * ParentContext, which bindings push into the cell.
 */
using Xamarin.Forms;

namespace Velteno.UI
{
	public partial class ContactCell : ViewCell
	{
		public ContactCell ()
		{
			InitializeComponent ();           
		}

        /// <summary>
        /// Defaults to null with OneWay binding, so source values flow into the cell but never
        /// back, and each change runs OnParentContextPropertyChanged.
        /// </summary>
        public static readonly BindableProperty ParentContextProperty =
             BindableProperty.Create(nameof(ParentContext), typeof(object), typeof(ContactCell),
              null, BindingMode.OneWay, propertyChanged: OnParentContextPropertyChanged);

        public object ParentContext
        {
            get => GetValue(ParentContextProperty);
            set
            {
                SetValue(ParentContextProperty, value);
            }
        }

        static void OnParentContextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Null and reference-equal values are skipped; otherwise the new value is written
            // again through the setter.
            if (newValue != oldValue && newValue != null)
            {
                if (bindable is ContactCell cell)
                {
                    cell.ParentContext = newValue;
                }
            }
        }
    }   
}
