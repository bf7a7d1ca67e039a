/*
 * Compiled XAML cell that ChatTemplateSelector shows for messages whose IsSender is false.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.UI.Cells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IncomingViewCell : ViewCell
	{
		public IncomingViewCell()
		{
			this.InitializeComponent();
		}
	}
}
