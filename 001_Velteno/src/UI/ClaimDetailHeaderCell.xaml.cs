/*
 * XAML-backed ViewCell whose constructor loads its layout from the markup.
 */
using Xamarin.Forms;

namespace Velteno.UI
{
    public partial class ClaimDetailHeaderCell : ViewCell
    {
        public ClaimDetailHeaderCell()
        {
            InitializeComponent();
        }
    }
}
