/*
 * Adapts Java listener callbacks to .NET events. Java calls one of nine listener methods on this
 * peer object. Each method reads its matching handler field and, if that field is set, raises it
 * with the stored sender and a new event-args object built from the callback's arguments.
 * `__IsEmpty` reports whether all nine handler fields are null. The three event-args classes here
 * only hold the values they are given.
 */
using System;
using Java.Lang;
using Android.Runtime;
using Com.Twilio.Chat;

namespace Com.Twilio.Chat
{
	/// <summary>
	/// Holds the channel passed in, unchecked, so `Channel` may be null if Java passed null.
	/// </summary>
	public class SynchronizationChangedEventArgs : System.EventArgs {
		Channel channel;
		public SynchronizationChangedEventArgs (Channel channel)
		{
			this.channel = channel;
		}

		public Channel Channel { 
			get { return channel; }
		}
	}

	/// <summary>
	/// Carries both the channel and the member for the typing-ended callback.
	/// </summary>
	public class TypingEndedEventArgs : System.EventArgs {
		Channel channel;
		Member member;
		public TypingEndedEventArgs (Channel channel, Member member)
		{
			this.channel = channel;
			this.member = member;
		}

		public Channel Channel { 
			get { return channel; }
		}

		public Member Member { 
			get { return member; }
		}
	}

	public class TypingStartedEventArgs : System.EventArgs {
		Channel channel;
		Member member;
		public TypingStartedEventArgs (Channel channel, Member member)
		{
			this.channel = channel;
			this.member = member;
		}

		public Channel Channel { 
			get { return channel; }
		}

		public Member Member { 
			get { return member; }
		}
	}
	

	/// <summary>
	/// Ties this class to the named Java class, so Java callbacks reach these methods.
	/// </summary>
	[Register ("mono/com/twilio/chat/ChannelListenerImplementor")]
	internal sealed class IChannelListenerImplementor : Java.Lang.Object, IChannelListener
	{

		/// <summary>
		/// Passed as the first argument to every handler call; it is set once, in the constructor.
		/// </summary>
		object sender;
		/// <summary>
		/// When a handler field is null, the matching callback does nothing.
		/// </summary>
		public EventHandler<MemberAddedEventArgs> OnMemberAddedHandler;
		public EventHandler<MemberDeletedEventArgs> OnMemberDeletedHandler;
		public EventHandler<MemberUpdatedEventArgs> OnMemberUpdatedHandler;
		public EventHandler<MessageAddedEventArgs> OnMessageAddedHandler;
		public EventHandler<MessageDeletedEventArgs> OnMessageDeletedHandler;
		public EventHandler<MessageUpdatedEventArgs> OnMessageUpdatedHandler;
		public EventHandler<SynchronizationChangedEventArgs> OnSynchronizationChangedHandler;
		public EventHandler<TypingEndedEventArgs> OnTypingEndedHandler;
		public EventHandler<TypingStartedEventArgs> OnTypingStartedHandler;

		public IChannelListenerImplementor (object sender)
			: base (
				JNIEnv.StartCreateInstance ("mono/com/twilio/chat/ChannelListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			// Must run after the base constructor, because `Handle` is only valid once the base
			// has taken over the local reference from `StartCreateInstance`.
			JNIEnv.FinishCreateInstance (Handle, "()V");
			this.sender = sender;
		}

		public void OnMemberAdded (Member member)
		{
			// Reading the field into a local once means a handler removed between the null check
			// and the call cannot cause a null invocation.
			var __h = OnMemberAddedHandler;
			if (__h != null)
				__h (sender, new MemberAddedEventArgs (member));
		}

		public void OnMemberDeleted (Member member)
		{
			var __h = OnMemberDeletedHandler;
			if (__h != null)
				__h (sender, new MemberDeletedEventArgs (member));
		}

		public void OnMemberUpdated (Member member, Member.UpdateReason reason)
		{
			var __h = OnMemberUpdatedHandler;
			if (__h != null)
				__h (sender, new MemberUpdatedEventArgs (member, reason));
		}

		public void OnMessageAdded (Message message)
		{
			var __h = OnMessageAddedHandler;
			if (__h != null)
				__h (sender, new MessageAddedEventArgs (message));
		}

		public void OnMessageDeleted (Message message)
		{
			var __h = OnMessageDeletedHandler;
			if (__h != null)
				__h (sender, new MessageDeletedEventArgs (message));
		}

		public void OnMessageUpdated (Message message, Message.UpdateReason reason)
		{
			var __h = OnMessageUpdatedHandler;
			if (__h != null)
				__h (sender, new MessageUpdatedEventArgs (message, reason));
		}

		public void OnSynchronizationChanged (Channel channel)
		{
			var __h = OnSynchronizationChangedHandler;
			if (__h != null)
				__h (sender, new SynchronizationChangedEventArgs (channel));
		}

		public void OnTypingEnded (Channel channel, Member member)
		{
			var __h = OnTypingEndedHandler;
			if (__h != null)
				__h (sender, new TypingEndedEventArgs (channel, member));
		}

		public void OnTypingStarted (Channel channel, Member member)
		{
			var __h = OnTypingStartedHandler;
			if (__h != null)
				__h (sender, new TypingStartedEventArgs (channel, member));
		}

		/// <summary>
		/// True only when every one of the nine handler fields is null. A null `value` throws
		/// `NullReferenceException`.
		/// </summary>
		internal static bool __IsEmpty (IChannelListenerImplementor value)
		{
			return value.OnMemberAddedHandler == null && value.OnMemberDeletedHandler == null && value.OnMemberUpdatedHandler == null && value.OnMessageAddedHandler == null && value.OnMessageDeletedHandler == null && value.OnMessageUpdatedHandler == null && value.OnSynchronizationChangedHandler == null && value.OnTypingEndedHandler == null && value.OnTypingStartedHandler == null;
		}
	}
}
