/*
 * Base for conversation entries: holds the poster and destination identifiers and the message
 * text. It raises property change notifications so that bound views refresh when derived values
 * change.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;
using Velteno.Utils;
using Velteno.Resx;
using Xamarin.Forms;

namespace Velteno.Models
{
	public class BaseMessageConversationModel : INotifyPropertyChanged
    {
        public int userProfileId { get; set; }
        public int destinationId { get; set; }
        public int posterId { get; set; }
        public String posterType { get; set; }
        public string conversationText { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Subclasses call this after changing a backing field, once for each property whose value
        /// depends on that field.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged == null)
                return;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
