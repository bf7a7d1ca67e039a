/*
 * Wraps the Java chat client class and its nested ConnectionState and SynchronizationStatus enums,
 * and turns chat client listener callbacks into .NET events. Each listener method on
 * IChatClientListenerImplementor reads one delegate field and packs its arguments into a small
 * read-only EventArgs object. It then invokes the delegate with the sender given at construction,
 * or does nothing when the field is null. The ChatClient, ClientConnectionState and
 * SynchronizationStatus wrappers each keep a static peer-members table keyed by the Java class
 * name. That table resolves the class handle, static fields and managed type that the
 * Java.Lang.Object base relies on.
 */
using System;
using Android.Runtime;

namespace Com.Twilio.Chat
{
	/// <summary>
	/// OnAddedToChannelNotification builds this from its channel SID; the value is set once in the
	/// constructor and never changed, and a null SID is kept as null.
	/// </summary>
	public class AddedToChannelNotificationEventArgs : EventArgs
	{
    private string channelSid;
		public AddedToChannelNotificationEventArgs(string channelSid)
		{
      this.channelSid = channelSid;
		}
    public string ChannelSid
    {
      get { return this.channelSid; }
    }
	}

	/// <summary>
	/// OnChannelAdded builds this around the Channel it receives; the same object reference is
	/// stored and returned, not a copy.
	/// </summary>
	public class ChannelAddedEventArgs : EventArgs
	{
    private Channel channel;
		public ChannelAddedEventArgs(Channel channel)
		{
      this.channel = channel;
		}
    public Channel Channel
    {
      get { return this.channel; }
    }
	}

	/// <summary>
	/// OnChannelDeleted builds this, holding the Channel reference it was given.
	/// </summary>
	public class ChannelDeletedEventArgs : EventArgs
	{
    private Channel channel;
		public ChannelDeletedEventArgs(Channel channel)
		{
      this.channel = channel;
		}
    public Channel Channel
    {
      get { return this.channel; }
    }
	}

	/// <summary>
	/// OnChannelInvited builds this, holding the Channel reference it was given.
	/// </summary>
	public class ChannelInvitedEventArgs : EventArgs
	{
    private Channel channel;
		public ChannelInvitedEventArgs(Channel channel)
		{
      this.channel = channel;
		}
    public Channel Channel
    {
      get { return this.channel; }
    }
	}

	/// <summary>
	/// OnChannelJoined builds this, holding the Channel reference it was given.
	/// </summary>
	public class ChannelJoinedEventArgs : EventArgs
	{
    private Channel channel;
		public ChannelJoinedEventArgs(Channel channel)
		{
      this.channel = channel;
		}
    public Channel Channel
    {
      get { return this.channel; }
    }
	}

	/// <summary>
	/// OnChannelSynchronizationChange builds this; it holds only the Channel, so handlers read the
	/// new state from that object.
	/// </summary>
	public class ChannelSynchronizationChangeEventArgs : EventArgs
	{
    private Channel channel;
		public ChannelSynchronizationChangeEventArgs(Channel channel)
		{
      this.channel = channel;
		}
    public Channel Channel
    {
      get { return this.channel; }
    }
	}

	/// <summary>
	/// OnChannelUpdated builds this, pairing the channel with the reason value it received,
	/// unchanged.
	/// </summary>
	public class ChannelUpdatedEventArgs : EventArgs
	{
    private Channel channel;
    private Channel.UpdateReason reason;
		public ChannelUpdatedEventArgs(Channel channel, Channel.UpdateReason reason)
		{
      this.channel = channel;
      this.reason = reason;
		}
    public Channel Channel
    {
      get { return this.channel; }
    }
    public Channel.UpdateReason Reason
    {
      get { return this.reason; }
    }
	}

	/// <summary>
	/// OnClientSynchronization builds this, carrying the client-wide SynchronizationStatus wrapper.
	/// </summary>
	public class ClientSynchronizationEventArgs : EventArgs
	{
    private ChatClient.SynchronizationStatus status;
		public ClientSynchronizationEventArgs(ChatClient.SynchronizationStatus status)
		{
      this.status = status;
		}
    public ChatClient.SynchronizationStatus Status
    {
      get { return this.status; }
    }
	}

