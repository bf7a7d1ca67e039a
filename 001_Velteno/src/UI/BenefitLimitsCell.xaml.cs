/*
 * A Xamarin.Forms list cell whose XAML layout is compiled at build time, carrying an extra
 * bindable ParentContext value of any type.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BenefitLimitsCell : ViewCell
    {
        /// <summary>
        /// Registered with no default value, so ParentContext starts as null, and each change runs
        /// OnParentContextPropertyChanged.
        /// </summary>
        public static readonly BindableProperty ParentContextProperty =
          BindableProperty.Create(nameof(ParentContext), typeof(object), typeof(BenefitLimitsCell), propertyChanged: OnParentContextPropertyChanged);

        public BenefitLimitsCell()
        {
            // Builds the child views declared in the cell's XAML.
            InitializeComponent();
        }

        public object ParentContext
        {
            get { return GetValue(ParentContextProperty); }
            set { SetValue(ParentContextProperty, value); }
        }

        static void OnParentContextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Clearing to null, or reassigning the same reference, skips the handler's body.
            if (newValue != oldValue && newValue != null)
            {
                (bindable as BenefitLimitsCell).ParentContext = newValue;
            }
        }
    }
}
