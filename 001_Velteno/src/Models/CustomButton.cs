/*
 * Stores a user-defined link with its title, address, login name, password and notes.
 */
namespace Velteno.Models
{
    public class CustomButton
    {
        public CustomButton()
        {
        }
        /// <summary>
        /// Sets only the link fields; the three nullable ids stay null until assigned.
        /// </summary>
        public CustomButton(string _linkTitle, string _link, string _linkUsername, string _linkPassword, string _notes)
        {
            linkTitle = _linkTitle;
            link = _link;
            linkUsername = _linkUsername;
            linkPassword = _linkPassword;
            notes = _notes;
        }
        /// <summary>
        /// Nullable, so an entry can exist without an id.
        /// </summary>
        public int? id { get; set; }
        public int? userProfileId { get; set; }
        public string linkTitle { get; set; }
        public string link { get; set; }
        public string linkUsername { get; set; }
        public string linkPassword { get; set; }
        public string notes { get; set; }
        public int? subscriptionTypeId { get; set; }
    }
}
