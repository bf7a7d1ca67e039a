/*
 * Names a profile choice by its title and flags whether it is the default, which is false unless
 * passed.
 */
using Xamarin.Forms;

namespace Velteno.Models
{
	public class Profile
	{
		public string Title { get; set;}
		public bool isDefault { get; set; }

		public Profile(string title, bool isDefault = false)
		{
			Title = title;
			this.isDefault = isDefault;
		}
	}
}
