/*
 * Runs one app-wide call session by tying together the video, voice and chat services that
 * DependencyService resolves, plus HubManager's call signalling. The private constructor registers
 * the single Instance as listener or delegate on each of them, so their callbacks all arrive here.
 * Each callback is either forwarded to the attached call-screen delegate (_callDelegate, or
 * _PhoneDelegate for phone events) or written into CallState, whose changes drive bindings. Hub
 * status strings ("OnCall", "Ringing", "Expired") lead to prompts and to navigation through the
 * VideoCallViewModel held in SimpleIoc. Teardown leaves the room and channel and replaces
 * CallState with a new object, so code must read CallState afresh rather than keep an old
 * reference.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Acr.UserDialogs;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Controls;
using Velteno.Models;
using Velteno.Models.Twilio;
using Velteno.Resx;
using Velteno.Services;
using Velteno.UI;
using Velteno.ViewModels;
using Velteno.Views.Contact;
using Plugin.Permissions.Abstractions;
using Permission = Plugin.Permissions.Abstractions.Permission;
using PermissionStatus = Plugin.Permissions.Abstractions.PermissionStatus;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Velteno.Utils
{
	/// <summary>
	/// Implements every listener interface the services expect, so the same object can be passed to
	/// each Set...Listener or SetDelegate call in the constructor.
	/// </summary>
	public class AmazeCallManager : INotifyPropertyChanged, AmazeVideoEventListener, ChatProtocol, AmazeHubCallProtocol, AmazePhoneCallEventListener
	{
		/// <summary>
		/// Created eagerly by the static initializer, so the constructor's service registrations
		/// run as soon as the type is first used.
		/// </summary>
		public static AmazeCallManager Instance { get; private set; } = new AmazeCallManager();

		/// <summary>
		/// Every assignment raises PropertyChanged, including the full replacement in
		/// LeaveRoomAndChannel, so bindings on CallState members move to the new object.
		/// </summary>
		public AmazeCallState CallState
		{
			get => _callState;
			set
			{
				_callState = value;
				OnPropertyChanged(nameof(CallState));
			}
		}

		/// <summary>
		/// Starts as a new state object, so CallState is not null before the first call; the shown
		/// code only ever assigns new instances.
		/// </summary>
		private AmazeCallState _callState { get; set; } = new AmazeCallState();
		/// <summary>
		/// Receives the phone-call events forwarded below; while it is null those events are
		/// dropped.
		/// </summary>
		private AmazePhoneCallEventListener _PhoneDelegate;
		private AmazeCallManager()
		{
			// Hooks this instance into all three services and the hub, so their events reach the
			// methods of this class.
			DependencyService.Get<ITwilioVideoCall>().SetVideoListener(this);
			DependencyService.Get<ITwilioVoiceCall>().SetPhoneCallListener(this);
			DependencyService.Get<ITwilioChatHelper>().SetDelegate(this);
			HubManager.Instance.VideoDelegate = this;
		}

		/// <summary>
		/// Undoes the four registrations made in the constructor, in the same order, by passing
		/// null.
		/// </summary>
		~AmazeCallManager()
		{
			DependencyService.Get<ITwilioVideoCall>().SetVideoListener(null);
			DependencyService.Get<ITwilioVoiceCall>().SetPhoneCallListener(null);
			DependencyService.Get<ITwilioChatHelper>().SetDelegate(null);
			HubManager.Instance.VideoDelegate = null;
		}

		public void SetPhoneDelegate(AmazePhoneCallEventListener _delegate)
		{
			_PhoneDelegate = _delegate;
		}

		public void SetupForPhoneCall(string _phoneToken)
		{
			DependencyService.Get<ITwilioVoiceCall>().RegisterForPhoneCall(_phoneToken);
		}

		public void MakePhoneCall(string _phoneNumber)
		{
			DependencyService.Get<ITwilioVoiceCall>().MakeCall(_phoneNumber);
		}

		/// <summary>
		/// A lighter teardown than FinishCall: it does not notify the hub, leave the room or
		/// channel, or reset CallState. It only stops the dialing sound and the local video, ends
		/// the voice call and tells the call delegate.
		/// </summary>
		public void FinishPhoneCall(bool showAlert)
		{
			Utility.PlayDialingSound(false);
			DependencyService.Get<ITwilioVideoCall>().RemoveGlobalVideoView();
			DependencyService.Get<ITwilioVideoCall>().StopLocalRenderer();
			DependencyService.Get<ITwilioVoiceCall>().EndCall();
			_callDelegate?.OnCallEnded(showAlert);
		}

		public void OnPhoneRemoteAudioDisabled()
		{
			_PhoneDelegate?.OnPhoneRemoteAudioDisabled();
		}

		public void OnPhoneRemoteAudioEnabled()
		{
			_PhoneDelegate?.OnPhoneRemoteAudioEnabled();
		}

		/// <summary>
		/// Clears the hub's in-progress flag before reusing the physician-ended path. "call ended"
		/// is not "Call_Redirected", so that path always takes its teardown branch here.
		/// </summary>
		public void OnPhoneCallEnded()
		{
			HubManager.Instance.IsCallInProgress = false;
			OnCallEndedByPhysician("call ended");
		}
		public void OnPhoneCallConnection(bool status, string errorMessage = null)
		{
			_PhoneDelegate?.OnPhoneCallConnection(status, errorMessage);
		}
		public void OnPhoneCallFailed(string errorMessage)
		{
			_PhoneDelegate?.OnPhoneCallFailed(errorMessage);
		}
		public void OnPhoneRingingStart()
		{
			_PhoneDelegate?.OnPhoneRingingStart();
		}
		public void OnPhoneCallStart()
		{
			_PhoneDelegate?.OnPhoneCallStart();
		}
		public bool IsAnyPhoneCallActive()
		{
			return DependencyService.Get<ITwilioVoiceCall>().IsActivePhoneCall();
		}

		private const int RECONNECT_MAX_TRIES = 5;
		private int RECONNECT_TRIES = 0;

		#region Chat and Video Implementation

		public void SetChannelandRoom(string chatChannelName, string videoRoomName)
		{
			CallState.SetChannelandRoom(chatChannelName, videoRoomName);
		}

		/// <summary>
		/// The parameters arrive as (room, channel), but SetChannelandRoom takes (channel, room),
		/// which is why they are swapped. JoinVideo does nothing in chat mode, so a chat session
		/// only joins the channel.
		/// </summary>
		public void JoinCommunicationChannel(string roomName, string channelName)
		{
			SetChannelandRoom(channelName, roomName);
			JoinChatChannel();
			JoinVideo();
		}

		/// <summary>
		/// CallState.Physician must already be set, because its userName builds the URL. Double
		/// quotes are stripped from the returned string, e.g. "\"abc\"" becomes abc. When the
		/// request fails, the previous picture is kept.
		/// </summary>
		public async void LoadProfilePicture()
		{
			var (response, status) = await ApiManager.Invoke($"{Constants.BASE_URL}/mazapi/v1/system/appmgr/profile/picture/{CallState.Physician.userName}",
				ApiType.Get, typeof(string), null);
			if (status)
			{
				CallState.PhysicianProfilePicture = ((string)response).Replace("\"", "");
			}
		}

		/// <summary>
		/// The view model of the open call screen, or null when no call screen is attached. Many
		/// handlers below fall back to the global video view, alerts or navigation when it is null.
		/// </summary>
		private CallViewModelProtocol _callDelegate = null;
		/// <summary>
		/// Compared with the hub's callOwner value to tell calls that the physician started
		/// (incoming) from calls the user started.
		/// </summary>
		private const string CALLOWNER_PHYSICIAN = "Physician";

		/// <summary>
		/// Detaching the screen (null) while the hub still reports a call in progress brings up the
		/// floating global video view. It gets the current mode and pending message count, so the
		/// call stays reachable after leaving the page.
		/// </summary>
		public void SetCallDelegate(CallViewModelProtocol _delegate)
		{
			_callDelegate = _delegate;
			if (_delegate == null)
			{
				if (HubManager.Instance.IsCallInProgress)
				{
					DependencyService.Get<ITwilioVideoCall>().AddGlobalVideoView(CallState.CommunicationMode, CallState.PendingMessageCount);
				}
			}
		}

		public void OnCallAccepted()
		{
			_callDelegate?.OnCallAccepted();
			Utility.PlayDialingSound(false);
		}

		/// <summary>
		/// Reconnects the hub and then rings again with default arguments, so the action name comes
		/// from the communication mode. If the reconnect fails, the screen shows an error and is
		/// asked to exit.
		/// </summary>
		public async void OnExpiredToken()
		{
			_callDelegate?.SetDiplayMessage(StringResources.GetFormattedMsg(29, AppResources.CONNECTING_TO_SERVER));
			await HubManager.Instance.Connect();
			if (HubManager.Instance.IsHubConnected)
			{
				CallPhysician();
			}
			else
			{
				_callDelegate?.SetDiplayMessage(AppResources.CONNECTION_ERROR);
				_callDelegate?.ShowMessageExit(StringResources.GetFormattedMsg(28, AppResources.CONNECTION_ERROR_OR_RELOGIN), true);
			}
		}

		/// <summary>
		/// A physician name is passed only when ringing a specific person, as on a redirect. That
		/// records them in CallState and starts the dialing tone. The location is fetched before
		/// ringing. An empty action name becomes ChatWithUs in chat mode and CallAmaze otherwise.
		/// The boolean sent to the hub is true for every non-chat mode.
		/// </summary>
		public async Task CallPhysician(string actionName = null, string physician = null)
		{
			if (physician != null)
			{
				CallState.Physician = new PhysiciansAvailableForCall() { userName = physician };
				_callDelegate?.SetDiplayMessage($"{AppResources.Ringing} {physician}");
				Utility.PlayDialingSound(true);
			}
			var location = await Utility.GetCurrentLocationAsync();
			if (string.IsNullOrEmpty(actionName))
			{
				if (CallState.IsCommunicationModeChat)
				{
					actionName = AppResources.ChatWithUs;
				}
				else
				{
					actionName = AppResources.CallAmaze;
				}
			}
			await HubManager.Instance.RingPhysician(DataHolder.Instance.User.loginId, DataHolder.Instance.User.id.ToString(),
				!CallState.IsCommunicationModeChat, actionName, location, physician);

		}
		public void OnResetUserSuccess()
		{
			CallPhysician();
		}

		public void OnPhysicianChatJoined()
		{
			JoinChatChannel();
		}

		/// <summary>
		/// Records the physician the hub says is being called, so later teardown and hub messages
		/// can name them.
		/// </summary>
		public void OnCalling(string physician)
		{
			Utility.PlayDialingSound(true);
			CallState.Physician = new PhysiciansAvailableForCall() { userName = physician };
			_callDelegate?.OnCalling(physician);
		}

		/// <summary>
		/// With no call screen attached, a status that disagrees with HubManager.IsCallInProgress
		/// ends the call silently. For example, status false while the flag is true leads to
		/// FinishCall(false). With a screen attached, the decision is left to it.
		/// </summary>
		public void OnCallStatusChange(bool status)
		{
			if (_callDelegate == null)
			{
				if (status != HubManager.Instance.IsCallInProgress)
				{
					FinishCall(false);
				}
			}
			else
				_callDelegate?.OnCallStatusChange(status);
		}

		/// <summary>
		/// Leaving runs first, so CallState is reset in both branches. A redirect keeps the global
		/// view and only changes its text, passing -1 as the count. Any other reason removes the
		/// view and shows the exit message on the screen, or a main-thread alert when no screen is
		/// attached.
		/// </summary>
		public void OnCallEndedByPhysician(string reason)
		{
			LeaveRoomAndChannel();

			if (reason == "Call_Redirected")
			{
				_callDelegate?.SetDiplayMessage(AppResources.RedirectingYourCall);
				DependencyService.Get<ITwilioVideoCall>().UpdatePendingMessagesCountOnGlobalView(-1, AppResources.RedirectingYourCall);
			}
			else
			{
				DependencyService.Get<ITwilioVideoCall>().RemoveGlobalVideoView();
				DependencyService.Get<ITwilioVideoCall>().StopLocalRenderer();
				if (_callDelegate != null)
				{
					_callDelegate?.ShowMessageExit(StringResources.GetFormattedMsg(27, AppResources.CALL_ENDED_BY_AMAZE), true);
				}
				else
				{
					Device.BeginInvokeOnMainThread(() =>
					{
						UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(27, AppResources.CALL_ENDED_BY_AMAZE),
							AppResources.Amaze, AppResources.Okay);
					});
				}
			}
		}

		/// <summary>
		/// The room name is read before CallState is replaced. Swapping these steps would make
		/// LeaveRoom use the new state's room instead. The replacement also drops the physician,
		/// channel, messages and mode.
		/// </summary>
		private void LeaveRoomAndChannel()
		{
			DependencyService.Get<ITwilioVideoCall>().LeaveRoom(CallState._videoRoomName);
			DependencyService.Get<ITwilioChatHelper>().LeaveChannel();

			CallState = new AmazeCallState();
		}

		/// <summary>
		/// Only a chat-mode session is switched; otherwise the request is ignored.
		/// </summary>
		public async void OnVideoEnabledByPhysician(string roomName)
		{
			if (CallState.IsCommunicationModeChat)
			{
				await SwitchToVideoCall(true);
			}
		}

		/// <summary>
		/// Runs the permission check, then local renderer setup, then changes the mode before
		/// JoinVideo, which checks IsCommunicationModeChat. A physician-enabled switch only changes
		/// the view; a user-initiated one tells the hub. Each Retry starts the whole method again,
		/// permission check included, and Cancel returns false.
		/// </summary>
		public async Task<bool> SwitchToVideoCall(bool IsEnabledByPhysician)
		{
			if (await CheckCallPermissions())
			{
				if (await SetupLocalRenderer())
				{
					CallState.CommunicationMode = 0;
					JoinVideo();
					if (IsEnabledByPhysician)
					{
						_callDelegate?.SwitchView(false);
					}
					else
					{
						HubManager.Instance.EnableVideoByMember();
					}
					return true;
				}
				else if (await UserDialogs.Instance.ConfirmAsync(AppResources.CameraCantInitializeTryAgain, AppResources.Amaze, AppResources.Retry, AppResources.Cancel))
				{
					return await SwitchToVideoCall(IsEnabledByPhysician);
				}
			}
			else
			{
				// Whichever button is tapped, permissions are checked once more, and a grant
				// restarts the switch.
				await UserDialogs.Instance.ConfirmAsync(StringResources.GetFormattedMsg(25, AppResources.CALL_PERMISSION_DENIED),
					AppResources.Amaze, AppResources.Allow, AppResources.Cancel);
				if (await CheckCallPermissions())
					return await SwitchToVideoCall(IsEnabledByPhysician);
			}

			return false;
		}

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged is null)
				return;

			PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Takes the second dash-separated part of the room name, e.g. "a-b-c" gives "b". A name
		/// with no dash, or a null name, throws inside the try and yields "".
		/// </summary>
		private string GetPhysicianFromRoomName(string roomName)
		{
			try
			{
				return roomName.Split("-")[1];
			}
			catch (Exception)
			{
				return "";
			}
		}

		#region Video Implementation

		/// <summary>
		/// Shows the connecting banner before joining; OnRoomConnected later overwrites it with the
		/// outcome.
		/// </summary>
		private void JoinVideo()
		{
			if (!CallState.IsCommunicationModeChat)
			{
				CallState.VideoConnectionColor = Color.DarkRed;
				CallState.VideoMessage = AppResources.ConnectingWithDots;
				CallState.ShowVideoMessage = true;
				JoinVideoRoom();
			}
		}

		private void JoinVideoRoom()
		{
			DependencyService.Get<ITwilioVideoCall>().JoinRoom(CallState._videoRoomName);
		}

		/// <summary>
		/// The remote renderers are set before the local one. Once the local renderer succeeds, the
		/// floating global view is removed because the page now shows the video. The returned
		/// string is an error message for the caller, or null on success.
		/// </summary>
		public async Task<(bool, string)> BindViewToCall(AmazeThumbnailVideoView _thumbnailView, AmazeRemoteVideoView _remoteView)
		{
			if (await CheckCallPermissions())
			{
				DependencyService.Get<ITwilioVideoCall>().SetRemoteVideoRenderer(_thumbnailView, _remoteView);
				if (await SetupLocalRenderer())
				{
					DependencyService.Get<ITwilioVideoCall>().RemoveGlobalVideoView();
					return (true, null);
				}
				else
				{
					return (false, AppResources.FailedToConfigureForCallRetry);
				}
			}
			else
			{
				return (false, StringResources.GetFormattedMsg(144, AppResources.CALL_ENDED_PERMISSION_REJECTED));
			}
		}

		/// <summary>
		/// Keeps retrying for as long as the user taps Retry. Exit tears down the whole call
		/// through FinishCall, including the hub notice.
		/// </summary>
		private async Task<bool> SetupLocalRenderer()
		{
			if (!DependencyService.Get<ITwilioVideoCall>().SetLocalRenderer())
			{
				if (await UserDialogs.Instance.
					ConfirmAsync(AppResources.FailedToInitializeCallSessionRetry, AppResources.Amaze, AppResources.Retry, AppResources.Exit))
				{
					return await SetupLocalRenderer();
				}
				else
				{
					FinishCall(false);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// The microphone is asked for first, and the camera only after the microphone is granted.
		/// The result is true only when both are granted. A denial other than Unknown opens a
		/// settings popup for that permission, and Unknown shows nothing.
		/// </summary>
		public static async Task<bool> CheckCallPermissions()
		{
			var microPhoneStatus = await Utility.RequestPermission(Permission.Microphone, AppResources.MICROPHONE_PERMISSION_MSG, 184);
			if (microPhoneStatus == PermissionStatus.Granted)
			{
				var cameraStatus = await Utility.RequestPermission(Permission.Camera, AppResources.CAMERA_PERMISSION_MSG, 183);
				if (cameraStatus == PermissionStatus.Granted)
					return true;

				else if (cameraStatus != PermissionStatus.Unknown)
					Utility.SettingsPermissionPopupCommon(20, AppResources.Camera);
			}
			else if (microPhoneStatus != PermissionStatus.Unknown)
			{
				Utility.SettingsPermissionPopupCommon(21, AppResources.Microphone);
			}
			return false;

		}
		#endregion

		/// <summary>
		/// The hub is notified before LeaveRoomAndChannel because EndCallWithHub reads
		/// CallState.Physician, which the reset clears.
		/// </summary>
		public void FinishCall(bool showAlert)
		{
			Utility.PlayDialingSound(false);
			EndCallWithHub();
			LeaveRoomAndChannel();
			DependencyService.Get<ITwilioVideoCall>().RemoveGlobalVideoView();
			DependencyService.Get<ITwilioVideoCall>().StopLocalRenderer();
			_callDelegate?.OnCallEnded(showAlert);
		}

		/// <summary>
		/// Ends an accepted call, or cancels one still ringing. Without CallState.Physician, a null
		/// user name is sent.
		/// </summary>
		private void EndCallWithHub()
		{
			if (HubManager.Instance.IsCallInProgress)
			{
				HubManager.Instance.CallEndedByUser(CallState.Physician?.userName);
			}
			else
			{
				HubManager.Instance.CancelCall(CallState.Physician?.userName);
			}
		}

		/// <summary>
		/// The new ring is started without awaiting it, and the global view text is updated at
		/// once.
		/// </summary>
		public void OnCallRedirectedByPhysician(string physician)
		{
			CallPhysician(AppResources.RedirectedCall, physician);
			DependencyService.Get<ITwilioVideoCall>()
				.UpdatePendingMessagesCountOnGlobalView(-1, $"{AppResources.RedirectingTo} {physician}..");
		}

		/// <summary>
		/// Codes 402 and 404 are handled specially; every other code, including 404 with empty
		/// info, reaches ShowMessageExit(message, false) at the end.
		/// </summary>
		public void OnCallNotAllowed(string errorCode, string message, string info)
		{
			Utility.PlayDialingSound(false);
			if (errorCode == "ERROR_401")//PHYSICIAN NOT AVAILABLE
			{

			}
			else if (errorCode == "ERROR_402")//NO PHYSICIANS AVAILABLE
			{
				_callDelegate?.OnCallResponse(false);
				return;
			}
			else if (errorCode == "ERROR_404")//ViewerIsAlreadyOnCall
			{
				if (!string.IsNullOrEmpty(info))
				{
					// The info must have exactly four non-empty '|' parts with "OnCall" second,
					// used as physician, room and channel. For example, "p|OnCall|r|c" becomes
					// OnCallResponse("p", true, "r", "c").
					var callInfo = info.Split("|");
					if (callInfo != null && callInfo.Length == 4 && !callInfo.Any(i => string.IsNullOrEmpty(i))
						&& callInfo[1] == "OnCall")
					{
						//show dialog
						Device.BeginInvokeOnMainThread(async () =>
						{
							if (await UserDialogs.Instance.ConfirmAsync(StringResources.GetFormattedMsg(141, AppResources.ALREADY_CALLING_OTHER_DEVICE),
								AppResources.Amaze, AppResources.JoinOnGoingCall, AppResources.StartNewCall))
							{
								OnCallResponse(callInfo[0], true, callInfo[2], callInfo[3]);
							}
							else
							{
								HubManager.Instance.ResetUserState();
							}
						});
						return;
					}
					// Info in any other shape resets the user's state on the hub without showing a
					// message.
					HubManager.Instance.ResetUserState();
					return;
				}
			}
			else if (errorCode == "ERROR_405")//OTHER ERROR SHOW MESSAGE
			{
			}

			_callDelegate?.ShowMessageExit(message, false);
		}

		/// <summary>
		/// The in-progress flag follows status even when it is false. An accepted call joins only
		/// the video room here; the chat channel is joined separately, as OnStatusWhenHubConnected
		/// does with OnPhysicianChatJoined.
		/// </summary>
		public void OnCallResponse(string physician, bool status, string roomName, string channelName)
		{
			HubManager.Instance.IsCallInProgress = status;
			CallState.Physician = new PhysiciansAvailableForCall() { userName = physician };

			if (status)
			{
				Utility.PlayDialingSound(false);
				SetChannelandRoom(channelName, roomName);
				JoinVideo();
			}
			_callDelegate?.OnCallResponse(status);
		}
		/// <summary>
		/// The physician is not sent by the hub here, so it is taken from the room name.
		/// </summary>
		public void OnCallStatus(string status, string communicationType, string callOwner, string roomName, string channelName)
		{
			OnStatusWhenHubConnected(status, communicationType, callOwner, GetPhysicianFromRoomName(roomName), roomName, channelName);
		}

		/// <summary>
		/// A call counts as visible when a call screen is attached or the floating global view is
		/// shown.
		/// </summary>
		public bool IsCallInterfaceOn()
		{
			return _callDelegate != null || DependencyService.Get<ITwilioVideoCall>().IsGlobalVideoViewVisible();
		}

		public void OnStatusWhenHubConnected(string status, string communicationType, string callOwner, string physician, string roomName, string channelName)
		{
			// A call already in progress and on the same channel and room prompts only when
			// nothing shows it. A different call always prompts. With no call in progress, an open
			// call screen joins directly, and otherwise the user is asked.
			if (status == "OnCall")
			{
				//if you already in ongoing call= show i call rejoin or not join option
				if (HubManager.Instance.IsCallInProgress)
				{
					if (CallState._chatChannelName == channelName && CallState._videoRoomName == roomName)
					{
						if (!IsCallInterfaceOn())
							AskToJoinOnGoingCall(communicationType, callOwner, roomName, channelName, AppResources.CallGoingOnWantToJoin);
					}
					else
					{
						AskToJoinOnGoingCall(communicationType, callOwner, roomName, channelName, AppResources.DifferentCallGoingOnWantToJoin);
					}
				}
				else if (_callDelegate != null)//user is currently on callin page, join this parctical ongoing call
				{
					OnCallResponse(physician, true, roomName, channelName);
					OnPhysicianChatJoined();
				}
				else
				{
					AskToJoinOnGoingCall(communicationType, callOwner, roomName, channelName, AppResources.CallGoingOnWantToJoin);
				}
			}
			else if (status == "Ringing")
			{
				// A call still marked in progress is treated as stale. The flag is cleared here,
				// and the user is told after the new ringing is handled.
				var VIDEO_VM = SimpleIoc.Default.GetInstance<VideoCallViewModel>();
				var CANCEL_CALL = false;
				if (HubManager.Instance.IsCallInProgress)
				{
					CANCEL_CALL = true;
					HubManager.Instance.IsCallInProgress = false;
				}
				if (IsCallInterfaceOn())
				{
					// The same physician, room, channel and direction (the incoming flag matching
					// a physician owner) means this ring is already displayed. Only the cancel
					// button is updated, and an incoming ring also opens the video page when no
					// screen is attached.
					if (CallState.Physician != null && CallState.Physician.userName == physician
						&& CallState._videoRoomName == roomName && CallState._chatChannelName == channelName
						&& VIDEO_VM.INCOMING_CALL_REQUEST == (callOwner == CALLOWNER_PHYSICIAN))
					{
						// The cancel button is shown only for calls the user started.
						VIDEO_VM.ShowCancelButton = !VIDEO_VM.INCOMING_CALL_REQUEST;
						if (_callDelegate == null && VIDEO_VM.INCOMING_CALL_REQUEST)
						{
							((App)Application.Current).GotoVideoPage();
						}
					}
					else
					{
						// A different ring replaces the session data in the current state and sets
						// its direction before updating the screen.
						CallState.Physician = new PhysiciansAvailableForCall() { userName = physician };
						CallState.SetChannelandRoom(channelName, roomName);
						VIDEO_VM.INCOMING_CALL_REQUEST = callOwner == CALLOWNER_PHYSICIAN;

						if (VIDEO_VM.INCOMING_CALL_REQUEST)
							VIDEO_VM.OnAppearing();
						else
						{
							VIDEO_VM.ShowCancelButton = true;
							VIDEO_VM.DisplayMessage = $"{AppResources.Ringing} {physician}";
						}
					}
				}
				else
				{
					// With no call interface, the state is filled in and the video page opened,
					// which presents the ring.
					CallState.Physician = new PhysiciansAvailableForCall() { userName = physician };
					CallState.SetChannelandRoom(channelName, roomName);
					VIDEO_VM.INCOMING_CALL_REQUEST = callOwner == CALLOWNER_PHYSICIAN;
					((App)Application.Current).GotoVideoPage();
				}
				if (CANCEL_CALL)
				{
					UserDialogs.Instance.Alert(AppResources.CallStateExpiredNewCallOnDots, AppResources.Amaze, AppResources.Okay);
				}
			}
			else if (status == "Expired")
			{
				var VIDEO_VM = SimpleIoc.Default.GetInstance<VideoCallViewModel>();
				// An expiry for another channel, room or direction does not concern the current
				// session and is ignored.
				if (CallState._chatChannelName != channelName || CallState._videoRoomName != roomName
					|| VIDEO_VM.INCOMING_CALL_REQUEST != (callOwner == CALLOWNER_PHYSICIAN))
				{
					return;
				}
				var message = AppResources.YouHaveMissedTheCallWannaCallBack;
				if (IsCallInterfaceOn())
				{
					message = AppResources.CallEndedWannaCallBack;
				}
				Device.BeginInvokeOnMainThread(async () =>
				{
					if (await UserDialogs.Instance.ConfirmAsync(message, AppResources.Amaze, AppResources.CallNow, AppResources.Later))
					{
						// Call Now starts a fresh outgoing video session. The in-progress flag
						// then reflects only an active phone call, and the action name includes
						// the platform. Navigation happens only after permissions are granted.
						// Later tears the call down.
						LeaveRoomAndChannel();
						CallState.CommunicationMode = 0;
						HubManager.Instance.IsCallInProgress = Instance.IsAnyPhoneCallActive();
						VIDEO_VM.INCOMING_CALL_REQUEST = false;
						VIDEO_VM.ACTION_NAME = AppResources.CallingBackToAmazeFrom + " " + Device.RuntimePlatform;
						if (await CheckCallPermissions())
						{
							if (_callDelegate == null)
							{
								((App)Application.Current).GotoVideoPage();
							}
							else
							{
								VIDEO_VM.OnAppearing();
							}
						}
					}
					else
					{
						FinishCall(false);
					}
				});
			}
		}

		/// <summary>
		/// Join with granted permissions hands the call to the video view model and starts its
		/// timer only if no call was already marked in progress. The call page is then opened, or
		/// refreshed if it is showing. Refused permissions do nothing further. Cancel tells the hub
		/// the user ended the call with the physician from the room name.
		/// </summary>
		private void AskToJoinOnGoingCall(string communicationType, string callOwner, string roomName, string channelName, string message)
		{
			Device.BeginInvokeOnMainThread(async () =>
			{
				if (await UserDialogs.Instance.ConfirmAsync(message, AppResources.Amaze, AppResources.Join, AppResources.Cancel))
				{
					if (await CheckCallPermissions())
					{
						var callingPhysician = new PhysiciansAvailableForCall() { userName = GetPhysicianFromRoomName(roomName) };

						var VIDEO_VM = SimpleIoc.Default.GetInstance<VideoCallViewModel>();
						VIDEO_VM.JoinOngoingCall(callingPhysician, roomName, channelName, communicationType == "Chat");
						VIDEO_VM.INCOMING_CALL_REQUEST = CALLOWNER_PHYSICIAN == callOwner;

						if (!HubManager.Instance.IsCallInProgress)
						{
							HubManager.Instance.IsCallInProgress = true;
							VIDEO_VM.StartTimer();
						}
						if (_callDelegate == null)
						{
							SimpleIoc.Default.GetInstance<INavigationService>().GoTo(typeof(VideoCallPage), true);
						}
						else
						{
							VIDEO_VM.OnAppearing();
						}
					}
				}
				else
				{
					HubManager.Instance.CallEndedByUser(GetPhysicianFromRoomName(roomName));
				}
			});
		}

		/// <summary>
		/// The incoming call is stored in the view model first, then shown by refreshing the open
		/// screen or by opening the video page.
		/// </summary>
		public void OnIncomingCallFromPhysician(string physicianUsername, string roomName, string channelName)
		{
			var VIDEO_VM = SimpleIoc.Default.GetInstance<VideoCallViewModel>();
			var callingPhysician = new PhysiciansAvailableForCall() { userName = physicianUsername };
			VIDEO_VM.SetIncomingCallData(callingPhysician, roomName, channelName);
			if (_callDelegate != null)
			{
				VIDEO_VM.OnAppearing();
			}
			else
			{
				((App)Application.Current).GotoVideoPage();
			}
		}
		#endregion

		/// <summary>
		/// The banner is hidden 1.5 seconds later on a thread-pool task. Whatever video message is
		/// showing at that moment is hidden.
		/// </summary>
		public void OnParticipantConnected(string participantId)
		{
			CallState.IsRoomParticipantConnected = true;
			CallState.VideoConnectionColor = Color.DarkGreen;
			CallState.VideoMessage = AppResources.AmazeStaffMemberIsNowOnTheCall;
			CallState.ShowVideoMessage = true;
			Task.Run(async () =>
			{
				await Task.Delay(1500);
				CallState.ShowVideoMessage = false;
			});
		}

		/// <summary>
		/// The same timed banner as above, but it signals that the other side has left the room.
		/// </summary>
		public void OnParticipantDisconnected(string participantId)
		{
			CallState.IsRoomParticipantConnected = false;
			CallState.VideoConnectionColor = Color.Red;
			CallState.VideoMessage = AppResources.JustAMomentWhileStaffJoins;
			CallState.ShowVideoMessage = true;
			Task.Run(async () =>
			{
				await Task.Delay(1500);
				CallState.ShowVideoMessage = false;
			});
		}

		public void OnRemoteAudioDisabled()
		{
			CallState.IsRemoteMuteVisible = true;
		}

		public void OnRemoteAudioEnabled()
		{
			CallState.IsRemoteMuteVisible = false;
		}

		public void OnRemoteFirstFrame()
		{
			CallState.ShowVideoDisabledIcon = false;
			CallState.ShowVideoMessage = false;
		}

		public void OnRemoteVideoDisabled()
		{
			CallState.ShowVideoDisabledIcon = true;
		}

		public void OnRemoteVideoEnabled()
		{
			CallState.ShowVideoDisabledIcon = false;
		}

		public void OnRemoteVideoStreamEnd()
		{
		}

		/// <summary>
		/// IsVideoActive is refreshed from the local stream on every outcome. On success, a waiting
		/// banner replaces the connected banner after 1.5 seconds if no participant has joined by
		/// then. A failure while the hub reports a call rejoins at once, every time it is reported.
		/// A failure otherwise ends the call.
		/// </summary>
		public void OnRoomConnected(bool status, string message = null)
		{
			CallState.IsVideoActive = DependencyService.Get<ITwilioVideoCall>().GetLocalVideoStreamStatus();
			if (status)
			{
				CallState.VideoConnectionColor = Color.DarkGreen;
				CallState.VideoMessage = AppResources.ConnectedEx;
				CallState.ShowVideoMessage = true;
				Task.Run(async () =>
				{
					await Task.Delay(1500);
					CallState.ShowVideoMessage = false;
					if (!CallState.IsRoomParticipantConnected)
					{
						CallState.VideoConnectionColor = Color.DarkRed;
						CallState.VideoMessage = AppResources.JustAMomentWhileStaffJoins;
						CallState.ShowVideoMessage = true;
					}
				});
			}
			else if (HubManager.Instance.IsCallInProgress)
			{
				CallState.VideoConnectionColor = Color.DarkRed;
				CallState.VideoMessage = AppResources.RetryingConnectionDots;
				CallState.ShowVideoMessage = true;
				JoinVideoRoom();
			}
			else
			{
				CallState.VideoConnectionColor = Color.DarkRed;
				CallState.VideoMessage = AppResources.FailedToConnectEx;
				CallState.ShowVideoMessage = true;
				FinishCall(false);
			}
		}

		public void OnRoomDisconnected(string reason)
		{
		}

		#region Chat Implementation
		/// <summary>
		/// The call screen may handle the tap itself; when no screen is attached or it does not
		/// handle the tap, the video page is opened.
		/// </summary>
		public void OnGlobalViewClicked()
		{
			var callHandled = false;
			if (_callDelegate != null)
			{
				callHandled = _callDelegate.OnGlobalViewClicked();
			}
			if (!callHandled)
				((App)Application.Current).GotoVideoPage();
		}
		/// <summary>
		/// Messages whose sender matches the user's loginId, ignoring case, are dropped, which also
		/// drops echoes of the user's own sends. The newest message goes to index 0 while the list
		/// is empty or its last message is visible. Otherwise it waits in DelayedMessages, e.g. a
		/// pending count of 2 becomes 3.
		/// </summary>
		public void OnMessageReceived(Velteno.Models.TwilioMessage message)
		{
			if (message == null || string.IsNullOrEmpty(message.sender))
			{
				return;
			}

			if (!string.IsNullOrEmpty(message.sender) && !string.IsNullOrEmpty(DataHolder.Instance.User.loginId)
				&& message.sender.ToLower() == DataHolder.Instance.User.loginId.ToLower())
			{
				return;
			}

			if (CallState.Messages.Count == 0 || CallState.LastMessageVisible)
			{
				CallState.Messages.Insert(0, message);
			}
			else
			{
				CallState.DelayedMessages.Enqueue(message);
				CallState.PendingMessageCount = CallState.PendingMessageCount + 1;
			}
		}

		/// <summary>
		/// Only the first message with a matching id is updated; unknown ids change nothing.
		/// </summary>
		public void OnMessageStatusChanged(Velteno.Models.TwilioMessage message)
		{
			for (var i = 0; i < CallState.Messages.Count; i++)
			{
				if (CallState.Messages[i].id == message.id)
				{
					CallState.Messages[i].status = message.status;
					break;
				}
			}
		}

		/// <summary>
		/// On success, the joining placeholder text is cleared only if the user has not replaced
		/// it. After 1.5 seconds the banner and the global view text are cleared. A failure during
		/// an active call rejoins at once; otherwise the call is ended.
		/// </summary>
		public void OnChatChannelJoined(bool status, string message = null)
		{
			if (status)
			{
				CallState.ChatConnectionMessage = AppResources.ConnectedEx;
				CallState.ChatConnectionColor = Color.DarkGreen;
				CallState.IsChatMessageVisible = true;
				CallState.IsChatChannelJoined = true;
				if (CallState.TextToSend == "Joining chat, please wait..")
				{
					CallState.TextToSend = "";
				}
				DependencyService.Get<ITwilioVideoCall>().UpdatePendingMessagesCountOnGlobalView(-1, AppResources.ChatConnectedEx);
				Task.Run(async () =>
				{
					await Task.Delay(1500);
					CallState.IsChatMessageVisible = false;
					DependencyService.Get<ITwilioVideoCall>().UpdatePendingMessagesCountOnGlobalView(-1, null);
				});
			}
			else if (HubManager.Instance.IsCallInProgress)
			{
				CallState.ChatConnectionMessage = AppResources.RetryingConnectionDots;
				CallState.ChatConnectionColor = Color.DarkRed;
				CallState.IsChatMessageVisible = true;
				JoinChatChannel();
			}
			else
			{
				CallState.ChatConnectionMessage = AppResources.ChatDisconnectedDots;
				CallState.ChatConnectionColor = Color.DarkRed;
				CallState.IsChatMessageVisible = true;
				FinishCall(false);
			}
		}

		public void OnChatChannelLeft()
		{
			CallState.IsChatChannelJoined = false;
		}

		/// <summary>
		/// Runs on the main thread because it updates bound state. The chat client is recreated
		/// only while a call is in progress.
		/// </summary>
		public void OnChatConnectionError(string message)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				CallState.ChatConnectionColor = Color.DarkRed;
				CallState.ChatConnectionMessage = AppResources.ConnectionFailedRetryingDots;
				CallState.IsChatMessageVisible = true;
				if (HubManager.Instance.IsCallInProgress)
				{
					SetupChatClient();
				}
			});
		}

		public void OnTypingEnded(string channelId, string memberId)
		{

		}

		public void OnTypingStarted(string channelId, string memberId)
		{

		}

		public void OnChatMemberAdded(string memberId)
		{

		}

		public void OnChatMemberDeleted(string memberId)
		{

		}

		/// <summary>
		/// The token is read from the app's stored properties and given to the video service and
		/// the new chat client, so both use the same token.
		/// </summary>
		public void SetupChatClient()
		{
			var token = (string)Application.Current.Properties[Constants.KEY_TWILIO_TOKEN];
			DependencyService.Get<ITwilioVideoCall>().UpdateToken(token);
			DependencyService.Get<ITwilioChatHelper>().CreateClient(token);
		}

		/// <summary>
		/// Joins whichever channel CallState holds at the moment of the call; after a reset that is
		/// the new state's value.
		/// </summary>
		private void JoinChatChannel()
		{
			DependencyService.Get<ITwilioChatHelper>().JoinChatRoom(CallState._chatChannelName);
		}
		#endregion

		public event PropertyChangedEventHandler PropertyChanged;

		#region actions while calling
		/// <summary>
		/// Navigation needs both permissions and the CALL feature flag. Refused permissions only
		/// produce the popups shown by CheckCallPermissions.
		/// </summary>
		public async Task CallPhysician(int CommunicationMode, string Action, INavigationService _navigationService)
		{
			if (await CheckCallPermissions())
			{
				if (DataHolder.Instance.amazeActions.CALL)
					GotoCommunicationPage(CommunicationMode, Action, _navigationService);
				else
				{
					UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.Telemedicine)), AppResources.Amaze, AppResources.Okay);
				}
			}
		}

		/// <summary>
		/// Unlike the call overload, this runs no camera or microphone check and always passes mode
		/// 2.
		/// </summary>
		public void ChatPhysician(string action, INavigationService _navigationService)
		{
			if (DataHolder.Instance.amazeActions.CHAT)
			{
				GotoCommunicationPage(2, action, _navigationService);
			}
			else
			{
				UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.Telemedicine)), AppResources.Amaze, AppResources.Okay);
			}
		}
		/// <summary>
		/// The previous session is cleared first, so the mode and action apply to a fresh
		/// CallState; setting the mode before the reset would lose it. A null action becomes "",
		/// the call is marked as outgoing, and navigation runs on the main thread.
		/// </summary>
		private void GotoCommunicationPage(int CommunicationMode, string action, INavigationService _navigationService)
		{
			LeaveRoomAndChannel();
			CallState.CommunicationMode = CommunicationMode;
			var VIDEO_VM = SimpleIoc.Default.GetInstance<VideoCallViewModel>();
			VIDEO_VM.ACTION_NAME = action ?? "";
			VIDEO_VM.INCOMING_CALL_REQUEST = false;
			Device.BeginInvokeOnMainThread(() =>
			{
				_navigationService.GoTo(typeof(VideoCallPage), true);
			});
		}
		#endregion
	}
}
