/*
 * Pairs a display title with a phone number string; the constructor can set both.
 */
namespace Velteno.Models
{
	public class PhoneNumberModel
	{
		public string Title { get; set; }
		public string Number { get; set; }

		public PhoneNumberModel()
		{
		}

		public PhoneNumberModel(string title, string number)
		{
			Title = title;
			Number = number;
		}
	}
}
