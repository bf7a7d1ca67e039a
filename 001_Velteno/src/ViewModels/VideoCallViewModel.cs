/*
 * Runs the calling screen for video, chat and phone-call modes by reading and writing shared call
 * state held by the AmazeCallManager and HubManager singletons. While the page is visible, it
 * registers itself as their call and phone delegate. OnAppearing subscribes, then
 * SetupCommunication binds the page's video views, connects the hub and refreshes tokens in
 * parallel. ContinueToCommunication then picks one path: phone setup, joining a call already in
 * progress, showing the incoming-call prompt, joining a known room, or dialing the physician.
 * Callbacks such as OnCallStatusChange, OnCallResponse and the phone events update the message,
 * timer and visibility properties, and many failures end in an alert followed by navigating back.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Velteno.Controls;
using Velteno.Models;
using Velteno.Models.Twilio;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Views.Contact;
using Xamarin.Forms;

namespace Velteno.ViewModels
{
    public class VideoCallViewModel : AmazeVideoBaseViewModel, CallViewModelProtocol, AmazePhoneCallEventListener
    {
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Backs the accept/decline prompt; it is set true by OnIncomingCallRinging, or by
        /// ContinueToCommunication when an incoming request is pending.
        /// </summary>
        private bool _showIncomingCallUI;
        private bool _incomingCallRequest;
        /// <summary>
        /// SetupCommunication reads the thumbnail and remote video views from this page, so it has
        /// to be assigned before OnAppearing runs.
        /// </summary>
        public VideoCallPage _videoPage;
        private bool _showChat;
        public ICommand EndCallCommand { get; set; }
        public ICommand ChatCommand { get; set; }
        public ICommand ShowVideoCommand { get; set; }
        public ICommand CancelCommand { get; set; }
        public ICommand DeclineCallCommand { get; set; }
        public ICommand AcceptCallCommand { get; set; }

        #region CallingEventHandlers
        /// <summary>
        /// Passed to CallPhysician when this screen places an outgoing call because no room or
        /// channel is known.
        /// </summary>
        public string ACTION_NAME { get; set; }

        public bool ShowIncomingCallUI
        {
            get => _showIncomingCallUI;
            private set
            {
                _showIncomingCallUI = value;
                RaisePropertyChanged(() => ShowIncomingCallUI);
            }
        }
        /// <summary>
        /// Setting this refreshes IsCalling and the action bar. Clearing it also hides the prompt,
        /// but setting it true does not show the prompt; that waits for ringing or for
        /// ContinueToCommunication.
        /// </summary>
        public bool INCOMING_CALL_REQUEST
        {
            get => _incomingCallRequest;
            set
            {
                _incomingCallRequest = value;
                RaisePropertyChanged(() => IsCalling);
                UpdateActionBarMenu();
                RaisePropertyChanged(() => INCOMING_CALL_REQUEST);

                if (!value)
                    ShowIncomingCallUI = value;
            }
        }
        /// <summary>
        /// A null physician clears the pending request so ContinueToCommunication falls through to
        /// its other paths. Otherwise the physician, channel and room go into the shared call
        /// state, video mode is forced and the request is marked pending. Set before the screen
        /// appears, this makes ContinueToCommunication show the accept/decline prompt instead of
        /// dialing.
        /// </summary>
        public void SetIncomingCallData(PhysiciansAvailableForCall physician, string roomName, string channelName)
        {
            if (physician == null)
            {
                INCOMING_CALL_REQUEST = false;
                return;
            }
            AmazeCallManager.Instance.CallState.Physician = physician;
            AmazeCallManager.Instance.SetChannelandRoom(channelName, roomName);
            AmazeCallManager.Instance.CallState.CommunicationMode = COMMUNICATION_MODE.VIDEO_CALL;
            INCOMING_CALL_REQUEST = true;
        }
        /// <summary>
        /// Fills the same shared state as SetIncomingCallData but marks no incoming request, so
        /// ContinueToCommunication joins the room directly; isChat picks chat or video mode. A null
        /// physician leaves the state unchanged.
        /// </summary>
        public void JoinOngoingCall(PhysiciansAvailableForCall physician, string roomName, string channelName, bool isChat = false)
        {
            if (physician == null)
                return;
            AmazeCallManager.Instance.CallState.Physician = physician;
            AmazeCallManager.Instance.SetChannelandRoom(channelName, roomName);
            AmazeCallManager.Instance.CallState.CommunicationMode = isChat ? COMMUNICATION_MODE.CHAT : COMMUNICATION_MODE.VIDEO_CALL;
        }
        #endregion
        public bool IsAcceptCallEnable
        {
            get => _isAcceptCallEnable;
            set
            {
                _isAcceptCallEnable = value;
                RaisePropertyChanged(() => IsAcceptCallEnable);
            }
        }
        /// <summary>
        /// Both flags start true, so Accept is enabled and Cancel is shown until a callback changes
        /// them.
        /// </summary>
        private bool _isAcceptCallEnable = true;
        private bool _showCancelButton = true;

        public VideoCallViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;
            InitActionBar();
            // Passing false selects the end-call confirmation text; the action bar's end button
            // passes true for the end-chat text.
            this.EndCallCommand = new RelayCommand(async () =>
            {
                await EndCall(false);
            });
            this.ShowVideoCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.ShowVideo, ScreenName.Calling);
                // Phone calls have no video, so the command stops here in phone mode.
                if (AmazeCallManager.Instance.CallState.CommunicationMode == COMMUNICATION_MODE.PHONE_CALL) return;
                if (AmazeCallManager.Instance.CallState.IsCommunicationModeChat)
                {
                    // If the user cancels this prompt the mode stays chat, but the view switch and
                    // the removal of the floating view below still run.
                    if (await UserDialogs.Instance.ConfirmAsync(StringResources.GetFormattedMsg(23, AppResources.START_VIDEO_CALLING), AppResources.Amaze, AppResources.StartVideo, AppResources.Cancel))
                        await AmazeCallManager.Instance.SwitchToVideoCall(false);
                }
                UpdateActionBarMenu();
                SwitchView(false);
                // Removes the floating video view that ChatCommand adds when leaving the full
                // video view.
                DependencyService.Get<ITwilioVideoCall>().RemoveGlobalVideoView();
            });
            this.ChatCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.ShowChat, ScreenName.Calling);
                // Each press adds the floating video view for the current mode and flips ShowChat,
                // so a second press returns to the video view.
                DependencyService.Get<ITwilioVideoCall>().AddGlobalVideoView(AmazeCallManager.Instance.CallState.CommunicationMode, 0);
                SwitchView(!this.ShowChat);
            });
            this.CancelCommand = new RelayCommand(() => {
                AmazeLogger.LogClick(MemberActions.Cancel, ScreenName.Calling);
                // Phone mode ends the phone call locally; otherwise the hub cancels the call by
                // the physician's user name when one is known. The dialing sound stops and the
                // screen closes in every case.
                if (AmazeCallManager.Instance.CallState.CommunicationMode == COMMUNICATION_MODE.PHONE_CALL) 
                    AmazeCallManager.Instance.FinishPhoneCall(true);
                else if (AmazeCallManager.Instance.CallState.Physician != null)
                    HubManager.Instance.CancelCall(AmazeCallManager.Instance.CallState.Physician.userName);

                Utility.PlayDialingSound(false);
                OnBackPressed();
            });
            this.DeclineCallCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Decline, ScreenName.Calling);
                // Sends a negative response carrying the current user's id, using the physician
                // stored by SetIncomingCallData, then alerts and closes the screen.
                HubManager.Instance.RespondPhysicianCall(AmazeCallManager.Instance.CallState.Physician.userName, DataHolder.Instance.User.id.ToString(), false, null);
                ShowMessageExit(StringResources.GetFormattedMsg(140, AppResources.VideoCallRequestDeclined), true);
            });
            this.AcceptCallCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Accept, ScreenName.Calling);
                // IsAcceptCallEnable is cleared while the response is sent and the join starts,
                // and restored at the end. IsCalling and the action bar are refreshed even when
                // JoinCall returns early for a missing room or channel.
                IsAcceptCallEnable = false;
                HubManager.Instance.RespondPhysicianCall(AmazeCallManager.Instance.CallState.Physician.userName, DataHolder.Instance.User.id.ToString(), true, null);
                JoinCall();
                RaisePropertyChanged(() => IsCalling);
                UpdateActionBarMenu();
                IsAcceptCallEnable = true;
            });
        }

        /// <summary>
        /// The back arrow is always shown; the end-call icon starts hidden until
        /// UpdateActionBarMenu shows it.
        /// </summary>
        private void InitActionBar()
        {
            LeftViewImage = ImageSource.FromFile("ic_back.png");
            ShowLeftView = true;
            RightImageSource = ImageSource.FromFile("ic_end_call.png");
            ShowRightImage = false;
            LeftMenuItemCommand = new RelayCommand(() =>
            {
                OnBackPressed();
            });
            RightMenuItemCommand = new RelayCommand(async () =>
            {
                await EndCall(true);
            });
        }
        /// <summary>
        /// The end icon appears only while a call is in progress in chat mode; in video or phone
        /// mode, ending goes through EndCallCommand instead.
        /// </summary>
        protected void UpdateActionBarMenu() => ShowRightImage = IsCalling && AmazeCallManager.Instance.CallState.IsCommunicationModeChat;

        /// <summary>
        /// Nothing happens unless the user confirms. In phone mode the in-progress flag is cleared
        /// here before the phone call is finished; other modes leave ending to FinishCall.
        /// </summary>
        private async Task EndCall(bool isChat)
        {
            AmazeLogger.LogClick(MemberActions.EndCall, ScreenName.Calling);
            var message = isChat ? AppResources.EndChatConfirmationMsg : AppResources.EndCallConfirmationMsg;
            var res = await UserDialogs.Instance.ConfirmAsync(message, AppResources.Amaze, AppResources.Yes, AppResources.No);
            if (res)
            {
                if (AmazeCallManager.Instance.CallState.CommunicationMode == COMMUNICATION_MODE.PHONE_CALL)
                {
                    HubManager.Instance.IsCallInProgress = false;
                    AmazeCallManager.Instance.FinishPhoneCall(true);
                }
                else
                    AmazeCallManager.Instance.FinishCall(true);
            }
        }
        public void OnIncomingCallRinging()
        {
            ShowIncomingCallUI = true;
        }

        /// <summary>
        /// Once the call is accepted, the cancel button is hidden while the connection is set up.
        /// </summary>
        public void OnCallAccepted()
        {
            DisplayMessage = AppResources.SettingUpPleaseWait;
            ShowCancelButton = false;
        }

        /// <summary>
        /// The status argument is ignored. These getters read shared state held outside this view
        /// model, so bindings only re-read them when notified here. The page's animation is stopped
        /// if a page is attached.
        /// </summary>
        public void OnCallStatusChange(bool status)
        {
            UpdateActionBarMenu();
            RaisePropertyChanged(() => IsCalling);
            RaisePropertyChanged(() => ShowVideoView);
            RaisePropertyChanged(() => ShowChatView);
            RaisePropertyChanged(() => RowTwoHeight);
            RaisePropertyChanged(() => IsSwitchCameraButtonVisible);
            RaisePropertyChanged(() => CameraSwitchColumnWidth);
            RaisePropertyChanged(() => IsVideoSwitchButtonVisible);
            RaisePropertyChanged(() => VideoSwitchColumnWidth);
            RaisePropertyChanged(() => IsChatSwitchButtonVisible);
            RaisePropertyChanged(() => ChatSwitchColumnWidth);

            this._videoPage?.StopAnimation();
        }

        /// <summary>
        /// A rejected call falls back to a phone call outside office hours when after-hours support
        /// is enabled; otherwise the user is alerted and the screen closes.
        /// </summary>
        public void OnCallResponse(bool status)
        {
            if (status)
            {
                StartTimer();
            }
            else
            {
                if (!Utility.isOfficeTime() && DataHolder.Instance.amazeActions.AfterHoursSupport)
                {
                    SwitchToPhoneCall();
                    return;
                }
                ShowMessageExit(StringResources.GetFormattedMsg(26, AppResources.CONNECTING_VIDEO_FAILED), true);
            }
        }

        /// <summary>
        /// Switches the shared mode to phone and refreshes the phone token, so the rerun of
        /// ContinueToCommunication takes its phone branch.
        /// </summary>
        private async Task SwitchToPhoneCall()
        {
            DisplayMessage = AppResources.SettingUpPhoneCallWaitDots;
            AmazeCallManager.Instance.CallState.CommunicationMode = COMMUNICATION_MODE.PHONE_CALL;
            await ApiManager.RefreshPhoneCallToken();
            ContinueToCommunication();
        }

        public void SwitchView(bool _showChat)
        {
            ShowChat = _showChat;
        }

        /// <summary>
        /// Joining needs both the video room and the chat channel from the call state; if either is
        /// empty, nothing happens and no timer starts.
        /// </summary>
        private void JoinCall()
        {
            if (string.IsNullOrEmpty(AmazeCallManager.Instance.CallState._videoRoomName) || string.IsNullOrEmpty(AmazeCallManager.Instance.CallState._chatChannelName))
                return;
            StartTimer();
            AmazeCallManager.Instance.JoinCommunicationChannel(AmazeCallManager.Instance.CallState._videoRoomName, AmazeCallManager.Instance.CallState._chatChannelName);
        }

        public void OnCalling(string physician)
        {
            // The cancel button comes back while ringing, so the user can abort before the
            // physician answers.
            ShowCancelButton = true;
            DisplayMessage = AppResources.Ringing + " " + physician;
        }

        public void SetDiplayMessage(string message)
        {
            DisplayMessage = message;
        }

        /// <summary>
        /// Runs on the main thread so callbacks and task continuations on any thread can use it.
        /// Navigation back waits until the alert is dismissed.
        /// </summary>
        public void ShowMessageExit(string message, bool stopDialing = false)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (stopDialing)
                    Utility.PlayDialingSound(false);
                await UserDialogs.Instance.AlertAsync(message, AppResources.Amaze, AppResources.Okay);
                this._navigationService.GoBack(true);
            });
        }

        /// <summary>
        /// The alert is optional; the screen closes either way, after the alert if one is shown.
        /// </summary>
        public async void OnCallEnded(bool showAlert)
        {
            if (showAlert)
                await UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(142, AppResources.YOU_ENDED_CALL), AppResources.Amaze, AppResources.Okay);
            this._navigationService.GoBack(true);
        }

        /// <summary>
        /// Delegates are subscribed before SetupCommunication, so callbacks raised during setup
        /// reach this view model. Only a faulted setup is handled, with an alert and exit; success
        /// and cancellation need no continuation.
        /// </summary>
        public void OnAppearing()
        {
            base.OnAppearing();
            ShowChat = false;
            DisplayMessage = $"{StringResources.GetFormattedMsg(29, AppResources.CONNECTING_TO_SERVER)}";
            RaisePropertyChanged(() => IsCalling);
            UpdateActionBarMenu();
            RaisePropertyChanged(() => ShowVideoView);
            RaisePropertyChanged(() => ShowChatView);
            SubsrcibeEvents();
            SetupCommunication().ContinueWith(t =>
            {
                var error = t.Exception;
                ShowMessageExit(StringResources.GetFormattedMsg(28, AppResources.CONNECTION_ERROR_OR_RELOGIN), true);
            }, TaskContinuationOptions.OnlyOnFaulted);
        }
        /// <summary>
        /// Clearing the delegates stops the shared manager from calling back into this view model
        /// after the page is gone.
        /// </summary>
        public void OnDisappearing()
        {
            base.OnDisappearing();
            ShowChat = false;
            UnsubscribeEvents();
        }

        /// <summary>
        /// Returns the platform's result from removing the floating view and goes back to the video
        /// view.
        /// </summary>
        public bool OnGlobalViewClicked()
        {
            AmazeLogger.LogClick(MemberActions.CallFloatingView, ScreenName.Calling);
            var res = DependencyService.Get<ITwilioVideoCall>().RemoveGlobalVideoView();
            ShowChat = false;
            return res;
        }

        /// <summary>
        /// The views are bound first; a refused permission (Item1 false) shows Item2 and exits
        /// without connecting. The hub connection and both token refreshes then run in parallel,
        /// and any failure faults the returned task for OnAppearing's continuation.
        /// </summary>
        public async Task SetupCommunication()
        {
            ShowCancelButton = false;
            var permissionsResult = await AmazeCallManager.Instance.BindViewToCall(this._videoPage.GetThumbnailVideoView(), this._videoPage.GetRemoteVideoView());
            if (permissionsResult.Item1 == false)
            {
                ShowMessageExit(permissionsResult.Item2);
                return;
            }
            await Task.WhenAll(HubManager.Instance.Connect(), ApiManager.RefreshTwilioToken(), ApiManager.RefreshPhoneCallToken());

            ContinueToCommunication();
        }
        /// <summary>
        /// Tokens are read from Application.Current.Properties. Phone mode needs only a valid phone
        /// token, while video and chat need a connected hub and a valid Twilio token. An
        /// in-progress call is joined first, then a pending incoming request shows the prompt, then
        /// a known physician, room and channel are joined, and otherwise the physician is dialed.
        /// </summary>
        private void ContinueToCommunication()
        {
            if (AmazeCallManager.Instance.CallState.CommunicationMode == COMMUNICATION_MODE.PHONE_CALL)
            {
                ShowCancelButton = true;
                if (!Utility.ValidateJwtAuthToken(Application.Current.Properties[Constants.KEY_PHONE_CALL_TOKEN].ToString()))
                {
                    DisplayMessage = AppResources.CONNECTION_ERROR;
                    ShowMessageExit(StringResources.GetFormattedMsg(28, AppResources.CONNECTION_ERROR_OR_RELOGIN), true);
                    return;
                }
                AmazeCallManager.Instance.SetupForPhoneCall(Application.Current.Properties[Constants.KEY_PHONE_CALL_TOKEN].ToString());
                return;
            }
            if (HubManager.Instance.IsHubConnected && Utility.ValidateJwtAuthToken(Application.Current.Properties[Constants.KEY_TWILIO_TOKEN].ToString()))
            {
                // The chat client is initialised before any join or dial, in both video and chat
                // modes.
                IntializeChatClient();
                if (HubManager.Instance.IsCallInProgress)
                    JoinCall();
                else
                    if (INCOMING_CALL_REQUEST)
                        ShowIncomingCallUI = true;
                    else if (AmazeCallManager.Instance.CallState.Physician != null && !String.IsNullOrEmpty(AmazeCallManager.Instance.CallState._videoRoomName) && !String.IsNullOrEmpty(AmazeCallManager.Instance.CallState._chatChannelName))
                    {
                        // The in-progress flag is set before joining so IsCalling reads true once
                        // the join starts.
                        HubManager.Instance.IsCallInProgress = true;
                        JoinCall();
                    }
                    else
                        AmazeCallManager.Instance.CallPhysician(ACTION_NAME, null);
            }
            else
            {
                DisplayMessage = AppResources.CONNECTION_ERROR;
                ShowMessageExit(StringResources.GetFormattedMsg(28, AppResources.CONNECTION_ERROR_OR_RELOGIN), true);
            }
        }
        /// <summary>
        /// Used by the back arrow and by CancelCommand; the click is logged as a back action in
        /// both cases.
        /// </summary>
        public void OnBackPressed()
        {
            AmazeLogger.LogClick(MemberActions.Back, ScreenName.Calling);
            this._navigationService.GoBack(true);
        }

        #region Properties
        /// <summary>
        /// The second row is 30 high only while a call is in progress and collapses to 0 otherwise.
        /// </summary>
        public GridLength RowTwoHeight => HubManager.Instance.IsCallInProgress ? (GridLength)30 : (GridLength)0;
        public string RingerIcon
        {
            get
            {
                return AmazeCallManager.Instance.CallState.IsCommunicationModeChat ? "ic_ringer_chat.png" : "ic_ringer.png";
            }
        }
        /// <summary>
        /// Chat mode never shows the video area; in video and phone modes it shows during a call
        /// unless chat is toggled on.
        /// </summary>
        public bool ShowVideoView
        {
            get
            {
                if (!AmazeCallManager.Instance.CallState.IsCommunicationModeChat)
                    return IsCalling && !ShowChat;
                else return false; // if chat mode no need to display black screen
            }
        }
        /// <summary>
        /// Phone mode never shows chat, chat mode shows it for the whole call, and video mode shows
        /// it only when toggled.
        /// </summary>
        public bool ShowChatView
        {
            get
            {
                if (AmazeCallManager.Instance.CallState.IsCommunicationModePhoneCall)
                    return false;
                else if (AmazeCallManager.Instance.CallState.IsCommunicationModeChat)
                    return IsCalling;
                else return IsCalling && ShowChat;
            }
        }
        public bool IsCalling => HubManager.Instance.IsCallInProgress;
        /// <summary>
        /// Notifies every property derived from the toggle, because none of them raise their own
        /// change.
        /// </summary>
        public bool ShowChat
        {
            get => _showChat;
            set
            {
                _showChat = value;
                RaisePropertyChanged(() => ShowChat);
                RaisePropertyChanged(() => ShowVideoView);
                RaisePropertyChanged(() => ShowChatView);
                RaisePropertyChanged(() => RowTwoHeight);
            }
        }

        /// <summary>
        /// All three switch buttons are hidden in phone mode and shown in video and chat modes.
        /// </summary>
        public bool IsChatSwitchButtonVisible
        {
            get
            {
                return !AmazeCallManager.Instance.CallState.IsCommunicationModePhoneCall;
            }
        }
        public bool IsVideoSwitchButtonVisible
        {
            get
            {
                return !AmazeCallManager.Instance.CallState.IsCommunicationModePhoneCall;
            }
        }

        public bool IsSwitchCameraButtonVisible
        {
            get
            {
                return !AmazeCallManager.Instance.CallState.IsCommunicationModePhoneCall;
            }
        }

        /// <summary>
        /// Hidden buttons get a width of 0, so they take no column space.
        /// </summary>
        public GridLength CameraSwitchColumnWidth
        {
            get
            {
                return IsSwitchCameraButtonVisible == true ? (GridLength)50 : (GridLength)0;
            }
        }
        public GridLength VideoSwitchColumnWidth
        {
            get
            {
                return IsVideoSwitchButtonVisible == true ? (GridLength)50 : (GridLength)0;
            }
        }
        public GridLength ChatSwitchColumnWidth
        {
            get
            {
                return IsChatSwitchButtonVisible == true ? (GridLength)50 : (GridLength)0;
            }
        }
        #endregion

        /// <summary>
        /// The same instance serves as both the call delegate and the phone delegate.
        /// </summary>
        private void SubsrcibeEvents()
        {
            AmazeCallManager.Instance.SetCallDelegate(this);
            AmazeCallManager.Instance.SetPhoneDelegate(this);
        }
        private void UnsubscribeEvents()
        {
            AmazeCallManager.Instance.SetCallDelegate(null);
            AmazeCallManager.Instance.SetPhoneDelegate(null);
        }

        public bool ShowCancelButton 
        {
            get { return _showCancelButton; }
            set
            {
                _showCancelButton = value;
                RaisePropertyChanged(() => ShowCancelButton);
            }
        }
        /// <summary>
        /// Fixed text, not taken from the resource files.
        /// </summary>
        public string CancelText => "Cancel";

        /// <summary>
        /// Shows the remote-mute indicator in the shared call state when the other side disables
        /// audio.
        /// </summary>
        public void OnPhoneRemoteAudioDisabled()
        {
            AmazeCallManager.Instance.CallState.IsRemoteMuteVisible = true;
        }

        public void OnPhoneRemoteAudioEnabled()
        {
            AmazeCallManager.Instance.CallState.IsRemoteMuteVisible = false;
        }

        public async void OnPhoneCallEnded()
        {
        }

        /// <summary>
        /// On a successful connection this dials the fixed contact number from Constants; a false
        /// status does nothing here.
        /// </summary>
        public void OnPhoneCallConnection(bool status, string errorMessage = null)
        {
            if (status)
            {
                AmazeCallManager.Instance.MakePhoneCall(Constants.ThirdPartyCallServicesContactNumber);
                DisplayMessage = AppResources.Calling + " Physician";
            }
        }

        public void OnPhoneCallFailed(string errorMessage)
        {
            ShowMessageExit(AppResources.UnexpectedErrorTryAgain);
        }

        public void OnPhoneRingingStart()
        {
            DisplayMessage = AppResources.Ringing + " Physician";
        }

        /// <summary>
        /// A phone call carries no physician identity, so a generic physician entry with user name
        /// "Physician", the ringer image and the video-disabled icon are stored. Marking the call
        /// in progress makes IsCalling true.
        /// </summary>
        public void OnPhoneCallStart()
        {
            StartTimer();
            DisplayMessage = AppResources.CallWith + " Physician";
            AmazeCallManager.Instance.CallState.Physician = new PhysiciansAvailableForCall() { userName = "Physician" };
            AmazeCallManager.Instance.CallState.ShowVideoDisabledIcon = true;
            AmazeCallManager.Instance.CallState.PhysicianProfilePicture = "ic_ringer.png";
            HubManager.Instance.IsCallInProgress = true;
        }
    }
}
