/*
 * Builds a contact row whose background color follows its title: each time Title is set, the color
 * is chosen by comparing the title with three resource strings.
 */
using Velteno.Resx;
using Xamarin.Forms;

namespace Velteno.Models
{
    public class ContactCellModel
    {
        private string _title = "";
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
                // Recomputes the color after storing the title. Because the constructor sets Title
                // first, a new instance also gets a matching color.
                setBackground(Title);
            }
        }
        public string Detail { get; set; }
        public string Icon { get; set; }
        public Color BackgroundColor { get; private set; } = Color.FromHex("#FF0000");
        public bool CheckOfficeTime { get; set; }
        public ContactCellModel()
        {
        }
        public ContactCellModel(string title, string detail, string icon, bool checkOfficeTime)
        {
            Title = title;
            Detail = detail;
            Icon = icon;
            CheckOfficeTime = checkOfficeTime;
        }

        /// <summary>
        /// A title matching none of the three leaves the color unchanged. That is red for a new
        /// instance, or the previous color after a reassignment. Example: setting Title to
        /// AppResources.ChatWithUs gives #073EB9.
        /// </summary>
        private void setBackground(string title)
        {
            if (title == AppResources.CallAmaze)
            {
                BackgroundColor = Color.FromHex("#042570");
            }
            if (title == AppResources.ChatWithUs)
            {
                BackgroundColor = Color.FromHex("#073EB9");
            }
            else if (title == AppResources.SendUsAMessage)
            {
                BackgroundColor = Color.FromHex("#0A4EE6");
            }
        }
    }
}
