/*
 * Code-behind for a Xamarin.Forms list cell whose views are defined in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessageCell : ViewCell
    {
        public MessageCell()
        {
            // Builds the XAML-declared views, so named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
