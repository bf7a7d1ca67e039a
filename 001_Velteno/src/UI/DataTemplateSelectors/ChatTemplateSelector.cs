/*
 * Chooses the chat list cell for each item: TwilioMessage items with IsSender set get the outgoing
 * cell, and all others get the incoming cell. Both templates are built once in the constructor and
 * reused for every item.
 */
using Xamarin.Forms;
using Velteno.Models;
using Velteno.UI.Cells;

namespace Velteno.UI.DataTemplateSelectors
{

    internal class ChatTemplateSelector : DataTemplateSelector
    {

        DataTemplate incomingDataTemplate;
        DataTemplate outgoingDataTemplate;

        public ChatTemplateSelector()
        {
            this.incomingDataTemplate = new DataTemplate(typeof(IncomingViewCell));
            this.outgoingDataTemplate = new DataTemplate(typeof(OutgoingViewCell));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var messageVm = item as TwilioMessage;
            if (messageVm == null)
            {
                // Items that are not TwilioMessage, null included, get no template.
                return null;
            }
            if (!messageVm.IsSender)
            {
                return this.incomingDataTemplate;
            }
            else
            {
                return this.outgoingDataTemplate;
            }
        }
    }

}
