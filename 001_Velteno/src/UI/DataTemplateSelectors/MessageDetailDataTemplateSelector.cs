/*
 * Picks a template for message detail rows. Unread messages get UnreadTemplate, and read ones get
 * ExpandTemplate when ExpandCell is set, otherwise ReadTemplate.
 */
using Xamarin.Forms;
using Velteno.Models;

namespace Velteno.UI.DataTemplateSelectors
{
    public class MessageDetailDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate UnreadTemplate { get; set; }

        public DataTemplate ReadTemplate { get; set; }

        public DataTemplate ExpandTemplate { get; set; }



        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            MessageModel t = ((MessageModel)item);
            bool read = false;

            if (t.isRead)
            {
                read = true;

            }

            // Unread is checked first, so an unread message is never shown expanded, whatever its
            // ExpandCell value.
            if (!read)
            {
                return this.UnreadTemplate;
            }

            if (t.ExpandCell)
            {
                {
                    return this.ExpandTemplate;
                }
            }
            return this.ReadTemplate;
        }
    }
}
