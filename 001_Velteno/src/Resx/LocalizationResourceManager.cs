using System.ComponentModel;
using System.Globalization;

namespace Velteno.Resx
{
    /// <summary>
    /// Looks up AppResources texts by key; bindings to its indexer follow a culture change.
    /// </summary>
    public class LocalizationResourceManager : INotifyPropertyChanged
    {
        public static LocalizationResourceManager Instance { get; } = new LocalizationResourceManager();

        public event PropertyChangedEventHandler PropertyChanged;

        private LocalizationResourceManager()
        {
        }

        public string this[string text] => AppResources.ResourceManager.GetString(text, AppResources.Culture);

        /// <summary>
        /// Switches the culture AppResources reads and tells every binding to the indexer to read
        /// again.
        /// </summary>
        public void SetCulture(CultureInfo language)
        {
            AppResources.Culture = language;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null));
        }
    }
}
