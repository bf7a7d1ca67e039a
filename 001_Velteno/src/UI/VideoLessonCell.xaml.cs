/*
 * Code-behind for a list cell whose layout is defined entirely in XAML.
 */
using Velteno.Utils;
using Xamarin.Forms;

namespace Velteno.UI
{
    public partial class VideoLessonCell : ViewCell
    {
        public VideoLessonCell()
        {
            InitializeComponent();
        }
    }
}
