/*
 * Drives a screen that lists custom buttons. It loads them from the members links API, reading the
 * cache first, and lets the user add, edit or delete them through the shared
 * CustomButtonAddViewModel and CustomButtonAddPage; tapping a button opens its link in the web
 * page. Add, edit and delete first check the custom-button permission flag in DataHolder, and edit
 * and delete also refuse buttons tied to a subscription type. Every local change to CustomButtons
 * is serialized back into the API cache, so a later cache-first load returns the edited list
 * rather than stale data.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Acr.UserDialogs;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Models;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Views.Resources;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Velteno.Views.General;

namespace Velteno.ViewModels
{
    public class CustomButtonViewModel : VeltenoViewModelBase
    {
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Backing list for the screen: PopulateData replaces it through the CustomButtons setter,
        /// while add, update and delete change it in place.
        /// </summary>
        private ObservableCollection<CustomButton> _customButtons { get; set; } = new ObservableCollection<CustomButton>();
        private bool _isRefreshing;
        /// <summary>
        /// Row height used by ListHeight, giving 10 × 60 = 600.
        /// </summary>
        private static double ListRowHeight = 60;

        /// <summary>
        /// Holds the button being edited: OnEditClicked sets it to the tapped item, and
        /// UpdateCustomButton sets it again to the list entry with the same id before removing that
        /// entry.
        /// </summary>
        public CustomButton OldButton;

        public ICommand AddNewCommand { get; set; }
        public ICommand EditClicked { get; set; }
        public ICommand DeleteClicked { get; set; }
        public ICommand RefreshList { get; set; }

        public CustomButtonViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;

            AddNewCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Add, ScreenName.CustomButtons);
                // Without the custom-button permission, an alert is shown and the command returns
                // before navigating; edit and delete use the same gate.
                if (!DataHolder.Instance.amazeActions.CustomButtons)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.ManageCustomButtons)),
                                         AppResources.Amaze,
                                         AppResources.Okay);


                    return;
                }
                // The add view model is a shared container instance, so it is cleared before
                // navigating; otherwise the page would show values from the last edit.
                var customButtonAddViewModel = SimpleIoc.Default.GetInstance<CustomButtonAddViewModel>();
                customButtonAddViewModel.ResetModel();
                _navigationService.GoTo(typeof(CustomButtonAddPage));
            });

            RefreshList = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.Refresh, ScreenName.CustomButtons);
                // IsRefreshing stays true for the whole await, so RefreshText shows the loading
                // text until the fetch finishes.
                IsRefreshing = true;
                await PopulateData();
                IsRefreshing = false;
            });

            EditClicked = new RelayCommand<CustomButton>(OnEditClicked);

            DeleteClicked = new RelayCommand<CustomButton>(OnDeleteClicked);

            InitActionBar();
        }

        public string RefreshText
        {
            get
            {
                return IsRefreshing ? AppResources.Loading : AppResources.PullDownToRefresh;
            }
        }

        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set
            {
                _isRefreshing = value;

                // RefreshText is computed from IsRefreshing, so both notifications are raised to
                // keep the pull-to-refresh label in sync.
                RaisePropertyChanged(() => IsRefreshing);
                RaisePropertyChanged(() => RefreshText);

            }
        }

        private void InitActionBar()
        {
            ShowRightImage = false;
            ShowLeftView = true;
            LeftMenuItemCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Back, ScreenName.CustomButtons);
                _navigationService.GoBack(false);
            });
        }

        public void OnAppearing()
        {
            // The list loads only when it is empty, so coming back from the add page keeps locally
            // updated items; PopulateData is not awaited, so this returns before loading ends.
            if (CustomButtons.Count == 0)
            {
                PopulateData();
            }
        }

        public void OnEditClicked(CustomButton item)
        {
            AmazeLogger.LogClick(MemberActions.Edit, ScreenName.CustomButtons);
            if (!DataHolder.Instance.amazeActions.CustomButtons)
            {
                UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.ManageCustomButtons)),
                                     AppResources.Amaze,
                                     AppResources.Okay);


                return;
            }

            // subscriptionTypeId is nullable: null or 0 allows editing, and any positive value,
            // such as 3, shows the cannot-edit alert instead.
            if (item.subscriptionTypeId != null && item.subscriptionTypeId > 0)
            {
                UserDialogs.Instance.Alert(AppResources.CantEditCustomButtonMsg,
                                         AppResources.Amaze,
                                         AppResources.Okay);
            }
            else
            {
                OldButton = item;
                var customButtonAddViewModel = SimpleIoc.Default.GetInstance<CustomButtonAddViewModel>();
                // The add view model is filled from the tapped item before navigating, so the page
                // opens in edit state.
                customButtonAddViewModel.PopulateModel(item);
                _navigationService.GoTo(typeof(CustomButtonAddPage));
            }
        }

        public void OnDeleteClicked(CustomButton item)
        {
            AmazeLogger.LogClick(MemberActions.Delete, ScreenName.CustomButtons);
            if (!DataHolder.Instance.amazeActions.CustomButtons)
            {
                UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.ManageCustomButtons)),
                                     AppResources.Amaze,
                                     AppResources.Okay);


                return;
            }

            if (item.subscriptionTypeId != null && item.subscriptionTypeId > 0)
            {
                UserDialogs.Instance.Alert(AppResources.CantDeleteCustomButtonMsg,
                                         AppResources.Amaze,
                                         AppResources.Okay);
            }
            else
            {
                // DeleteCustom is started without being awaited; the confirmation and the API call
                // continue after this method returns.
                DeleteCustom(item);
            }
        }
        private async Task DeleteCustom(CustomButton customButton)
        {
            // Choosing Cancel ends the method with no API call and no local change.
            if (await UserDialogs.Instance.ConfirmAsync(StringResources.GetFormattedMsg(66, AppResources.CONFIRM_DELETION),
                AppResources.Amaze,
                AppResources.Yes,
                AppResources.Cancel))
            {
                // A DELETE is sent to links/current/{id}; when success is false, nothing is
                // removed locally and no message is shown here.
                var (response, success) = await ApiManager.Invoke(string.Format("{0}/mazapi/v1/members/data/links/current/{1}", Constants.BASE_URL, customButton.id), ApiType.Delete, typeof(string), null, true, true, null, null);

                if (success)
                {
                    await UserDialogs.Instance
                                     .AlertAsync(StringResources.GetFormattedMsg(61, AppResources.CUSTOM_BUTTON_DELETED_1),
                                         AppResources.Amaze,
                                         AppResources.Okay);

                    // Runs only after the success alert is dismissed, then removes the button
                    // locally and rewrites the cache.
                    DeleteCustomButton(customButton);
                }
            }
        }


        public ObservableCollection<CustomButton> CustomButtons
        {
            get { return _customButtons; }
            set
            {
                // In-place changes never go through this setter, so the add, update and delete
                // methods raise the same two notifications themselves.
                _customButtons = value;
                RaisePropertyChanged(() => ListHeight);
                RaisePropertyChanged(() => CustomButtons);
            }
        }

        /// <summary>
        /// Appends to the end of the list and rewrites the cache; UpdateCustomButton also uses it
        /// to put back edited buttons.
        /// </summary>
        public void AddCustomButton(CustomButton customButton)
        {
            CustomButtons.Add(customButton);
            UpdateCacheResponse(CustomButtons);
            RaisePropertyChanged(() => ListHeight);
            RaisePropertyChanged(() => CustomButtons);
        }

        protected void UpdateCacheResponse(ObservableCollection<CustomButton> _data)
        {
            // The whole current collection is serialized and stored under the cache key of the
            // current-user custom buttons URL.
            string respon = JsonConvert.SerializeObject(_data);
            ApiManager.CacheResponse(ApiManager.GetCacheKey(URLManager.GetCurrentUserCustomButtonsUrl()), respon);

        }

        public void DeleteCustomButton(CustomButton customButton)
        {
            // Matches by id rather than by reference, so a copy of the item works; Single throws
            // if no entry, or more than one, has that id.
            var templatesToRemove = CustomButtons.Single(x => x.id == customButton.id);
            CustomButtons.Remove(templatesToRemove);
            UpdateCacheResponse(CustomButtons);
            RaisePropertyChanged(() => ListHeight);
            RaisePropertyChanged(() => CustomButtons);
        }

        public void UpdateCustomButton(CustomButton customButton)
        {
            // An update removes the old entry by id and then re-adds the new object, so the edited
            // button moves to the end of the list.
            OldButton = CustomButtons.Single(x => x.id == customButton.id);

            CustomButtons.Remove(OldButton);
            AddCustomButton(customButton);
        }

        public void OnItemClicked(CustomButton item)
        {
            AmazeLogger.LogClick(MemberActions.CustomButton, ScreenName.CustomButtons);
            var WebViewModel = SimpleIoc.Default.GetInstance<WebViewModel>();
            // The web view model is shared, so its Url must be set before navigating for WebPage
            // to open this button's link.
            WebViewModel.Url = item.link;
            _navigationService.GoTo(typeof(WebPage));
        }

        public double ListHeight
        {
            get
            {
                // Fixed at 10 rows (600) whatever the number of buttons.
                return 10 * ListRowHeight;
            }
        }

        async Task PopulateData()
        {
            var (Response, Success) = await ApiManager.InvokeCacheFirst(Constants.BASE_URL + "/mazapi/v1/members/data/links/current", ApiType.Get, typeof(ObservableCollection<CustomButton>), null, true, true, null, this);

            if (Success)
            {
                try
                {
                    if (Response != null)
                    {
                        // Assigning through the setter raises the change notifications; a null
                        // response leaves the current list as it is.
                        CustomButtons = (ObservableCollection<CustomButton>)Response;
                    }

                }
                catch (Exception exception)
                {
                    // If the response is not an ObservableCollection of CustomButton, the cast
                    // throws and only the message is written; the list stays unchanged.
                    Console.Write(exception.Message);
                }

            }
        }
    }
}
