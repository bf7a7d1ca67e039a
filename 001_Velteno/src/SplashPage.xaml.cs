/*
 * Splash screen: it fetches its view model from the default SimpleIoc container, binds to it, and
 * on each appearance logs the visit and starts the model's progress.
 */
using GalaSoft.MvvmLight.Ioc;
using Velteno.ViewModels;
using Xamarin.Forms.Xaml;
using Velteno.Utils;

namespace Velteno
{
    public partial class SplashPage
    {
        SplashViewModel _model;

        public SplashPage()
        {
            InitializeComponent();
            _model = SimpleIoc.Default.GetInstance<SplashViewModel>();
            BindingContext = _model;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.Splash);
            // This runs on every appearance, not once in the constructor, so it is called again if
            // the page reappears.
            _model.StartProgress();
        }
    }
}
