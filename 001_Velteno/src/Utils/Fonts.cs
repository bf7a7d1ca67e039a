/*
 * Resolves the platform-specific font name for Roboto Black.
 */
using Xamarin.Forms;

namespace Velteno.Utils
{
    public class Fonts
    {
        #region FONT PATH

        static string FontPath = "Fonts/Roboto/";
        static string AndroidMerger = ".ttf#";

        
        #endregion

        #region Roboto BOLD

        static string _robotoBlack = "Roboto-Black";
        public static string RobotoBlack
        {
            get
            {
                // Android needs "Fonts/Roboto/Roboto-Black.ttf#Roboto-Black"; other platforms use
                // the bare name.
                return Device.RuntimePlatform == Device.Android ? FontPath + _robotoBlack + AndroidMerger + _robotoBlack : _robotoBlack;
            }
        }
        #endregion
    }
}
