/*
 * Tile models that pair a title and an icon with a background color, which stays Colors.BlueColor
 * unless a constructor supplies one. Resource uses a plain string title. FormattedResource takes a
 * FormattedString, so its title can mix text styles in spans.
 */
using Velteno.Utils;
using Xamarin.Forms;

namespace Velteno.Models
{
	public class Resource
	{
		public string Title { get; set; }
		public string Icon { get; set; }
        public Color BackgroundColor { get; set; } = Colors.BlueColor;

		public Resource()
		{
		}

		public Resource(string title, string icon)
		{
			Title = title;
			Icon = icon;
		}

		public Resource(string title, string icon, Color backgroundColor)
		{
			Title = title;
			Icon = icon;
			BackgroundColor = backgroundColor;
		}
	}

    public class FormattedResource
    {
        public FormattedString Title { get; set; }
        public string Icon { get; set; }
        public Color BackgroundColor { get; set; } = Colors.BlueColor;

        public FormattedResource()
        {
        }

        public FormattedResource(FormattedString title, string icon)
        {
            Title = title;
            Icon = icon;
        }

        public FormattedResource(FormattedString title, string icon, Color backgroundColor)
        {
            Title = title;
            Icon = icon;
            BackgroundColor = backgroundColor;
        }
    }
}
