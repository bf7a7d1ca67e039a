/*
 * Defines a list cell that loads its XAML layout in the constructor and adds a one-way bindable
 * ParentContext property.
 */
using Xamarin.Forms;
using Velteno.Utils;

namespace Velteno.UI
{
    public partial class MyProviderCell : ViewCell
    {
        /// <summary>
        /// Defaults to null, and each change calls OnParentContextPropertyChanged.
        /// </summary>
        public static readonly BindableProperty ParentContextProperty =
            BindableProperty.Create(nameof(ParentContext), typeof(object), typeof(MyProviderCell), null, BindingMode.OneWay, null, OnParentContextPropertyChanged, null, null, null);

		public MyProviderCell()
        {
            InitializeComponent();
        }
		public object ParentContext
        {
            get => GetValue(ParentContextProperty);
            set => SetValue(ParentContextProperty, value);
        }
		
		static void OnParentContextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // The test compares object references, and null values skip the write-back.
            if (newValue != oldValue && newValue != null)
            {
                ((MyProviderCell)bindable).ParentContext = newValue;
            }
        }

    }
}
