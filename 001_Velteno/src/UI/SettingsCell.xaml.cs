using Velteno.Models;
using Velteno.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsCell : ViewCell
    {
        /// <summary>
        /// The page's view model, so the row's controls can reach its commands while the row's
        /// own labels bind against its item.
        /// </summary>
        public static readonly BindableProperty ParentContextProperty =
          BindableProperty.Create(nameof(ParentContext), typeof(object), typeof(SettingsCell), propertyChanged: OnParentContextPropertyChanged);

        public SettingsCell()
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
                (bindable as SettingsCell).ParentContext = newValue;
            }
        }

        /// <summary>
        /// The switch is bound two-way to IsGranted, so the row already holds the new value;
        /// the view model decides whether it may stay.
        /// </summary>
        void OnToggled(object sender, ToggledEventArgs e)
        {
            if (ParentContext is SettingsViewModel model && BindingContext is SettingsCellModel item)
            {
                model.OnToggle(item);
            }
        }
    }
}
