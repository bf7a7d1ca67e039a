/*
 * Chooses UnreadTemplate or ReadTemplate for each MessageModel row from its isRead flag.
 */
using Xamarin.Forms;
using Velteno.Models;

namespace Velteno.UI.DataTemplateSelectors
{
    public class MessageDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate UnreadTemplate { get; set; }

        public DataTemplate ReadTemplate { get; set; }


        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            bool read = false;

            // A null item throws NullReferenceException, and a non-MessageModel item throws
            // InvalidCastException.
            if (((MessageModel)item).isRead)
            {
                read = true;
            }

            if (!read)
            {
                return this.UnreadTemplate;
            }
            else
            {
                return this.ReadTemplate;
            }
        }
    }
}
