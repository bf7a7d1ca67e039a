/*
 * A list cell built from compiled XAML that adds ParentContext, a bindable property holding any
 * object, with a change callback that runs on each stored value.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResourceCustomCell : ViewCell
    {
        public ResourceCustomCell()
        {
            // Builds the cell's view from its XAML markup, so named elements declared there exist
            // only after this call.
            InitializeComponent();
        }

        public static readonly BindableProperty ParentContextProperty = BindableProperty.Create(nameof(ParentContext), 
            typeof(object), typeof(ResourceCustomCell), propertyChanged:OnParentContextPropertyChanged);            

        public object ParentContext
        {
            get => GetValue(ParentContextProperty);
            set => SetValue(ParentContextProperty, value);
        }

        static void OnParentContextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // The != compares object references, so an equal but distinct object still passes,
            // while null is skipped.
            if(newValue != oldValue && newValue != null)
            {                
                if(bindable is ResourceCustomCell cell)
                    cell.ParentContext = newValue;
            }
        }
    }
}
