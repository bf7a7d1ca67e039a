/*
 * Code-behind for an AbsoluteLayout control that loads its build-time-compiled XAML and binds to
 * itself.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActionBar : AbsoluteLayout
    {
        public ActionBar()
        {
           InitializeComponent();
           // XAML bindings resolve against this control's own properties.
           BindingContext = this;
        }
    }
}
