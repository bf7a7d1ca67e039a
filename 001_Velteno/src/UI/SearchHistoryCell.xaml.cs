/*
 * A list cell whose layout comes wholly from compiled XAML; its constructor only loads that
 * markup.
 */
using System.CodeDom.Compiler;
using Velteno.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchHistoryCell : ViewCell
    {
        public SearchHistoryCell()
        {
            InitializeComponent();
        }
    }
}
