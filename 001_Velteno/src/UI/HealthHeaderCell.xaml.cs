/*
 * Code-behind for a ViewCell whose layout comes from its paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.UI
{
    public partial class HealthHeaderCell : ViewCell
    {
        public HealthHeaderCell()
        {
            // Builds the XAML-declared views; named elements are null until this runs.
            InitializeComponent();           
        }
    }
}
