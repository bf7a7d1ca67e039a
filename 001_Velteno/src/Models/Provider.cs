/*
 * Holds an icon name and a title; the constructor sets only the icon.
 */
namespace Velteno.Models
{
	public class Provider
	{
		public string Icon { get; set; }
		public string Title { get; set; }

		public Provider(string icon)
		{
			Icon = icon;
		}
	}
}
