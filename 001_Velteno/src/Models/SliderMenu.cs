/*
 * Slide-out menu entry that is either a titled item or a separator line, depending on which
 * constructor builds it.
 */
namespace Velteno.Models
{
	public class SliderMenu
	{
		public string Title { get; set; }
        public bool ShowSeparator { get; set; }
        public SliderMenu(string Title){
            this.Title = Title;
        }

        public SliderMenu(bool ShowSeparator){
            this.ShowSeparator = ShowSeparator;
        }
	}
}
