/*
 * A list cell with a XAML layout that adds a bindable ParentContext, so a row can carry a context
 * besides its own item, and has edit and delete handlers for menu items.
 */
using System;
using Xamarin.Forms;
using Velteno.Utils;
namespace Velteno.UI
{
    public partial class CustomButtonCell : ViewCell
    {
        #region Parent Context
        /// <summary>
        /// Registered as one-way with a null default, so a binding can pass a context other than
        /// the row's own BindingContext.
        /// </summary>
        public static readonly BindableProperty ParentContextProperty =
        BindableProperty.Create("ParentContext", typeof(object), typeof(CustomButtonCell), null, BindingMode.OneWay, null,
        propertyChanged: OnParentContextPropertyChanged);

        public object ParentContext
        {
            get { return GetValue(ParentContextProperty); }
            set { SetValue(ParentContextProperty, value); }
        }

        static void OnParentContextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue != oldValue && newValue != null)
                (bindable as CustomButtonCell).ParentContext = newValue;
        }
        #endregion
        public CustomButtonCell()
        {
            // Loads the XAML layout, which must happen before any named element in it is used.
            InitializeComponent();
        }
        public void OnEdit(object sender, EventArgs e)
        {
            // The cast throws InvalidCastException if this handler is attached to anything other
            // than a MenuItem.
            var item = ((MenuItem)sender);
        }

        public void OnDelete(object sender, EventArgs e)
        {
            var item = ((MenuItem)sender);
        }
    }
}