	/// <summary>
	/// OnConnectionStateChange builds this, carrying the ClientConnectionState wrapper passed in.
	/// </summary>
	public class ConnectionStateChangeEventArgs : EventArgs
	{
    private ChatClient.ClientConnectionState state;
		public ConnectionStateChangeEventArgs(ChatClient.ClientConnectionState state)
		{
      this.state = state;
		}
    public ChatClient.ClientConnectionState State
    {
      get { return this.state; }
    }
	}

	/// <summary>
	/// OnError builds this around the ErrorInfo it receives.
	/// </summary>
	public class ErrorEventArgs : EventArgs
	{
    private ErrorInfo errorInfo;
		public ErrorEventArgs(ErrorInfo errorInfo)
		{
      this.errorInfo = errorInfo;
		}
    public ErrorInfo ErrorInfo
    {
      get { return this.errorInfo; }
    }
	}

	/// <summary>
	/// OnInvitedToChannelNotification builds this; it carries only the channel SID, not a Channel
	/// object.
	/// </summary>
	public class InvitedToChannelNotificationEventArgs : EventArgs
	{
    private string channelSid;
		public InvitedToChannelNotificationEventArgs(string channelSid)
		{
      this.channelSid = channelSid;
		}
    public string ChannelSid
    {
      get { return this.channelSid; }
    }
	}

	/// <summary>
	/// OnNewMessageNotification builds this; MessageIndex is a 64-bit long, matching the long
	/// parameter of that callback.
	/// </summary>
	public class NewMessageNotificationEventArgs : EventArgs
	{
    private string channelSid;
    private string messageSid;
    private long messageIndex;
		public NewMessageNotificationEventArgs(string channelSid, string messageSid, long messageIndex)
		{
      this.channelSid = channelSid;
      this.messageSid = messageSid;
      this.messageIndex = messageIndex;
		}
    public string ChannelSid
    {
      get { return this.channelSid; }
    }
    public string MessageSid
    {
      get { return this.messageSid; }
    }
    public long MessageIndex
    {
      get { return this.messageIndex; }
    }
	}

	/// <summary>
	/// OnNotificationFailed builds this, carrying the failure's ErrorInfo.
	/// </summary>
	public class NotificationFailedEventArgs : EventArgs
	{
    private ErrorInfo errorInfo;
		public NotificationFailedEventArgs(ErrorInfo errorInfo)
		{
      this.errorInfo = errorInfo;
		}
    public ErrorInfo ErrorInfo
    {
      get { return this.errorInfo; }
    }
	}

	/// <summary>
	/// OnRemovedFromChannelNotification builds this; it carries only the channel SID.
	/// </summary>
	public class RemovedFromChannelNotificationEventArgs : EventArgs
	{
    private string channelSid;
		public RemovedFromChannelNotificationEventArgs(string channelSid)
		{
      this.channelSid = channelSid;
		}
    public string ChannelSid
    {
      get { return this.channelSid; }
    }
	}

	/// <summary>
	/// OnUserSubscribed builds this around the User it receives.
	/// </summary>
	public class UserSubscribedEventArgs : EventArgs
	{
    private User user;
		public UserSubscribedEventArgs(User user)
		{
      this.user = user;
		}
    public User User
    {
      get { return this.user; }
    }
	}

	/// <summary>
	/// OnUserUnsubscribed builds this around the User it receives.
	/// </summary>
	public class UserUnsubscribedEventArgs : EventArgs
	{
    private User user;
		public UserUnsubscribedEventArgs(User user)
		{
      this.user = user;
		}
    public User User
    {
      get { return this.user; }
    }
	}

	/// <summary>
	/// OnUserUpdated builds this, pairing the user with the reason value it received.
	/// </summary>
	public class UserUpdatedEventArgs : EventArgs
	{
    private User user;
    private User.UpdateReason reason;
		public UserUpdatedEventArgs(User user, User.UpdateReason reason)
		{
      this.user = user;
      this.reason = reason;
		}
    public User User
    {
      get { return this.user; }
    }
    public User.UpdateReason Reason
    {
      get { return this.reason; }
    }
	}

