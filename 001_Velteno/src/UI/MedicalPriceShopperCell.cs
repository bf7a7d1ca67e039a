/*
 * A list cell built from its compiled XAML that adds a bindable ParentContext property, so a row
 * can be bound to a context beyond its own BindingContext.
 */
using Xamarin.Forms;
using Xfx;
using Velteno.Models;
using GalaSoft.MvvmLight.Messaging;
using Xamarin.Forms.Xaml;
using Velteno.Utils;

namespace Velteno.UI
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MedicalPriceShopperCell : ViewCell
	{

		public MedicalPriceShopperCell()
		{
			InitializeComponent();

		}

		/// <summary>
		/// Starts as null, binds two-way unless a binding says otherwise, and runs
		/// OnParentContextPropertyChanged on each change.
		/// </summary>
		public static readonly BindableProperty ParentContextProperty =
			BindableProperty.Create(nameof(ParentContext), typeof(object), typeof(MedicalPriceShopperCell), null, BindingMode.TwoWay, propertyChanged: OnParentContextPropertyChanged);

		public object ParentContext
		{
			get { return GetValue(ParentContextProperty); }
			set { SetValue(ParentContextProperty, value); }
		}

		static void OnParentContextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			// Both values are typed object, so this compares references, and a null new value
			// skips the assignment.
			if (newValue != oldValue)
			{
				if (newValue != null)
				{
					var obj = bindable as MedicalPriceShopperCell;
					obj.ParentContext = newValue;
				}
			}
		}
	}
}
