/*
 * One walkthrough page: an image, a title, a description, and whether the language choice shows.
 */
namespace Velteno.Models
{
    public class WalkthroughModel
    {
        public string Image { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public bool IsLanguageVisible { get; set; }
    }
}
