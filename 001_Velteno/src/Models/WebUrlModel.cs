/*
 * Holds a URL together with two element identifiers, one labelled for the user name and one for
 * the password.
 */
namespace Velteno.Models
{
    public class WebUrlModel
    {
        public string url { get; set; }
        public string userNameId { get; set; }
        public string passwordId { get; set; }

        /// <summary>
        /// The parameters come in the order user-name id, password id, url, not in the order the
        /// properties are declared.
        /// </summary>
        public WebUrlModel(string _userNameId, string _passwordId, string _url)
        {
            this.url = _url;
            this.userNameId = _userNameId;
            this.passwordId = _passwordId;
        }
    }
}
