using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.UI
{
    public partial class NotesListCell : ViewCell
    {
        public NotesListCell()
        {
			// Builds the cell's views from the paired XAML markup before use.
			InitializeComponent();
        }
    }
}
