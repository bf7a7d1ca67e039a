/*
 * Defines a list cell whose layout and bindings come from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Velteno.Utils;
using Xamarin.Forms.Internals;

namespace Velteno.UI
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NotesDetailCell : ViewCell
	{
		public NotesDetailCell()
		{
			// Builds the XAML-defined views; named elements exist only after this call.
			InitializeComponent();
		}
	}
}
