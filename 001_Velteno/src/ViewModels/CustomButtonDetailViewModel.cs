/*
 * Backs the detail page of one custom link button: it shows the fields, masks or reveals the
 * password, opens the link in the in-app web page, and starts an edit or a delete. Assigning
 * customButton triggers a fetch of the decrypted copy, after which the page's bindings are
 * refreshed. Edit and delete require a permission flag, and they are shown only for a button with
 * a subscriptionTypeId and a positive userProfileId. Edit hands the button to the shared add view
 * model. Delete asks for confirmation, calls the API and removes the button from the shared list
 * view model.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Models;
using Velteno.Models.FamilyMembers;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Views.General;
using Velteno.Views.Resources;
using Xamarin.Forms;

namespace Velteno.ViewModels
{
    public class CustomButtonDetailViewModel : VeltenoViewModelBase
    {
        private readonly INavigationService _navigationService;
        private CustomButton _customButton;
        public ICommand LinkClickedCommand { get; set; }
        public ICommand EditClicked { get; set; }
        public ICommand DeleteClicked { get; set; }
        public ICommand RevealPasswordCommand { get; set; }
        private bool _isPassword = true;
        private bool _deleteButtonVisibility = true;
        private bool _editButtonVisibility = true;
        /// <summary>
        /// Mask shown in place of the password, with one '*' per character; a 7-character password
        /// shows as *******.
        /// </summary>
        private string LinkPasswordAsterick = "";
        /// <summary>
        /// Read from DataHolder once, when the view model is built. FirstName is derived only when
        /// User is assigned through its setter.
        /// </summary>
        private FamilyMemberResponse _user { get; set; } = DataHolder.Instance.User;
        public CustomButtonDetailViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;

            // The shared WebViewModel is given the URL before navigating, so the web page loads
            // the current button's link.
            LinkClickedCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.CustomButton, ScreenName.CustomButtonDetail);
                var viewmodel = SimpleIoc.Default.GetInstance<WebViewModel>();
                viewmodel.Url = customButton.link;
                _navigationService.GoTo(typeof(WebPage), false);
            });

            EditClicked = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Edit, ScreenName.CustomButtonDetail);
                // Edit and delete both check DataHolder.Instance.amazeActions.CustomButtons. When
                // it is false, an alert explains the missing permission and nothing else happens.
                if (!DataHolder.Instance.amazeActions.CustomButtons)
                {
                    Acr.UserDialogs.UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(MessageIds.m199, StringResources.GetActionMessage(AppResources.ManageCustomButtons)), AppResources.Amaze, AppResources.Okay);
                    return;
                }
                OnEditClicked();
            });

            DeleteClicked = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Delete, ScreenName.CustomButtonDetail);
                if (!DataHolder.Instance.amazeActions.CustomButtons)
                {
                    Acr.UserDialogs.UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(MessageIds.m199, StringResources.GetActionMessage(AppResources.ManageCustomButtons)), AppResources.Amaze, AppResources.Okay);
                    return;
                }
                OnDeleteClicked();
            });

            RevealPasswordCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Reveal, ScreenName.CustomButtonDetail);
                IsPassword = !IsPassword;
            });

            InitActionBar();
        }
        /// <summary>
        /// customButton must be set before the page appears, since it is read here. Edit shows only
        /// when the button has a subscriptionTypeId and a userProfileId above 0, and delete always
        /// mirrors edit.
        /// </summary>
        public void OnAppearing()
        {
            IsPassword = true;
            EditButtonVisibility = customButton.subscriptionTypeId != null && customButton.userProfileId > 0;
            DeleteButtonVisibility = EditButtonVisibility;
        }

        /// <summary>
        /// OldButton records which list entry is being edited. PopulateModel gets true because this
        /// object is already the decrypted copy, or the original if decryption failed, so the add
        /// view model sends no request of its own.
        /// </summary>
        public void OnEditClicked()
        {
            var viewModel = SimpleIoc.Default.GetInstance<CustomButtonViewModel>();
            viewModel.OldButton = customButton;

            var addPageVm = SimpleIoc.Default.GetInstance<CustomButtonAddViewModel>();
            addPageVm.PopulateModel(customButton, true);
            _navigationService.GoTo(typeof(CustomButtonAddPage));
        }

        public void OnDeleteClicked()
        {
            DeleteCustom();
        }

        /// <summary>
        /// Captures the button the request is for. If customButton is replaced while the request is
        /// in flight, the ReferenceEquals check discards the late result so it cannot overwrite the
        /// newer selection. On failure _customButton keeps the value given to the setter.
        /// </summary>
        private async Task GetDecryptedItem()
        {
            var requested = _customButton;
            var (data, success) = await ApiManager.InvokeCacheFirst($"{Constants.BASE_URL}/mazapi/v1/members/data/links/current/{customButton.id}/decrypt",
                ApiType.Get, typeof(CustomButton), null, true, false);

            if (success && ReferenceEquals(_customButton, requested))
            {
                _customButton = (CustomButton)data;
            }
        }

        /// <summary>
        /// Runs only after the user confirms. After a successful DELETE, the UI work moves to the
        /// main thread: an alert, removal from the shared list view model, re-masking, then back.
        /// </summary>
        private async Task DeleteCustom()
        {
            if (await Acr.UserDialogs.UserDialogs.Instance.ConfirmAsync(StringResources.GetFormattedMsg(MessageIds.m66, AppResources.CONFIRM_DELETION), AppResources.Amaze, AppResources.Yes, AppResources.Cancel))
            {
                var response = await ApiManager.Invoke($"{Constants.BASE_URL}/mazapi/v1/members/data/links/current/{customButton.id}", ApiType.Delete, typeof(string));
                if (response.Item2)
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Acr.UserDialogs.UserDialogs.Instance.AlertAsync(
                                StringResources.GetFormattedMsg(MessageIds.m61, AppResources.CUSTOM_BUTTON_DELETED_1),
                                AppResources.Amaze, AppResources.Okay);
                        SimpleIoc.Default.GetInstance<CustomButtonViewModel>().DeleteCustomButton(customButton);
                        IsPassword = true;
                        _navigationService.GoBack();
                    });
                }
            }
        }

        private void InitActionBar()
        {
            ShowRightImage = false;
            LeftViewImage = "ic_back.png";
            ShowLeftView = true;

            LeftMenuItemCommand = new RelayCommand(() =>
            {
                OnBackPressed();
            });
        }

        public void OnBackPressed()
        {
            AmazeLogger.LogClick(MemberActions.Back, ScreenName.CustomButtonDetail);
            IsPassword = true;
            _navigationService.GoBack();
        }

        /// <summary>
        /// Setting this starts PopulteCustomButtonAsync without waiting for it, so the page gets
        /// its notifications only after the decrypt call returns.
        /// </summary>
        public CustomButton customButton
        {
            get => _customButton;
            set
            {
                _customButton = value;
                PopulteCustomButtonAsync();
            }
        }

        /// <summary>
        /// Notifications for customButton and LinkPassword are raised after decryption, so the page
        /// shows the decrypted fields and a mask of matching length.
        /// </summary>
        private async Task PopulteCustomButtonAsync()
        {
            await GetDecryptedItem();
            if (!string.IsNullOrEmpty(_customButton.linkPassword))
            {
                LinkPasswordAsterick = new String('*', _customButton.linkPassword.Length);
            }
            RaisePropertyChanged(() => customButton);
            RaisePropertyChanged(() => LinkPassword);
        }

        /// <summary>
        /// LinkPassword is derived from IsPassword, so both notifications are raised.
        /// </summary>
        public bool IsPassword
        {
            get => _isPassword;
            set
            {
                _isPassword = value;
                RaisePropertyChanged(() => IsPassword);
                RaisePropertyChanged(() => LinkPassword);
            }
        }

        public bool DeleteButtonVisibility
        {
            get => _deleteButtonVisibility;
            set
            {
                _deleteButtonVisibility = value;
                RaisePropertyChanged(() => DeleteButtonVisibility);
            }
        }

        public bool EditButtonVisibility
        {
            get => _editButtonVisibility;
            set
            {
                _editButtonVisibility = value;
                RaisePropertyChanged(() => EditButtonVisibility);
            }
        }

        /// <summary>
        /// Gives the mask while IsPassword is true, and otherwise the stored password in clear.
        /// </summary>
        public string LinkPassword
        {
            get => IsPassword ? LinkPasswordAsterick : customButton.linkPassword;
        }


        public void OnItemSelected(DocumentLink item)
        {
            SimpleIoc.Default.GetInstance<WebViewModel>().Url = item.value;
            _navigationService.GoTo(typeof(WebPage), false);
        }

        public string FirstName { get; set; }

        /// <summary>
        /// Assigning a user derives FirstName as the possessive of the first name, so Sam becomes
        /// Sam's. FirstName has no notification of its own, so it is raised here.
        /// </summary>
        public FamilyMemberResponse User
        {
            get => _user;
            set
            {
                _user = value;
                FirstName = _user.firstName + "'s";
                RaisePropertyChanged(() => FirstName);
            }
        }
    }
}