	/// <summary>
	/// The Register attribute ties this managed listener to a named Java class, so it can be handed
	/// to Java as an IChatClientListener. Each interface method maps to exactly one public delegate
	/// field.
	/// </summary>
	[global::Android.Runtime.Register ("mono/com/twilio/chat/ChatClientListenerImplementor")]
	internal sealed class IChatClientListenerImplementor : Java.Lang.Object, IChatClientListener {
    /// <summary>
    /// Passed as the sender argument to every handler; it is the constructor argument, not this
    /// listener object.
    /// </summary>
    private object sender;

    /// <summary>
    /// These are public delegate fields, not events, so callers combine, remove and null them
    /// directly; each callback reads its field once.
    /// </summary>
    public EventHandler<AddedToChannelNotificationEventArgs> OnAddedToChannelNotificationHandler;
    public EventHandler<ChannelAddedEventArgs> OnChannelAddedHandler;
    public EventHandler<ChannelDeletedEventArgs> OnChannelDeletedHandler;
    public EventHandler<ChannelInvitedEventArgs> OnChannelInvitedHandler;
    public EventHandler<ChannelJoinedEventArgs> OnChannelJoinedHandler;
    public EventHandler<ChannelSynchronizationChangeEventArgs> OnChannelSynchronizationChangeHandler;
    public EventHandler<ChannelUpdatedEventArgs> OnChannelUpdatedHandler;
    public EventHandler<ClientSynchronizationEventArgs> OnClientSynchronizationHandler;
    public EventHandler<ConnectionStateChangeEventArgs> OnConnectionStateChangeHandler;
    public EventHandler<ErrorEventArgs> OnErrorHandler;
    public EventHandler<InvitedToChannelNotificationEventArgs> OnInvitedToChannelNotificationHandler;
    public EventHandler<NewMessageNotificationEventArgs> OnNewMessageNotificationHandler;
    public EventHandler<NotificationFailedEventArgs> OnNotificationFailedHandler;
    /// <summary>
    /// NotificationSubscribed, TokenAboutToExpire and TokenExpired use plain EventHandler, and
    /// their handlers receive a fresh, empty EventArgs instance.
    /// </summary>
    public EventHandler OnNotificationSubscribedHandler;
    public EventHandler<RemovedFromChannelNotificationEventArgs> OnRemovedFromChannelNotificationHandler;
    public EventHandler OnTokenAboutToExpireHandler;
    public EventHandler OnTokenExpiredHandler;
    public EventHandler<UserSubscribedEventArgs> OnUserSubscribedHandler;
    public EventHandler<UserUnsubscribedEventArgs> OnUserUnsubscribedHandler;
    public EventHandler<UserUpdatedEventArgs> OnUserUpdatedHandler;

    /// <summary>
    /// StartCreateInstance creates the Java peer of the registered class using its no-argument
    /// "()V" constructor signature, and TransferLocalRef makes this wrapper own the returned local
    /// reference.
    /// </summary>
    public IChatClientListenerImplementor(object sender)
        : base(
            global::Android.Runtime.JNIEnv.StartCreateInstance("mono/com/twilio/chat/ChatClientListenerImplementor", "()V"),
            JniHandleOwnership.TransferLocalRef)
    {
            // Runs the Java constructor on the new peer. The sender is stored only after this
            // call.
            global::Android.Runtime.JNIEnv.FinishCreateInstance(((global::Java.Lang.Object)(this)).Handle, "()V");
      this.sender = sender;
    }

    public void OnAddedToChannelNotification (string channelSid)
    {
      // Copies the field into a local before testing it, so a handler removed on another thread
      // between the null check and the call cannot cause a null invocation. The same pattern
      // repeats in every callback below.
      var handler = OnAddedToChannelNotificationHandler;
      if (handler != null)
        handler (this.sender, new AddedToChannelNotificationEventArgs (channelSid));
    }

    public void OnChannelAdded (Channel channel)
    {
      var handler = OnChannelAddedHandler;
      if (handler != null)
        handler (this.sender, new ChannelAddedEventArgs (channel));
    }

