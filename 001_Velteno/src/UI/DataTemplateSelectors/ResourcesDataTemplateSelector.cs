/*
 * Gives the resource row whose title equals the localized MyCustomButtons string its own template,
 * and every other FormattedResource the standard one.
 */
using Xamarin.Forms;
using Velteno.Resx;
using Velteno.Models;

namespace Velteno.UI.DataTemplateSelectors
{
    public class ResourcesDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ResourceTemplate { get; set; }

        public DataTemplate ResourceCustomTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The == comparison is ordinal and case-sensitive against the current-culture resource
            // value.
            if (((FormattedResource)item).Title.ToString() == AppResources.MyCustomButtons)
            {
                return this.ResourceCustomTemplate;
            }

            return this.ResourceTemplate;
        }
    }

}
