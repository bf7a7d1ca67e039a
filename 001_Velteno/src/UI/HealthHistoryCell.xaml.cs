/*
 * A list cell that loads its compiled XAML layout in the constructor and exposes ParentContext, a
 * bindable property letting a binding give the cell an object beyond its own item.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HealthHistoryCell : ViewCell
    {
        public HealthHistoryCell()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A binding that sets no mode is TwoWay here, so cell-side changes to ParentContext also
        /// flow back to its source.
        /// </summary>
        public static readonly BindableProperty ParentContextProperty =
           BindableProperty.Create(
               propertyName: "ParentContext",
               returnType: typeof(object),
               declaringType: typeof(HealthHistoryCell),
               defaultValue: null,
               defaultBindingMode: BindingMode.TwoWay,
               propertyChanged: OnParentContextPropertyChanged);

        public object ParentContext
        {
            get { return (object)GetValue(ParentContextProperty); }
            set { SetValue(ParentContextProperty, value); }
        }

        static void OnParentContextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue != oldValue)
            {
                // Null is skipped; a non-null new value is written back through the setter.
                if (newValue != null)
                {
                    (bindable as HealthHistoryCell).ParentContext = newValue;
                }

            }
        }
    }
}
