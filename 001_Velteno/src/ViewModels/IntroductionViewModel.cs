/*
 * Runs a five-slide introduction walkthrough whose texts come from localized resources.
 * PreviewPosition is the state it tracks: the skip command advances it, and its setter
 * re-announces the caption and picker visibility computed from it. Choosing a language saves and
 * applies the culture, then rebuilds the slides so their texts are read again. On the last slide
 * the skip command hands control to the login page.
 */
using System;
using System.Collections.Generic;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Views.Authentication;
using GalaSoft.MvvmLight;
using System.Globalization;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using MonkeyCache.FileStore;
using Plugin.LatestVersion;
using Xamarin.Forms;
using Xamarin.Essentials;
using Velteno.Models;

namespace Velteno.ViewModels
{
    public class IntroductionViewModel : VeltenoViewModelBase
    {
        public IntroductionPage introductionPage; 

        /// <summary>
        /// The slides are built before anything binds, so SkipTitle, which reads Screens.Count,
        /// always has a list to count.
        /// </summary>
        public IntroductionViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            RefreshScreens();

            SkipCommand = new RelayCommand(() => {

                // Positions 0 to 3 advance one slide. At position 4, the fifth and last slide, the
                // command logs Done and switches to the login page instead.
                if (PreviewPosition < 4)
                {
                    AmazeLogger.LogClick(MemberActions.Next, ScreenName.Introduction);
                    PreviewPosition += 1;

                }else
                {
                    AmazeLogger.LogClick(MemberActions.Done, ScreenName.Introduction);
                    (Application.Current as App).SwitchToLoginPage();
                }
                
            });

        }

        public ICommand SkipCommand
        {
            get;set;
        }

        public List<WalkthroughModel> Screens
        {
            get;
            private set;
        }

        private void RefreshScreens()
        {
            // A new list is built on each call, so Title and Description take whichever culture is
            // current. Only the first slide sets IsLanguageVisible.
            Screens = new List<WalkthroughModel>()
            {
                new WalkthroughModel()
                {
                    Image = "Intro1.jpg",
                    Title = AppResources.Amaze,
                    Description = AppResources.IntroOneMsg,
                    IsLanguageVisible = true
                },
                new WalkthroughModel()
                {
                    Image = "Intro2.jpg",
                    Title = AppResources.Amaze,
                    Description = AppResources.IntroTwoMsg,
                    IsLanguageVisible = false
                },
                new WalkthroughModel()
                {
                    Image = "Intro3.jpg",
                    Title = AppResources.Amaze,
                    Description = AppResources.IntroThreeMsg,
                    IsLanguageVisible = false
                },
                new WalkthroughModel()
                {
                    Image = "Intro4.jpg",
                    Title = AppResources.Amaze,
                    Description = AppResources.IntroFourMsg,
                    IsLanguageVisible = false
                }
                ,
                new WalkthroughModel()
                {
                    Image = "Intro5.jpg",
                    Title = AppResources.Amaze,
                    Description = AppResources.IntroFiveMsg,
                    IsLanguageVisible = false
                }
            };
            // A rebuild after a language change alters slide texts and the caption without moving
            // PreviewPosition, so both are raised here.
            RaisePropertyChanged(() => Screens);
            RaisePropertyChanged(() => SkipTitle);
        }

        public bool IsLanguagePickerVisible
        {
            get {
                if(PreviewPosition == 0)
                {
                    return true;
                }
                return false;
            }
        }

        public string SkipTitle
        {
            get{
                // With five slides, positions 0 to 3 give Next and position 4 gives Done.
                if(PreviewPosition < Screens.Count - 1)
                {
                    return AppResources.Next;
                }
                return AppResources.Done;
            }
        }

        int _previewPosition = 0;
        public int PreviewPosition
        {
            get{
                return _previewPosition;
            }
            set{
                // SkipTitle and IsLanguagePickerVisible are computed from this value and have no
                // setters, so they are raised here too.
                _previewPosition = value;
                RaisePropertyChanged(() => PreviewPosition);
                RaisePropertyChanged(() => SkipTitle);
                RaisePropertyChanged(() => IsLanguagePickerVisible);
            }
        }

        int _selectedLanguageIndex = 0;
        public int SelectedLanguageIndex
        {
            get{
                return _selectedLanguageIndex;
            }
            set{
                _selectedLanguageIndex = value;
                RaisePropertyChanged(() => SelectedLanguageIndex);
                // Index 0 is ignored and changes nothing.
                if(value == 0)
                {
                    return;
                }
                // IndexOf yields -1 for an unknown name, which fails this check. For a valid
                // index, the culture name at that index in AppLanguagesCI is saved and applied
                // only when it differs from the stored one, so a repeated choice causes no
                // rebuild.
                if(SelectedLanguageIndex > 0 && SelectedLanguageIndex < Constants.AppLanguages.Count)
                {
                    String oldLanguage = Constants.AppLanguagesCI[SelectedLanguageIndex];
                    if (oldLanguage != AmazeDefaults.GetString(Constants.KEY_AMAZE_LANGUAGE))
                    {
                        AmazeDefaults.Save(Constants.KEY_AMAZE_LANGUAGE, oldLanguage);
                        LocalizationResourceManager.Instance.SetCulture(CultureInfo.GetCultureInfo(oldLanguage));
                        RefreshScreens();
                    }
                }
            }
        }

        /// <summary>
        /// Maps the chosen display name to its index and leaves saving and the culture switch to
        /// the SelectedLanguageIndex setter.
        /// </summary>
        public void OnLanguageSelected(object sender, string e)
        {
            SelectedLanguageIndex = Constants.AppLanguages.IndexOf(e);
        }
    }
}
