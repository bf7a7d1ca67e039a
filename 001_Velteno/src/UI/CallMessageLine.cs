using Xamarin.Forms;

namespace Velteno.UI
{
    /// <summary>
    /// One line of the in-call chat: a label showing Content.
    /// </summary>
    public class CallMessageLine : Label
    {
        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(string), typeof(CallMessageLine), null,
                propertyChanged: (bindable, oldValue, newValue) => ((Label)bindable).Text = (string)newValue);

        public string Content
        {
            get => (string)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }
    }
}
