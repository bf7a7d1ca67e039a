using Velteno.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.Views.Profiles
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class ProfilesPage : BaseContentMenuPage
  {
    /// <summary>
    /// InitializeComponent loads the compiled XAML layout; controls are null before it runs.
    /// </summary>
    public ProfilesPage()
    {
      InitializeComponent();
    }
  }
}
