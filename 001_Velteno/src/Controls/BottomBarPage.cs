/*
 * Tabbed page that holds bottom-bar settings (a fixed-mode flag and a theme) and gives public
 * access to the base class's current-page-changed notification.
 */
using Xamarin.Forms;

namespace Velteno.Controls
{
    public class BottomBarPage : TabbedPage
    {
        #region Properties

        public bool FixedMode { get; set; } = false;
        public BarThemeTypes BarTheme { get; set; }


        #endregion

        #region "Methodss"

        /// <summary>
        /// Lets code outside a subclass trigger the protected OnCurrentPageChanged.
        /// </summary>
        public void RaiseCurrentPageChanged()
        {
            base.OnCurrentPageChanged();
        }

        #endregion

        #region "Enums"

        public enum BarThemeTypes
        {
            Light = 0,
            DarkWithAlpha = 1,
            DarkWithoutAlpha = 2,
        }

        #endregion
    }
}
