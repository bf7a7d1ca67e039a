using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PAMCell : ViewCell
    {
        /// <summary>
        /// The page's view model, so the row's controls can reach its commands while the row's
        /// own labels bind against its item.
        /// </summary>
        public static readonly BindableProperty ParentContextProperty =
          BindableProperty.Create(nameof(ParentContext), typeof(object), typeof(PAMCell), propertyChanged: OnParentContextPropertyChanged);

        public PAMCell()
        {
            InitializeComponent();
        }

        public object ParentContext
        {
            get { return GetValue(ParentContextProperty); }
            set { SetValue(ParentContextProperty, value); }
        }

        static void OnParentContextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue != oldValue && newValue != null)
            {
                (bindable as PAMCell).ParentContext = newValue;
            }
        }
    }
}
