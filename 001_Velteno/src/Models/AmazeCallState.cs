/*
 * Holds the bindable state of one call session: chat text and messages, connection labels and
 * colours, audio and video toggles, and the remote physician. Each setter that writes a backing
 * field stores the value and raises PropertyChanged for its own name. Setters whose value drives a
 * read-only derived property (PendingMessageCountVisible, MuteImage, SpeakerIcon, VideoImage) also
 * raise that derived name, because those have no setter to raise it. Two setters reach outside the
 * class: PendingMessageCount pushes the count to the ITwilioVideoCall service, and Physician
 * either calls AmazeCallManager.Instance.LoadProfilePicture or resets the picture to the default
 * image.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using System.Collections.Generic;
using Velteno.Controls;
using Velteno.Utils;

namespace Velteno.Models
{
    public class AmazeCallState : INotifyPropertyChanged
    {
        /// <summary>
        /// Public so callers can compare against or restore the placeholder; it is also the initial
        /// value of TextToSend.
        /// </summary>
        public const string DEFAULT_CHAT_MESSAGE = "Joining chat, please wait..";
        string _textToSend = DEFAULT_CHAT_MESSAGE;
        bool _lastMessageVisible = false;
        int _pendingMessageCount = 0;
        bool _isChatMessageVisible = false;
        bool _isChatChannelJoined = false;
        /// <summary>
        /// The chat label starts as "Connecting.." in DarkRed, and the video colour also starts
        /// DarkRed, until other code sets them.
        /// </summary>
        string _chatConnectionMessage = "Connecting..";
        Color _chatConnectioColor = Color.DarkRed;
        /// <summary>
        /// Default picture name; the Physician setter writes the same name back when no physician
        /// user name is available.
        /// </summary>
        string _physicianProfilePicture = "ic_profile_blue.png";
        PhysiciansAvailableForCall _physician;
        Color _videoConnectioColor = Color.DarkRed;
        bool _showVideoDisabledIcon = false;
        bool _isRemoteMuteVisible = false;
        bool _showVideoMessage = false;
        string _videoMessage = "";
        bool _isMuted = false;
        /// <summary>
        /// Speaker starts on, so SpeakerIcon first returns the speaker image and not the headset
        /// one.
        /// </summary>
        bool _isSpeakerOn = true;
        bool _isVideoActive = false;
        bool _isRoomParticipantConnected = false;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Returns quietly with no subscribers. Setters call it without comparing old and new
        /// values, so assigning the same value still notifies bound views.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged == null)
                return;

            PropertyChanged(this,
                new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Has a private setter, so SetChannelandRoom is the only writer. Neither name raises
        /// PropertyChanged, so bindings to them do not refresh when they change.
        /// </summary>
        public string _videoRoomName { get; private set; }
        public string _chatChannelName { get; private set; }
        public void SetChannelandRoom(string chatChannelName,string videoRoomName)
        {
            _chatChannelName = chatChannelName;
            _videoRoomName = videoRoomName;
        }

        /// <summary>
        /// Plain auto-property with no change notification; the two flags below are computed from
        /// it on each read.
        /// </summary>
        public int CommunicationMode { get; set; }
        /// <summary>
        /// Only the value 2 means chat and only 1 means phone call; any other value, including the
        /// default 0, makes both flags false.
        /// </summary>
        public bool IsCommunicationModeChat =>CommunicationMode == 2;
        public bool IsCommunicationModePhoneCall => CommunicationMode ==1 ;

        public string TextToSend
        {
            get
            {
                return _textToSend;
            }

            set
            {
                _textToSend = value;
                OnPropertyChanged(nameof(TextToSend));
            }
        }

        public bool LastMessageVisible
        {
            get
            {
                return _lastMessageVisible;
            }

            set
            {
                _lastMessageVisible = value;
                OnPropertyChanged(nameof(LastMessageVisible));
            }
        }

        public bool PendingMessageCountVisible
        {
            get
            {
                // Computed from PendingMessageCount on each read, so the count setter must raise
                // this name too: 0 gives false, 3 gives true, and a negative count also gives
                // false.
                return PendingMessageCount > 0 ? true : false;
            }
        }

        public int PendingMessageCount
        {
            set
            {
                _pendingMessageCount = value;
                OnPropertyChanged(nameof(PendingMessageCount));
                // Raised after the count notification so views bound to the badge's visibility
                // refresh together with the number.
                OnPropertyChanged(nameof(PendingMessageCountVisible));
                // Resolves the platform service on every assignment and passes the new count to
                // it. This runs even when the value is unchanged.
                DependencyService.Get<ITwilioVideoCall>().UpdatePendingMessagesCountOnGlobalView(_pendingMessageCount);
            }
            get
            {
                return _pendingMessageCount;
            }
        }


        public ObservableCollection<TwilioMessage> Messages { get; set; } = new ObservableCollection<TwilioMessage>();
        /// <summary>
        /// Kept apart from Messages; nothing in this class moves items from this queue into the
        /// observable list.
        /// </summary>
        public Queue<TwilioMessage> DelayedMessages { get; set; } = new Queue<TwilioMessage>();

        public string ChatConnectionMessage
        {
            get
            {
                return _chatConnectionMessage;
            }

            set
            {
                _chatConnectionMessage = value;
                OnPropertyChanged(nameof(ChatConnectionMessage));
            }
        }

        public Color ChatConnectionColor
        {
            get
            {
                return _chatConnectioColor;
            }

            set
            {
                _chatConnectioColor = value;
                OnPropertyChanged(nameof(ChatConnectionColor));
            }
        }

        public bool IsChatMessageVisible
        {
            get
            {
                return _isChatMessageVisible;
            }

            set
            {
                _isChatMessageVisible = value;
                OnPropertyChanged(nameof(IsChatMessageVisible));
            }
        }

        public bool IsChatChannelJoined
        {
            get
            {
                return _isChatChannelJoined;
            }

            set
            {
                _isChatChannelJoined= value;
                OnPropertyChanged(nameof(IsChatChannelJoined));
            }
        }

        public string PhysicianProfilePicture
        {
            get
            {
                return _physicianProfilePicture;
            }

            set
            {
                _physicianProfilePicture = value;
                OnPropertyChanged(nameof(PhysicianProfilePicture));
            }
        }

        public PhysiciansAvailableForCall Physician
        {
            get
            {
                return _physician;
            }

            set
            {
                // The field is assigned before the picture call, so any read of Physician during
                // that call already returns the new value.
                _physician = value;
                // A null physician, or one with a null or empty userName, takes the else branch
                // and gets the default picture, which raises a PhysicianProfilePicture
                // notification.
                if (value != null && !String.IsNullOrEmpty(value.userName))
                {
                    AmazeCallManager.Instance.LoadProfilePicture();
                }else
                {
                    PhysicianProfilePicture = "ic_profile_blue.png";
                }
                OnPropertyChanged(nameof(Physician));
            }
        }

        public Color VideoConnectionColor
        {
            get
            {
                return _videoConnectioColor;
            }

            set
            {
                _videoConnectioColor = value;
                OnPropertyChanged(nameof(VideoConnectionColor));
            }
        }

        public bool ShowVideoDisabledIcon
        {
            get
            {
                return _showVideoDisabledIcon;
            }

            set
            {
                _showVideoDisabledIcon = value;
                OnPropertyChanged(nameof(ShowVideoDisabledIcon));
            }
        }

        public bool IsRemoteMuteVisible
        {
            get
            {
                return _isRemoteMuteVisible;
            }

            set
            {
                _isRemoteMuteVisible = value;
                OnPropertyChanged(nameof(IsRemoteMuteVisible));
            }
        }

        public bool ShowVideoMessage
        {
            get
            {
                return _showVideoMessage;
            }

            set
            {
                _showVideoMessage = value;
                OnPropertyChanged(nameof(ShowVideoMessage));
            }
        }

        public string VideoMessage
        {
            get
            {
                return _videoMessage;
            }

            set
            {
                _videoMessage = value;
                OnPropertyChanged(nameof(VideoMessage));
            }
        }

        public bool IsMuted
        {
            get
            {
                return _isMuted;
            }

            set
            {
                _isMuted = value;
                OnPropertyChanged(nameof(IsMuted));
                // MuteImage has no setter, so this extra notification is the only way bound views
                // learn that the icon changed.
                OnPropertyChanged(nameof(MuteImage));
            }
        }

        public string MuteImage
        {
            get
            {
                // A true IsMuted gives "ic_unmute.png", the image for the action that undoes the
                // current state. False gives "ic_mute.png".
                return IsMuted ? "ic_unmute.png" : "ic_mute.png";
            }
        }

        public bool IsSpeakerOn
        {
            get
            {
                return _isSpeakerOn;
            }

            set
            {
                _isSpeakerOn = value;
                OnPropertyChanged(nameof(IsSpeakerOn));
                // Keeps SpeakerIcon in step with the flag: true shows the speaker image and false
                // shows the headset image.
                OnPropertyChanged(nameof(SpeakerIcon));
            }
        }

        public string SpeakerIcon
        {
            get
            {
                return IsSpeakerOn ? "ic_speaker.png" : "ic_headset.png";
            }
        }

        public bool IsVideoActive
        {
            get
            {
                return _isVideoActive;
            }

            set
            {
                _isVideoActive = value;
                // VideoImage is raised before IsVideoActive. Both are computed from the field
                // already written, so either order gives views the same values.
                OnPropertyChanged(nameof(VideoImage));
                OnPropertyChanged(nameof(IsVideoActive));
            }
        }

        public string VideoImage
        {
            get
            {
                return IsVideoActive ? "ic_end_video.png" : "ic_start_video.png";
            }
        }

        public bool IsRoomParticipantConnected
        {
            get
            {
                return _isRoomParticipantConnected;
            }

            set
            {
                _isRoomParticipantConnected = value;
                OnPropertyChanged(nameof(IsRoomParticipantConnected));
            }
        }
    }
}
