/*
 * Xamarin.Forms page that takes its view model from the SimpleIoc container, binds to it, logs a
 * screen visit each time it appears, and passes hardware back presses to the view model.
 */
using GalaSoft.MvvmLight.Ioc;
using Velteno.Utils;
using Velteno.ViewModels;
using Xamarin.Forms;

namespace Velteno.Views
{
    public partial class ResetPasswordPage : ContentPage
    {
        private readonly ResetPasswordViewModel _model = SimpleIoc.Default.GetInstance<ResetPasswordViewModel>();
        public ResetPasswordPage()
        {
            InitializeComponent();
            BindingContext = _model;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.ResetPassword);
        }

        protected override bool OnBackButtonPressed()
        {
            _model.OnBackPressed();
            // Returning true marks the press as handled, so Xamarin.Forms skips its default page
            // pop and the view model's OnBackPressed alone decides what happens.
            return true;
        }
    }
}
