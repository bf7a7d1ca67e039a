/*
 * Drives the form for creating or editing one custom link button: title, URL, username, password
 * and notes. A caller prepares it with ResetModel for a new button or PopulateModel for an
 * existing one, and both set id and the bound fields. LogScreenVisit and ButtonText then read id
 * to choose between add and update. SaveCommand validates the fields, builds a CustomButton and
 * sends it as JSON by POST or PUT. On success it updates the shared list and detail view models
 * from the server's reply and navigates back, while IsPassword toggles masking of the password
 * entry.
 */
using GalaSoft.MvvmLight.Command;
using Velteno.Models;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Views.Resources;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using GalaSoft.MvvmLight.Ioc;
using Xamarin.Forms;

namespace Velteno.ViewModels
{
    public class CustomButtonAddViewModel : VeltenoViewModelBase
    {
        private readonly INavigationService _navigationService;
        /// <summary>
        /// -1 marks a new button. Any other value is the server id of the button being edited, and
        /// it selects PUT over POST, the update screen name and the update label. The field starts
        /// at 0 until ResetModel or PopulateModel sets it, and 0 counts as an edit.
        /// </summary>
        private int id;
        public ICommand SaveCommand { get; set; }
        public ICommand RevealPasswordCommand { get; set; }
        /// <summary>
        /// Screen name attached to every click log; LogScreenVisit switches it between the add and
        /// update names according to id.
        /// </summary>
        private ScreenName _screenName = ScreenName.AddCustomButton;
        /// <summary>
        /// True keeps the password entry masked; it is set back to true on appearing, on back and
        /// after a successful save.
        /// </summary>
        private bool _isPassword = true;
        private string _name = "";
        private string _link = "";
        private string _userName = "";
        private string _password = "";
        private string _notes = "";
        private CustomButton customButton;
        public CustomButtonAddViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;

            // Logs the click, validates the fields and requires the link to parse as an HTTP URL
            // before handing off to AddUpdateButton. Any failed check shows a message and nothing
            // is sent.
            SaveCommand = new RelayCommand(() =>
            {
                if (id != -1)
                {
                    AmazeLogger.LogClick(MemberActions.Update, _screenName);
                }
                else
                {
                    AmazeLogger.LogClick(MemberActions.Save, _screenName);
                }

                if (VerifyInputs())
                {
                    Uri result;
                    if (!Utility.ValidHttpURL(Link, out result))
                    {
                        ShowMessage(StringResources.GetFormattedMsg(MessageIds.m62, AppResources.ENTER_VALID_URL));
                        return;
                    }
                    // Replaces the typed link with the OriginalString of the Uri that
                    // Utility.ValidHttpURL produced, so the value sent is the one that passed the
                    // check.
                    Link = result.OriginalString;
                    AddUpdateButton();
                }
            });

            RevealPasswordCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Reveal, _screenName);
                IsPassword = !IsPassword;
            });

            InitActionBar();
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
            AmazeLogger.LogClick(MemberActions.Back, _screenName);
            IsPassword = true;
            _navigationService.GoBack();
        }

        public void OnAppearing()
        {
            IsPassword = true;
        }

        public void LogScreenVisit()
        {
            if (id != -1)
            {
                _screenName = ScreenName.UpdateCustomButton;
            }
            else
            {
                _screenName = ScreenName.AddCustomButton;
            }
            AmazeLogger.LogScreenVisit(_screenName);
        }

        /// <summary>
        /// Prepares the form for a new button. ButtonText is raised by hand because id is a plain
        /// field with no change notification of its own.
        /// </summary>
        public void ResetModel()
        {
            id = -1;
            Name = "";
            Link = "";
            UserName = "";
            Password = "";
            Notes = "";
            RaisePropertyChanged(() => ButtonText);
        }

        /// <summary>
        /// Fetches the server's decrypted copy of the button by its id, cache first. On failure the
        /// passed-in item is returned unchanged, and the form shows whatever that item holds.
        /// </summary>
        private async Task<CustomButton> GetDecryptedItem(CustomButton customButton)
        {
            var (data, success) = await ApiManager.InvokeCacheFirst($"{Constants.BASE_URL}/mazapi/v1/members/data/links/current/{customButton.id}/decrypt",
                ApiType.Get, typeof(CustomButton));

            if (success)
            {
                return (CustomButton)data;
            }
            return customButton;
        }

        /// <summary>
        /// Because this is async void, the caller cannot await it, so the fields fill in only after
        /// any decrypt request finishes. Pass IsDecrypted as true when the item already holds plain
        /// values, which skips the request. A null item.id maps to -1, so the form then treats the
        /// item as new.
        /// </summary>
        public async void PopulateModel(CustomButton item, bool IsDecrypted = false)
        {
            if (!IsDecrypted)
            {
                item = await GetDecryptedItem(item);
            }
            id = item.id ?? -1;
            Name = item.linkTitle;
            Link = item.link;
            UserName = item.linkUsername;
            Password = item.linkPassword;
            Notes = item.notes;
            RaisePropertyChanged(() => ButtonText);
        }

        /// <summary>
        /// Name and link must be non-empty. They are trimmed only after both checks pass, so
        /// emptiness is tested on the raw text. Writing the trimmed values back through the
        /// properties also updates the bound entries.
        /// </summary>
        private bool VerifyInputs()
        {
            if (string.IsNullOrEmpty(Name))
            {
                ShowMessage(StringResources.GetFormattedMsg(MessageIds.m52, AppResources.PleaseEnterButtonName));
                return false;
            }

            //Validate URL
            if (string.IsNullOrEmpty(Link))
            {
                ShowMessage(StringResources.GetFormattedMsg(MessageIds.m53, AppResources.EMPTY_URL));
                return false;
            }

            Name = Utility.TrimInput(Name);
            Link = Utility.TrimInput(Link);

            return true;
        }

        public bool IsPassword
        {
            get => _isPassword;
            set
            {
                _isPassword = value;
                RaisePropertyChanged(() => IsPassword);
            }
        }

        public string Name
        {
            get => _name;
            set
            {
                _name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        public string Link
        {
            get => _link;
            set
            {
                _link = value;
                RaisePropertyChanged(() => Link);
            }
        }

        public string UserName
        {
            get => _userName;
            set
            {
                _userName = value;
                RaisePropertyChanged(() => UserName);
            }
        }

        public string Password
        {
            get => _password;
            set
            {
                _password = value;
                RaisePropertyChanged(() => Password);
            }
        }

        public string Notes
        {
            get => _notes;
            set
            {
                _notes = value;
                RaisePropertyChanged(() => Notes);
            }
        }

        /// <summary>
        /// Label for the save button: the add text while id is -1, the update text for any other
        /// id.
        /// </summary>
        public string ButtonText
        {
            get
            {
                if (id == -1)
                {
                    return AppResources.SaveAndAddCustomButton;
                }
                else
                {
                    return AppResources.UpdateCustomButton;
                }
            }
        }

        /// <summary>
        /// Builds the request body from the current fields; userProfileId falls back to 0 when the
        /// signed-in user has no id. id is copied in only when editing, so a create request leaves
        /// it unset.
        /// </summary>
        private async Task AddUpdateButton()
        {
            customButton = null;
            customButton = new CustomButton
            {
                userProfileId = DataHolder.Instance.User.id.GetValueOrDefault(),
                linkTitle = Name,
                link = Link,
                linkUsername = UserName,
                linkPassword = Password,
                notes = Notes
            };

            if (id != -1)
            {
                customButton.id = id;
            }

            var json = JsonConvert.SerializeObject(customButton);

            await AddUpdate(json);
        }

        /// <summary>
        /// An edit sends PUT to the collection URL with /{id} appended, and a create sends POST to
        /// the collection URL itself. Both expect the saved CustomButton back as response data.
        /// </summary>
        private async Task AddUpdate(string json)
        {
            (object data, bool success) response;
            var url = $"{Constants.BASE_URL}/mazapi/v1/members/data/links/current";
            if (id != -1)
            {
                url = $"{Constants.BASE_URL}/mazapi/v1/members/data/links/current/{id}";
                response = await ApiManager.Invoke(url, ApiType.Put, typeof(CustomButton), json);
            }
            else
            {
                response = await ApiManager.Invoke(url, ApiType.Post, typeof(CustomButton), json);
            }
            if (response.success)
            {
                try
                {
                    // Success handling runs on the main thread because it shows a dialog, changes
                    // other shared view models and navigates. id is read when the lambda runs, not
                    // when it is queued.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        var customButton = (CustomButton)response.data;
                        var message = id == -1 ? AppResources.CustomButtonCreatedMsg : AppResources.CustomButtonUpdatedMsg;
                        await Acr.UserDialogs.UserDialogs.Instance.AlertAsync(
                                StringResources.GetFormattedMsg(MessageIds.m63, message),
                                AppResources.Amaze, AppResources.Okay);

                        // The shared list view model receives the button returned by the server:
                        // it is added when new and replaced when edited. On edit the detail view
                        // model's customButton is also set, and that setter starts its own decrypt
                        // fetch.
                        var viewmodel = SimpleIoc.Default.GetInstance<CustomButtonViewModel>();
                        if (id == -1)
                        {
                            viewmodel.AddCustomButton(customButton);
                        }
                        else
                        {
                            SimpleIoc.Default.GetInstance<CustomButtonDetailViewModel>().customButton = customButton;
                            viewmodel.UpdateCustomButton(customButton);
                        }
                        IsPassword = true;
                        _navigationService.GoBack();
                    });
                }
                catch (Exception e)
                {
                    Console.Write(e.Message);
                }
            }
        }
    }
}
