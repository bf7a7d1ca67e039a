/*
 * A WebView subclass that adds no members, and whose constructor does nothing beyond the base.
 */
using Xamarin.Forms;

namespace Velteno.UI
{
    public class AmazeWebView : WebView
    {
        public AmazeWebView()
        {
        }
    }
}
