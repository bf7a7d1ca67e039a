/*
 * A Xamarin.Forms list cell built from its XAML that exposes one bindable object, ParentContext,
 * separate from its BindingContext.
 */
using Xamarin.Forms;

namespace Velteno.UI
{
	public partial class PermissionCell : ViewCell
	{
		public PermissionCell ()
		{
			// Builds the cell's XAML-defined content, so it must run before that content is used.
			InitializeComponent ();
		}

		public object ParentContext
		{
			get => GetValue ( ParentContextProperty );
			set => SetValue ( ParentContextProperty, value );
		}

		static void OnParentContextPropertyChanged ( BindableObject bindable, object oldValue, object newValue)
		{
			// A new non-null value is assigned back through the property setter; a null value
			// leaves it as is.
			if ( newValue != oldValue && newValue != null )
				( bindable as PermissionCell ).ParentContext = newValue;
		}

		/// <summary>
		/// Binds one-way by default and starts as null.
		/// </summary>
		public static readonly BindableProperty ParentContextProperty = BindableProperty.Create (nameof (ParentContext), typeof (object), typeof (PermissionCell), default(object), BindingMode.OneWay, propertyChanged: OnParentContextPropertyChanged);
	}
}
