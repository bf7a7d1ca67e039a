using System.Windows.Input;
using Xamarin.Forms;

namespace Velteno.UI
{
    //created to set common values of Actionbar as it is called with multiple Viewmodels
    public interface IActionBarViewModel
    {
        
        /// <summary>
        /// Every view model that hosts the action bar implements the same setters, so one bar
        /// layout can bind to any of them.
        /// </summary>
        bool ShowLeftView { get; set; }
        ImageSource LeftViewImage { get; set; }
        bool ShowHomeImage { get; set; }
        bool ShowRightImage { get; set; }
        ImageSource RightImageSource { get; set; }
        ImageSource BackgroundImageSource { get; set; }
        /// <summary>
        /// The commands bound to the left and right buttons. They can be swapped per screen without
        /// changing the bar.
        /// </summary>
        ICommand LeftMenuItemCommand { get; set; }
        ICommand RightMenuItemCommand { get; set; }

    }
}
