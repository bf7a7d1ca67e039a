/*
 * Resolves a view model from the SimpleIoc container, binds the compiled XAML to it, logs a screen
 * visit on each appearance, and hands Android back presses to the view model.
 */
using GalaSoft.MvvmLight.Ioc;
using Velteno.ViewModels;
using Velteno.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PasswordPage : ContentPage
    {
        private readonly PasswordViewModel _model = SimpleIoc.Default.GetInstance<PasswordViewModel>();

        public PasswordPage()
        {
            InitializeComponent();
            BindingContext = _model;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.Password);
        }

        protected override bool OnBackButtonPressed()
        {
            _model.OnBackPressed();
            // Returning true marks the press as handled, so Xamarin.Forms does not pop the page
            // itself.
            return true;
        }
    }
}
