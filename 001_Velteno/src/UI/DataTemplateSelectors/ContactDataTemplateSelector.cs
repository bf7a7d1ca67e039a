/*
 * Picks the contact row template and switches to ContactOfficeTimeTemplate when a contact flagged
 * with CheckOfficeTime is currently unavailable. Availability depends on the row title matching a
 * localized resource string and on action flags held in the shared DataHolder instance.
 */
using Xamarin.Forms;
using Velteno.Models;
using Velteno.Resx;
using Velteno.Utils;

namespace Velteno.UI.DataTemplateSelectors
{
    public class ContactDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ContactOfficeTimeTemplate { get; set; }

        public DataTemplate ContactTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Direct cast, so an item of any other type throws InvalidCastException.
            ContactCellModel contact = (ContactCellModel)item;
            if (contact.CheckOfficeTime)
            {
                bool OfficeTime = false;
                string title = contact.Title;
                // A checked contact whose title matches neither string leaves OfficeTime false, so
                // it always gets the office-time template.
                if (title == AppResources.CallAmaze)
                {
                    OfficeTime = (DataHolder.Instance.amazeActions.CALL == true) && (DataHolder.Instance.amazeActions.AfterHoursSupport == true || Utility.isOfficeTime());
                }
                else if (title == AppResources.ChatWithUs)
                {
                    OfficeTime = Utility.isOfficeTime() && DataHolder.Instance.amazeActions.CHAT;
                }
                if (!OfficeTime)
                {
                    return ContactOfficeTimeTemplate;
                }
            }
            return ContactTemplate;
        }

    }
}
