/*
 * A ListView subclass that adds a bindable IsScrollingEnable boolean, which defaults to true. This
 * class stores the value but does not act on it itself.
 */
using Xamarin.Forms;

namespace Velteno.UI
{
    public class ScrollbarlessListView : ListView
    {
        public static readonly BindableProperty IsScrollingEnableProperty =
         BindableProperty.Create(propertyName: "IsScrollingEnable", typeof(bool), typeof(ScrollbarlessListView), true);

        public bool IsScrollingEnable
        {
            get => (bool)GetValue(IsScrollingEnableProperty);
            set => SetValue(IsScrollingEnableProperty, value);
        }

        public ScrollbarlessListView()
        {

        }

    }
}
