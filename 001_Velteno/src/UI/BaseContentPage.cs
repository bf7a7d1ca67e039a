using Xamarin.Forms;

namespace Velteno.UI
{
    // inherits ContentPage but adds some features
    public class BaseContentPage : ContentPage
    {
        public BaseContentPage()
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
    }
}
