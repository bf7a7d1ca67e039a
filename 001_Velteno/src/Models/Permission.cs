/*
 * Bindable three-way permission selector for one titled item, with the choices none, view and edit
 * at indexes 0, 1 and 2. Setting SelectedPermissionIndex recolors the matching entry of
 * BackgroundColors. It then announces the colors and the three image names, each of which switches
 * to its active image when its index is selected.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Velteno.Utils;

namespace Velteno.Models
{
	public class Permission : INotifyPropertyChanged
    {
        private int _selectedPermissionIndex;

        public string Title { get; set; }
        public int? ID { get; set; }

        /// <summary>
        /// One background per choice, indexed by the selected permission; only the selected entry
        /// is dark blue.
        /// </summary>
        private ObservableCollection<Color> _backgroundColors = new ObservableCollection<Color>
        {
            Color.Silver,
            Color.Silver,
            Color.Silver
        };

        public Permission(string title, int id, int permissionIndex)
        {
            Title = title;
            ID = id;
            // Goes through the setter so the initial choice is highlighted; the color list is
            // already filled by its initializer at this point.
            SelectedPermissionIndex = permissionIndex;
        }

        public int SelectedPermissionIndex
        {
            get
            {
                return _selectedPermissionIndex;
            }
            set
            {
                // Valid indexes are 0 to 2; any other value throws from the collection indexer.
                // For example, moving from 0 to 2 leaves the colors Silver, Silver, dark blue, and
                // makes EditImage return edit_active.png while the other two images show their
                // deactive files.
                BackgroundColors[_selectedPermissionIndex] = Color.Silver;
                _selectedPermissionIndex = value;
                BackgroundColors[_selectedPermissionIndex] = Colors.DarkBlueColor;

                OnPropertyChanged("BackgroundColors");
                OnPropertyChanged("NoneImage");
                OnPropertyChanged("ViewImage");
                OnPropertyChanged("EditImage");
            }
        }

        public int SelectedPermission
        {
            get
            {
                // A negative index reads as the none choice.
                if(SelectedPermissionIndex < 0)
                {
                    return 0;
                }

                return SelectedPermissionIndex;
            }
        }

        public string NoneImage
        {
            get
            {
                if (SelectedPermission == 0)
                {
                    return "none_active.png";
                }

                return "none_deactive.png";
            }
        }

        public string ViewImage
        {
            get
            {
                if (SelectedPermission == 1)
                {
                    return "view_active.png";
                }

                return "view_deactive.png";
            }
        }

        public string EditImage
        {
            get
            {
                if (SelectedPermission == 2)
                {
                    return "edit_active.png";
                }

                return "edit_deactive.png";
            }
        }

        public ObservableCollection<Color> BackgroundColors
        {
            get
            {
                return _backgroundColors;    
            }
            set
            {
                _backgroundColors = value;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged == null)
                return;

            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
