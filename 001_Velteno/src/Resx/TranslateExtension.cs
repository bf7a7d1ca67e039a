using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.Resx
{
    /// <summary>
    /// {resource:Translate Key}: binds to the AppResources text of the key, so it changes with
    /// the culture. Needs no service provider.
    /// </summary>
    [ContentProperty(nameof(Text))]
    public class TranslateExtension : IMarkupExtension<BindingBase>
    {
        public string Text { get; set; }

        public BindingBase ProvideValue(IServiceProvider serviceProvider)
        {
            return new Binding
            {
                Mode = BindingMode.OneWay,
                Path = $"[{Text}]",
                Source = LocalizationResourceManager.Instance,
            };
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return ProvideValue(serviceProvider);
        }
    }
}
