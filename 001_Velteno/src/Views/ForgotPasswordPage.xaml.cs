/*
 * Shows the forgot-password screen bound to a view model resolved from the SimpleIoc default
 * container, logs a screen visit on each appearance, and passes the hardware back button to the
 * view model.
 */
using Xamarin.Forms;
using GalaSoft.MvvmLight.Ioc;
using Xamarin.Forms.Xaml;
using Velteno.ViewModels;
using Velteno.Utils;
using Velteno.Behaviours;
using Velteno.Resx;
using Velteno.UI;

namespace Velteno.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForgotPasswordPage : ContentPage
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the model exists when it becomes
        /// the binding context.
        /// </summary>
        private readonly ForgotPasswordViewModel _model = SimpleIoc.Default.GetInstance<ForgotPasswordViewModel>();

        public ForgotPasswordPage()
        {
            InitializeComponent();
            BindingContext = _model;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.ForgotPassword);
        }

        protected override bool OnBackButtonPressed()
        {
           _model.OnBackPressed();
            // Returning true marks the press as handled, so Xamarin.Forms does not pop the page
            // itself; leaving the page is up to OnBackPressed.
            return true;
        }
    }
}
