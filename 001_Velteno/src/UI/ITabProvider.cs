namespace Velteno.UI
{
    /// <summary>
    /// This is used so we can create base tab menu items that share some common properties but allow for additional fields needed by specific implementations
    /// </summary>
    public interface ITabProvider
    {
        /// <summary>
        /// The image is held as a string path or name rather than an ImageSource, so
        /// implementations can share this field.
        /// </summary>
        string ImageSource { get; set; }
    }
}
