/*
 * A cell built from compiled XAML that carries a bindable ParentContext object, letting a binding
 * pass the cell an object from outside its own item.
 */
using Velteno.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.UI {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class ProfileCell : ViewCell {
        /// <summary>
        /// One-way and null by default; each change runs OnParentContextPropertyChanged.
        /// </summary>
        public static readonly BindableProperty ParentContextProperty = BindableProperty.Create (nameof (ParentContext), typeof (object), typeof (ProfileCell), null, BindingMode.OneWay, null, OnParentContextPropertyChanged);


        public object ParentContext {
            get { return GetValue (ParentContextProperty); }
            set { SetValue (ParentContextProperty, value); }
        }

        /// <summary>
        /// Acts only on a non-null value that differs by reference from the old one.
        /// </summary>
        static void OnParentContextPropertyChanged (BindableObject bindable, object oldValue, object newValue) {
            if (newValue != oldValue && newValue != null)
                (bindable as ProfileCell).ParentContext = newValue;
        }

        public ProfileCell () {
            InitializeComponent ();
        }
    }
}
