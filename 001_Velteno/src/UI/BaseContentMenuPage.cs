using Velteno.Utils;
using SlideOverKit;
using Xamarin.Forms;

namespace Velteno.UI
{
    public class BaseContentMenuPage : MenuContainerPage
    {
        public BaseContentMenuPage()
        {
        }

        // fixs the problem that OnAppearing is not called on pushing new page
        public void SendAppearing()
        {
            // Calls the protected hook directly. Where the framework also raises appearing, the
            // logic runs twice.
            OnAppearing();
        }

        // fixs the problem that OnDisappearing is not called on pushing new page
        public void SendDisappearing()
        {
            OnDisappearing();
        }

        public void ShowSliderMenu()
        {
            // The visit is logged before the menu opens. Hiding the menu logs nothing.
            AmazeLogger.LogScreenVisit(ScreenName.SliderMenu);
            ShowMenu();
        }

        public void HideSliderMenu()
        {
            HideMenu();
        }
    }
}
