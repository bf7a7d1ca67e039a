using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Velteno.Services
{
    public interface INavigationService
    {
        //Function for navigating back in Navigation Page
        void GoBack(bool isModal = true);
        /// <summary>
        /// A call such as GoBack(2) binds to GoBack(int BackCount), not this overload. C# prefers
        /// the candidate that needs no default arguments, so isModal must be passed explicitly to
        /// reach this one.
        /// </summary>
        void GoBack(int count, bool isModal = true);

        //for returning back
        void GoBack(int BackCount);
        //Takes User back  to a particular Page if found (stack look up)
        void PopUntilDestination(Type DestinationPage);

        //Function for navigating to a page
        //the isModal boolean controls if the transition occures in modal or regular 
        //Navigation Push
        void GoTo(Type pageType, bool isModal = true);

        //Function for navigating to a page through page key
        void GoTo(string pageKey, Type pageType, object parameter, bool isModal = true);

        //Adds a page own a key as we had already built the pages before through 
        //xaml and we wanted to utilzie the xaml features  this is the way there is no 
        //route possible of  passing this so we do it like this
        void Configure(string pageKey, Type pageType);

        //In case we call pop to root we might not want to use the original navigation object passed
        //so you can call this to update the navigation object used in this service
        void Initialize(INavigation navigation);

        //Pops to root based on the original root page
        void PopToRoot();

        //Removes a page x cards back based on the minusIndex value sent
        void RemovePage(int minusIndex);

        /// <summary>
        /// Returns a Task, so callers must await it if later steps have to wait until the alert is
        /// dismissed.
        /// </summary>
        Task DisplayAlert(string title, string text);

        /// <summary>
        /// Used where code needs the page currently shown, for example to decide what to pop.
        /// </summary>
        Page GetCurrentPage(); 
    }
}
