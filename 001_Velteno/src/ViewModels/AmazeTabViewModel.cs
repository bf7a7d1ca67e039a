/*
 * Holds the state of one tab header and turns it into colors for binding. IsSelected and IsChild
 * are the inputs. Each setter re-announces the colors that depend on it, so views bound to
 * ViewTextColor and ViewBarColor refresh.
 */
using GalaSoft.MvvmLight;
using Velteno.Resx;
using Velteno.Utils;
using Xamarin.Forms;

namespace Velteno.ViewModels
{
    public class AmazeTabViewModel : ViewModelBase
    {
        bool _isSelected = false;
        /// <summary>
        /// Public field; assigning it directly raises no change notices, unlike going through
        /// IsChild.
        /// </summary>
        public bool _isChild = false;

        public bool IsSelected
        {
            set
            {
                _isSelected = value;
                RaisePropertyChanged(() => IsSelected);
                RaisePropertyChanged(() => ViewTextColor);
                RaisePropertyChanged(() => ViewBarColor);
            }

            get
            {
                return _isSelected;
            }
        }

        public bool IsChild
        {
            set
            {
                _isChild = value;
                RaisePropertyChanged(() => IsChild);
                // The bar color depends only on IsSelected, so only the text color is re-announced
                // here.
                RaisePropertyChanged(() => ViewTextColor);
            }

            get
            {
                return _isChild;
            }
        }

        /// <summary>
        /// Child tabs use red tones, DarkRed when selected and IndianRed otherwise. Other tabs are
        /// light blue when selected and black otherwise.
        /// </summary>
        public Color ViewTextColor
        {
            get
            {
                if (IsChild)
                {
                    if (IsSelected)
                    {
                        return Color.DarkRed;
                    }
                    else
                    {
                        return Color.IndianRed;
                    }
                }
                else if (IsSelected)
                {
                    return Colors.LightBlueColor;
                }

                return Color.Black;
            }
        }

        /// <summary>
        /// Light blue when selected, primary gray otherwise, whether or not the tab is a child.
        /// </summary>
        public Color ViewBarColor
        {
            get
            {
                if (IsSelected)
                {
                    return Colors.LightBlueColor;
                }
                else
                {
                    return Colors.PrimaryGrayColor;
                }
            }
        }

        public string Title
        {
            set
            {
                _title = value;
                RaisePropertyChanged(() => Title);
            }

            get
            {
                return _title;
            }
        }
        /// <summary>
        /// Starts as the Default resource text until a title is assigned.
        /// </summary>
        private string _title = AppResources.Default;
    }
}
