/*
 * A Xamarin.Forms list cell whose content is defined in XAML.
 */
namespace Velteno.UI
{
    public partial class EditProfileCell : Xamarin.Forms.ViewCell
    {
        public EditProfileCell()
        {
            // Builds the cell's views from the paired XAML markup.
            InitializeComponent();
        }
    }
}
