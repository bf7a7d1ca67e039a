/*
 * Supports a call screen's text chat and its elapsed-call clock, keeping chat data in the shared
 * AmazeCallManager.Instance.CallState rather than in the view model. The send command builds a
 * message from the pending text, puts it at the top of the shared list, hands it to the platform
 * chat helper and clears the input. The appearing and disappearing handlers watch whether messages
 * near the top of the list are on screen. When they are, queued delayed messages are merged in;
 * when they are not, a scroll prompt is shown. A one-second timer counts up Seconds while a call
 * is in progress, carrying over into Minutes and Hours.
 */
using Acr.UserDialogs;
using GalaSoft.MvvmLight.Command;
using Velteno.Models;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using System;
using System.Windows.Input;
using MonkeyCache.FileStore;
using Xamarin.Forms;
using MonkeyCache;


namespace Velteno.ViewModels
{
    public class AmazeChatBaseViewModel : VeltenoViewModelBase
    {

        public ICommand OnSendCommand { get; set; }
        public ICommand MessageAppearingCommand { get; set; }
        public ICommand MessageDisappearingCommand { get; set; }

        public string DisplayMessage
        {
            get { return _displayMessage; }
            set
            {
                _displayMessage = value;
                RaisePropertyChanged(() => DisplayMessage);
            }
        }
        string _displayMessage = StringResources.GetFormattedMsg(29, AppResources.CONNECTING_TO_SERVER);
        
        /// <summary>
        /// handleProgress is only passed through to the base class; the commands are built here so
        /// they exist before any view binds to them.
        /// </summary>
        protected AmazeChatBaseViewModel(INavigationService navigationService, bool handleProgress = false) : base(navigationService, handleProgress)
        {
            OnSendCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Send, ScreenName.Calling);

                ITwilioChatHelper twilioChatHelper = DependencyService.Get<ITwilioChatHelper>();
                // The id comes from the clock's tick count, so two messages created within the
                // same tick get the same id; the status starts as SENDING.
                var message = new TwilioMessage()
                {
                    body = AmazeCallManager.Instance.CallState.TextToSend,
                    time = DateTime.Now,
                    id = DateTime.Now.Ticks,
                    sender = DataHolder.Instance.User.loginId,
                    status = MESSAGE_STATUS.SENDING
                };
                // Index 0 holds the newest message, so the new message appears at the top before
                // SendMessage runs.
                AmazeCallManager.Instance.CallState.Messages.Insert(0, message);

                twilioChatHelper.SendMessage(message);

                // The input is cleared only after SendMessage returns; if that call throws, the
                // typed text stays.
                AmazeCallManager.Instance.CallState.TextToSend = string.Empty;

            });

            MessageAppearingCommand = new Command<TwilioMessage>(OnMessageAppearing);
            MessageDisappearingCommand = new Command<TwilioMessage>(OnMessageDisappearing);
        }

        private bool _showScrollTap;
        public bool ShowScrollTap
        {
            get
            {
                return _showScrollTap;
            }
            set
            {
                _showScrollTap = value;
                RaisePropertyChanged(() => ShowScrollTap);
            }
        }
        /// <summary>
        /// The connecting colour, text and visibility are set before SetupChatClient, so the
        /// indicator already shows a connecting state while the client is set up.
        /// </summary>
        protected void IntializeChatClient()
        {
            AmazeCallManager.Instance.CallState.ChatConnectionColor = Color.DarkRed;
            AmazeCallManager.Instance.CallState.ChatConnectionMessage = AppResources.ConnectingWithDots;
            AmazeCallManager.Instance.CallState.IsChatMessageVisible = true;

            AmazeCallManager.Instance.SetupChatClient();
        }


        private void OnMessageAppearing(TwilioMessage message)
        {
            // The newest message sits at index 0, so indexes 0 to 6 count as the newest part of
            // the list; a message missing from the list gives IndexOf -1, which also passes.
            if (AmazeCallManager.Instance.CallState.Messages.IndexOf(message) <= 6)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Each dequeued message is inserted at index 0, so the last one taken from the
                    // queue ends up on top.
                    while (AmazeCallManager.Instance.CallState.DelayedMessages.Count > 0)
                    {
                        AmazeCallManager.Instance.CallState.Messages.Insert(0, AmazeCallManager.Instance.CallState.DelayedMessages.Dequeue());
                    }
                    ShowScrollTap = false;
                    AmazeCallManager.Instance.CallState.LastMessageVisible = true;
                    AmazeCallManager.Instance.CallState.PendingMessageCount = 0;
                });
                
            }
        }

        private void OnMessageDisappearing(TwilioMessage message)
        {
            // Index 6 passes both thresholds, so that message appearing hides the prompt and the
            // same message disappearing shows it again.
            if (AmazeCallManager.Instance.CallState.Messages.IndexOf(message) >= 6)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    ShowScrollTap = true;
                    AmazeCallManager.Instance.CallState.LastMessageVisible = false;
                });
            }
        }


        public void OnAppearing()
        {
        }
        public void OnDisappearing()
        {
        }





        private int hours;
        private int minutes;
        private int seconds;

        public int Hours
        {
            get
            {
                return hours;
            }
            set
            {
                hours = value;
                RaisePropertyChanged(() => Hours);
            }
        }
        public int Minutes
        {
            get
            {
                return minutes;
            }
            set
            {
                // A value of 60 or more is stored as 0 and carried into Hours; for example, 59
                // plus one gives Minutes 0 and one more hour.
                if (value >= 60)
                {
                    value = 0;
                    Hours++;
                }

                minutes = value;
                RaisePropertyChanged(() => Minutes);
            }
        }
        public int Seconds
        {
            get
            {
                return seconds;
            }
            set
            {
                // Carrying cascades: 0:59:59 plus one second sets Seconds to 0, then Minutes to
                // 60, which becomes 0 with Hours 1, giving 1:00:00.
                if (value >= 60)
                {
                    value = 0;
                    Minutes++;
                }
                seconds = value;
                RaisePropertyChanged(() => Seconds);
            }
        }


        /// <summary>
        /// Per instance, so each view model ticks its own Hours/Minutes/Seconds; a second
        /// StartTimer call on the same instance while its timer is running does nothing.
        /// </summary>
        private volatile bool _timerStatus = false;
        private static readonly object _timerLock = new Object();
        /// <summary>
        /// The lock covers only the check and set of _timerStatus; the tick callback runs later,
        /// outside the lock.
        /// </summary>
        public void StartTimer()
        {
            lock (_timerLock)
            {
                if (_timerStatus)
                {
                    return;
                }

                _timerStatus = true;
                // Each fresh start counts from 0:00:00 again.
                ResetTimer();

                // Returning false stops the platform timer; clearing _timerStatus first lets a
                // later StartTimer call start a new count.
                Device.StartTimer(TimeSpan.FromSeconds(1), () =>
                {
                    if (HubManager.Instance.IsCallInProgress)
                    {
                        Seconds++;
                        return true;
                    }
                    else
                    {
                        _timerStatus = false;
                    }
                    return false;
                });
            }
        }
        private void ResetTimer()
        {
            Hours = 0;
            Minutes = 0;
            Seconds = 0;
        }
    }

}
