/*
 * Bindable row model for a settings list. It holds a title, a status text and a granted flag, the
 * last two announced on change, plus an optional device permission type. Rows built without a
 * permission keep the Unknown type, which makes IsPermission false.
 */
using Velteno.Resx;
using Plugin.Permissions.Abstractions;
using System.ComponentModel;

namespace Velteno.Models
{
	public class SettingsCellModel : INotifyPropertyChanged
	{
		public string Title { get; set; }
        public Plugin.Permissions.Abstractions.Permission PermissionType { get; set; }
        /// <summary>
        /// Rows start with the localized Off text until a status is given.
        /// </summary>
        private string _status { get; set; } = AppResources.Off;
        public string Status
        {
            get {
                return _status;
            }
            set
            {
                _status = value;
                OnPropertyChanged("Status");
            }
        }

        /// <summary>
        /// True when a permission type other than Unknown is set.
        /// </summary>
        public bool IsPermission
        {
            get {
                return (PermissionType != Plugin.Permissions.Abstractions.Permission.Unknown);
            }
        }
        public bool IsPermissionInvert
        {
            get {
                return !IsPermission;
            }
        }

        private bool _isGranted { get; set; }

        public bool IsGranted
        {
            get
            {
                return this._isGranted;
            }
            set
            {
                _isGranted = value;
                OnPropertyChanged("IsGranted");
            }
        }

        public SettingsCellModel()
		{
		}

		public SettingsCellModel(string title, string status, Plugin.Permissions.Abstractions.Permission permission = Plugin.Permissions.Abstractions.Permission.Unknown)
		{
			Title = title;
			Status = status;
            PermissionType = permission;
		}

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged == null)
                return;

            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns the row to its unset state: the background location row points the user to the
        /// settings screen, every other row reads Off, and the granted flag is cleared.
        /// </summary>
        public void ResetModel()
        {
            Status = Title == AppResources.LOCATION_BACKGROUND ? AppResources.GoToSettings : AppResources.Off;
            IsGranted = false;
        }
    }
}
