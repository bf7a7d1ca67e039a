using Xamarin.Forms;

namespace Velteno.UI
{
	/// <summary>
	/// Renders a native video view presenting remote end's video stream in a 1:1 video call 
	/// </summary>
	public class AmazeRemoteVideoView : View
	{
		/// <summary>
		/// The bindable view name that holds name of view to which remote video would be attached
		/// </summary>
		public static readonly BindableProperty ViewNameProperty =
			BindableProperty.Create(nameof(ViewName), typeof(string), typeof(AmazeRemoteVideoView), "", BindingMode.TwoWay, (bindable, value) => true);

		/// <summary>
		/// name of the view which acts as remote video view
		/// </summary>
		public string ViewName
		{
			// Reads an empty string until set; two-way binding pushes changes made here back to
			// the bound source.
			get { return (string)GetValue(ViewNameProperty); }
			set { SetValue(ViewNameProperty, value); }
		}
	}
}
