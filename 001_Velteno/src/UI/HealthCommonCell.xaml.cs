/*
 * Exposes a bindable ParentContext object on a list cell whose layout comes from its paired XAML;
 * the value defaults to null and flows one way from a binding source into the cell.
 */
using Xamarin.Forms;

namespace Velteno.UI
{
    public partial class HealthCommonCell : ViewCell
    {
        public HealthCommonCell()
        {
            // Builds the cell's view tree from the paired XAML markup, so it must run before any
            // named element of that markup is used.
            InitializeComponent();
        }

        /// <summary>
        /// OneWay means a binding copies source changes into the cell but never writes back;
        /// OnParentContextPropertyChanged runs after the value changes.
        /// </summary>
        public static readonly BindableProperty ParentContextProperty =
              BindableProperty.Create(nameof(ParentContext),
                                  typeof(object),
                                  typeof(HealthCommonCell),
                                      null, BindingMode.OneWay,
                                      null, OnParentContextPropertyChanged);

        public object ParentContext
        {
            get => GetValue(ParentContextProperty);
            set => SetValue(ParentContextProperty, value);
        }

        static void OnParentContextPropertyChanged(BindableObject bindable,
                                        object oldValue, object newValue)
        {
            if (newValue != oldValue)
            {
                if (newValue != null)
                {
                    ((HealthCommonCell)bindable).ParentContext = newValue;
                }
            }
        }
    }
}