    public void OnChannelDeleted (Channel channel)
    {
      var handler = OnChannelDeletedHandler;
      if (handler != null)
        handler (this.sender, new ChannelDeletedEventArgs (channel));
    }

    public void OnChannelInvited (Channel channel)
    {
      var handler = OnChannelInvitedHandler;
      if (handler != null)
        handler (this.sender, new ChannelInvitedEventArgs (channel));
    }

    public void OnChannelJoined (Channel channel)
    {
      var handler = OnChannelJoinedHandler;
      if (handler != null)
        handler (this.sender, new ChannelJoinedEventArgs (channel));
    }

    public void OnChannelSynchronizationChange (Channel channel)
    {
      var handler = OnChannelSynchronizationChangeHandler;
      if (handler != null)
        handler (this.sender, new ChannelSynchronizationChangeEventArgs (channel));
    }

    public void OnChannelUpdated (Channel channel, Channel.UpdateReason reason)
    {
      var handler = OnChannelUpdatedHandler;
      if (handler != null)
        handler (this.sender, new ChannelUpdatedEventArgs (channel, reason));
    }

    public void OnClientSynchronization (ChatClient.SynchronizationStatus status)
    {
      var handler = OnClientSynchronizationHandler;
      if (handler != null)
        handler (this.sender, new ClientSynchronizationEventArgs (status));
    }

    public void OnConnectionStateChange (ChatClient.ClientConnectionState state)
    {
      var handler = OnConnectionStateChangeHandler;
      if (handler != null)
        handler (this.sender, new ConnectionStateChangeEventArgs (state));
    }

    public void OnError (ErrorInfo errorInfo)
    {
      var handler = OnErrorHandler;
      if (handler != null)
        handler (this.sender, new ErrorEventArgs (errorInfo));
    }

    public void OnInvitedToChannelNotification (string channelSid)
    {
      var handler = OnInvitedToChannelNotificationHandler;
      if (handler != null)
        handler (this.sender, new InvitedToChannelNotificationEventArgs (channelSid));
    }

    /// <summary>
    /// All three values pass through unchanged. For example, a call with index 5 gives handlers
    /// MessageIndex == 5 alongside the two SIDs.
    /// </summary>
    public void OnNewMessageNotification (string channelSid, string messageSid, long messageIndex)
    {
      var handler = OnNewMessageNotificationHandler;
      if (handler != null)
        handler (this.sender, new NewMessageNotificationEventArgs (channelSid, messageSid, messageIndex));
    }

    public void OnNotificationFailed (ErrorInfo errorInfo)
    {
      var handler = OnNotificationFailedHandler;
      if (handler != null)
        handler (this.sender, new NotificationFailedEventArgs (errorInfo));
    }

    /// <summary>
    /// Allocates a new EventArgs on each call rather than reusing one.
    /// </summary>
    public void OnNotificationSubscribed ()
    {
      var handler = OnNotificationSubscribedHandler;
      if (handler != null)
        handler (this.sender, new EventArgs ());
    }

    public void OnRemovedFromChannelNotification (string channelSid)
    {
      var handler = OnRemovedFromChannelNotificationHandler;
      if (handler != null)
        handler (this.sender, new RemovedFromChannelNotificationEventArgs (channelSid));
    }

    public void OnTokenAboutToExpire ()
    {
      var handler = OnTokenAboutToExpireHandler;
      if (handler != null)
        handler (this.sender, new EventArgs ());
    }

    public void OnTokenExpired ()
    {
      var handler = OnTokenExpiredHandler;
      if (handler != null)
        handler (this.sender, new EventArgs ());
    }

    public void OnUserSubscribed (User user)
    {
      var handler = OnUserSubscribedHandler;
      if (handler != null)
        handler (this.sender, new UserSubscribedEventArgs (user));
    }

    public void OnUserUnsubscribed (User user)
    {
      var handler = OnUserUnsubscribedHandler;
      if (handler != null)
        handler (this.sender, new UserUnsubscribedEventArgs (user));
    }

