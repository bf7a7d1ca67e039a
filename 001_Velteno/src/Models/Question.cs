/*
 * Bindable survey question with five answer buttons that toggle like radio buttons.
 * SelectedBtnIndex holds -1 for no answer. Its setter keeps the parallel background and text color
 * lists in step, so at most the chosen button is highlighted.
 */
using Velteno.Utils;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Xamarin.Forms;

namespace Velteno.Models
{
    public class Question : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private int _selectedBtnIndex = -1;

        /// <summary>
        /// Five entries each, one per answer button, indexed by SelectedBtnIndex.
        /// </summary>
        private ObservableCollection<Color> _backgroundColors = new ObservableCollection<Color>
        {
            Color.Transparent,
            Color.Transparent,
            Color.Transparent,
            Color.Transparent,
            Color.Transparent
        };

        private ObservableCollection<Color> _textColors = new ObservableCollection<Color>
        {
            Colors.LightBlueColor,
            Colors.LightBlueColor,
            Colors.LightBlueColor,
            Colors.LightBlueColor,
            Colors.LightBlueColor
        };

        public string question { get; set; }
        public int index { get; set; }

        public int SelectedBtnIndex
        {
            get {
                return _selectedBtnIndex;
            }

            // Clears the highlight of the current answer first; picking the same button again
            // deselects it, and any other value moves the selection. For example, with button 2
            // selected, setting 2 gives -1 and all buttons plain, while setting 4 gives button 4 a
            // light blue background and white text. Values above 4 throw from the color list
            // indexer.
            set {
                if (_selectedBtnIndex >= 0)
                {
                    BackgroundColors[_selectedBtnIndex] = Color.Transparent;
                    TextColors[_selectedBtnIndex] = Colors.LightBlueColor;
                    if(_selectedBtnIndex == value)
                     {
                        _selectedBtnIndex = -1;
                    }
                    else
                    {
                        _selectedBtnIndex = value;
                    }
                }
                else
                {
                    _selectedBtnIndex = value;
                }

                if(_selectedBtnIndex >= 0){
                    BackgroundColors[_selectedBtnIndex] = Colors.LightBlueColor;
                    TextColors[_selectedBtnIndex] = Color.White;
                }
                OnPropertyChanged("BackgroundColors");
                OnPropertyChanged("TextColors");
            }
        }

        public int SelectedAnswer
        {
            get
            {
                // No answer reports 0, the same value as the first button.
                if (SelectedBtnIndex < 0)
                {
                    return 0;
                }
                return SelectedBtnIndex;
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

        public ObservableCollection<Color> TextColors
        {
            get
            {
                return _textColors;
            }
            set
            {
                _textColors = value;
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged == null)
                return;

            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
