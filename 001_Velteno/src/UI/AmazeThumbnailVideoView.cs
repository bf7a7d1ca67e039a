using Xamarin.Forms;

namespace Velteno.UI
{
	/// <summary>
	/// Placeholder for the local preview video in a call; it carries only the name of the view to
	/// attach to.
	/// </summary>
	public class AmazeThumbnailVideoView : View
	{
		/// <summary>
		/// The bindable view name that holds name of view to which thumbnail video preview should be attached
		/// </summary>
		public static readonly BindableProperty ViewNameProperty =
			BindableProperty.Create(nameof(ViewName), typeof(string), typeof(AmazeThumbnailVideoView), "", BindingMode.TwoWay, (bindable, value) => true);

		/// <summary>
		/// name of the view of which this <see cref="AmazeThumbnailVideoView"/> acts as its preview in a video call
		/// </summary>
		public string ViewName
		{
			// Reads an empty string, not null, until a name is set.
			get { return (string)GetValue(ViewNameProperty); }
			set { SetValue(ViewNameProperty, value); }
		}
	}
}