    public void OnUserUpdated (User user, User.UpdateReason reason)
    {
      var handler = OnUserUpdatedHandler;
      if (handler != null)
        handler (this.sender, new UserUpdatedEventArgs (user, reason));
    }
    /// <summary>
    /// Returns true only when all 20 handler fields are null. A new handler field must also be
    /// added to this chain, or the listener will report empty while that handler is still attached.
    /// </summary>
    internal static bool __IsEmpty (IChatClientListenerImplementor value)
    {
      return value.OnAddedToChannelNotificationHandler == null && value.OnChannelAddedHandler == null && value.OnChannelDeletedHandler == null && value.OnChannelInvitedHandler == null && value.OnChannelJoinedHandler == null && value.OnChannelSynchronizationChangeHandler == null && value.OnChannelUpdatedHandler == null && value.OnClientSynchronizationHandler == null && value.OnConnectionStateChangeHandler == null && value.OnErrorHandler == null && value.OnInvitedToChannelNotificationHandler == null && value.OnNewMessageNotificationHandler == null && value.OnNotificationFailedHandler == null && value.OnNotificationSubscribedHandler == null && value.OnRemovedFromChannelNotificationHandler == null && value.OnTokenAboutToExpireHandler == null && value.OnTokenExpiredHandler == null && value.OnUserSubscribedHandler == null && value.OnUserUnsubscribedHandler == null && value.OnUserUpdatedHandler == null;
    }
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.twilio.chat']/class[@name='ChatClient']"
	[global::Android.Runtime.Register ("com/twilio/chat/ChatClient", DoNotGenerateAcw=true)]
	public partial class ChatClient : global::Java.Lang.Object {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.twilio.chat']/class[@name='ChatClient.ConnectionState']"
		[global::Android.Runtime.Register ("com/twilio/chat/ChatClient$ConnectionState", DoNotGenerateAcw=true)]
		public sealed class ClientConnectionState : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.twilio.chat']/class[@name='ChatClient.ConnectionState']/field[@name='CONNECTED']"
			[Register ("CONNECTED")]
			public static global::Com.Twilio.Chat.ChatClient.ClientConnectionState Connected {
				get {
					// The id names the Java static field, followed by its JNI type descriptor; the
					// value is fetched from Java on every access, not cached.
					const string __id = "CONNECTED.Lcom/twilio/chat/ChatClient$ConnectionState;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					// TransferLocalRef hands the fetched local reference to the returned wrapper,
					// which then owns it.
					return global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.ChatClient.ClientConnectionState> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Lookup table for this Java enum class; the static field access above goes through
			/// it.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/twilio/chat/ChatClient$ConnectionState", typeof (ClientConnectionState));

			/// <summary>
			/// Handle of the Java class, resolved through the peer-members table.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// The constructor is internal, so instances come only from wrapping existing Java enum
			/// values such as the Connected field.
			/// </summary>
			internal ClientConnectionState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.twilio.chat']/class[@name='ChatClient.SynchronizationStatus']"
		[global::Android.Runtime.Register ("com/twilio/chat/ChatClient$SynchronizationStatus", DoNotGenerateAcw=true)]
		public sealed class SynchronizationStatus : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.twilio.chat']/class[@name='ChatClient.SynchronizationStatus']/field[@name='COMPLETED']"
			[Register ("COMPLETED")]
			public static global::Com.Twilio.Chat.ChatClient.SynchronizationStatus Completed {
				get {
					// Same pattern as Connected: the COMPLETED static field is looked up by name
					// and descriptor on each access.
					const string __id = "COMPLETED.Lcom/twilio/chat/ChatClient$SynchronizationStatus;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.ChatClient.SynchronizationStatus> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/twilio/chat/ChatClient$SynchronizationStatus", typeof (SynchronizationStatus));

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal so that values come only from Java, never from managed construction.
			/// </summary>
			internal SynchronizationStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <summary>
		/// The peer-members table for the outer client class, keyed by its JNI class name and used
		/// by the overrides below.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/twilio/chat/ChatClient", typeof (ChatClient));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object reference; the transfer flag decides whether this wrapper
		/// takes ownership of that reference.
		/// </summary>
		protected ChatClient (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
