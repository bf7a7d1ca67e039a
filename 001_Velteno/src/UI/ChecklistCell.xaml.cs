/*
 * A ViewCell compiled from XAML that adds a one-way bindable ParentContext property of any object
 * type, with a change callback for non-null values.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Velteno.Utils;

namespace Velteno.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChecklistCell : ViewCell
    {
        /// <summary>
        /// Defaults to null and binds one-way, so values flow only from the source into the cell.
        /// </summary>
        public static readonly BindableProperty ParentContextProperty = BindableProperty.Create("ParentContext", typeof(object), typeof(ChecklistCell), null, BindingMode.OneWay, null, new BindableProperty.BindingPropertyChangedDelegate(OnParentContextPropertyChanged), null, null, null);

        public ChecklistCell()
        {
            // Builds the XAML-declared views for this cell.
            InitializeComponent();
        }

        public object ParentContext
        {
            get { return GetValue(ParentContextProperty); }
            set { SetValue(ParentContextProperty, value); }
        }

        static void OnParentContextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Null and unchanged values are skipped; with object operands, != compares references.
            if (newValue != oldValue && newValue != null)
                ((ChecklistCell)bindable).ParentContext = newValue;
        }
    }
}
