/*
 * Builds a full-screen slide-over menu that rises from the bottom, sets its size and colors in
 * code, and binds it to the view model held by the shared SimpleIoc container.
 */
using SlideOverKit;
using Xamarin.Forms.Xaml;
using Velteno.ViewModels;
using GalaSoft.MvvmLight.Ioc;

namespace Velteno.Views.SlideMenu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SlideMenuPage : SlideMenuView
    {
        SliderMenuViewModel _model;

        public SlideMenuPage(MenuContainerPage page)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so these code settings override any the XAML sets
            // for the same properties.
            SetupSliderMenu();

            _model = SimpleIoc.Default.GetInstance<SliderMenuViewModel>();
            this.BindingContext = _model;
        }

        void SetupSliderMenu()
        {
            IsFullScreen = true;
            WidthRequest = 240;
            MenuOrientations = MenuOrientation.BottomToTop;
            BackgroundColor = Xamarin.Forms.Color.White;
            BackgroundViewColor = Xamarin.Forms.Color.FromHex("#55000000");
        }
    }
}
