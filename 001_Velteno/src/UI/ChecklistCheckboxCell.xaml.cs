/*
 * A list cell built from compiled XAML that carries one extra bindable value, ParentContext, with
 * two-way binding; its change callback writes each new non-null value back through the property
 * setter.
 */
using Velteno.Utils;
using Xamarin.Forms.Xaml;

namespace Velteno.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChecklistCheckboxCell : Xamarin.Forms.ViewCell
    {
        public ChecklistCheckboxCell()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Defaults to null and binds TwoWay, so a value set on the cell flows back to the bound
        /// source.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty ParentContextProperty =
             Xamarin.Forms.BindableProperty.Create(
             "ParentContext",
             typeof(object),
             typeof(ChecklistCheckboxCell),
             default(object),
             Xamarin.Forms.BindingMode.TwoWay,
              propertyChanged: OnParentContextPropertyChanged);

        public object ParentContext
        {
            get { return (object)GetValue(ParentContextProperty); }
            set { SetValue(ParentContextProperty, value); }
        }

        /// <summary>
        /// Both values are typed object, so the check compares references; null values and the same
        /// instance are skipped.
        /// </summary>
        private static void OnParentContextPropertyChanged(Xamarin.Forms.BindableObject bindable, object oldValue, object newValue)
        {
            //Save the value only the if there is an actual change
            if (newValue != oldValue && newValue != null)
            {
                (bindable as ChecklistCheckboxCell).ParentContext = newValue;
            }
        }
    }
}
