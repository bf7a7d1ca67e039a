/*
 * Exercises the Twilio Chat Android bindings against JavaSide, which records each JNI call,
 * constructor and delivered callback in the JavaLog opened by JavaSide.Record. Managed listeners
 * written here get Java callbacks through JavaSide.Deliver by method name and JNI signature and
 * note what they saw. Java-created objects are wrapped by FromJava and called through their
 * bindings, so the logged names, signatures, instances and arguments can be checked. Each test
 * opens its own log with using.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Com.Twilio.Chat;
using Com.Twilio.Chat.Internal;
using Xunit;

namespace Velteno.Tests
{
	// Twilio.Chat.Android on the Mono.Android stand-in: its public calls, the JNI calls they record and the
	// Java callbacks delivered to managed listeners through their [Register] connectors.
	public class TwilioChatTests
	{
		/// <summary>
		/// A new Java object of the given class is wrapped in a managed peer; TransferLocalRef
		/// hands the fresh local reference over to that peer.
		/// </summary>
		static T FromJava<T> (string javaClass) where T : class, IJavaObject =>
			Java.Lang.Object.GetObject<T> (JavaSide.NewObject (javaClass), JniHandleOwnership.TransferLocalRef);

		/// <summary>
		/// Single fails unless exactly one recorded call has that name.
		/// </summary>
		static JavaCall Call (JavaLog log, string name) => log.Calls.Single (c => c.Name == name);

		[Fact]
		public void ChatClientListener_GetsClientEvents_AndJavaListenersAreCalledThroughTheInvoker ()
		{
			using var log = JavaSide.Record ();
			var listener = new ClientListener ();
			var channel = FromJava<Channel> ("com/twilio/chat/Channel");

			// Deliver calls the listener's registered connector by Java method name and signature,
			// passing managed enum and object values as Java would.
			JavaSide.Deliver (listener, "onClientSynchronization", "(Lcom/twilio/chat/ChatClient$SynchronizationStatus;)V", ChatClient.SynchronizationStatus.Completed);
			JavaSide.Deliver (listener, "onConnectionStateChange", "(Lcom/twilio/chat/ChatClient$ConnectionState;)V", ChatClient.ClientConnectionState.Connected);
			JavaSide.Deliver (listener, "onChannelUpdated", "(Lcom/twilio/chat/Channel;Lcom/twilio/chat/Channel$UpdateReason;)V", channel, Channel.UpdateReason.Attributes);
			JavaSide.Deliver (listener, "onNewMessageNotification", "(Ljava/lang/String;Ljava/lang/String;J)V", "CH01", "IM07", 7L);
			JavaSide.Deliver (listener, "onTokenAboutToExpire", "()V");

			// Seen keeps delivery order; the notification entry joins channel, message and index,
			// so "CH01", "IM07" and 7 give "CH01/IM07#7".
			Assert.Equal (new [] { "sync", "connected", "updated", "CH01/IM07#7", "token" }, listener.Seen);
			// The delivered channel reaches the listener as the same managed peer FromJava
			// created, not as a new wrapper.
			Assert.Same (channel, listener.Channel);
			Assert.Same (Channel.UpdateReason.Attributes, listener.Reason);
			// Each of the five deliveries is recorded once as a callback.
			Assert.Equal (5, log.Callbacks.Count);

			// A listener Java hands over is called through JNI
			var javaListener = FromJava<IChatClientListener> ("com/twilio/chat/ChatClientListener");
			// Both calls go through the binding into Java and are logged with their arguments.
			javaListener.OnAddedToChannelNotification ("CH09");
			javaListener.OnChannelAdded (channel);
			Assert.Equal (new object [] { "CH09" }, Call (log, "onAddedToChannelNotification").Arguments);
			Assert.Same (channel, Call (log, "onChannelAdded").Arguments [0]);
		}

		[Fact]
		public void ChannelListener_GetsMemberMessageAndTypingEvents ()
		{
			using var log = JavaSide.Record ();
			var listener = new RoomListener ();
			var channel = FromJava<Channel> ("com/twilio/chat/Channel");
			var member = FromJava<Member> ("com/twilio/chat/Member");
			var message = FromJava<Message> ("com/twilio/chat/Message");

			JavaSide.Deliver (listener, "onMemberUpdated", "(Lcom/twilio/chat/Member;Lcom/twilio/chat/Member$UpdateReason;)V", member, Member.UpdateReason.Attributes);
			JavaSide.Deliver (listener, "onMessageUpdated", "(Lcom/twilio/chat/Message;Lcom/twilio/chat/Message$UpdateReason;)V", message, Message.UpdateReason.Body);
			JavaSide.Deliver (listener, "onTypingStarted", "(Lcom/twilio/chat/Channel;Lcom/twilio/chat/Member;)V", channel, member);

			Assert.Equal (new [] { "member attributes", "message body", "typing" }, listener.Seen);
			Assert.Same (member, listener.Member);
			Assert.Same (channel, listener.Channel);

			var javaListener = FromJava<IChannelListener> ("com/twilio/chat/ChannelListener");
			javaListener.OnMessageAdded (message);
			Assert.Same (message, Call (log, "onMessageAdded").Arguments [0]);
		}

		[Fact]
		public void ChannelDescriptor_IsReadFromJava_AndOpensItsChannelThroughACallback ()
		{
			using var log = JavaSide.Record ();
			var descriptor = FromJava<ChannelDescriptor> ("com/twilio/chat/ChannelDescriptor");

			// Each property read is its own Java getter call, logged in read order with the
			// descriptor as its instance.
			_ = descriptor.Sid;
			_ = descriptor.MembersCount;
			_ = descriptor.Status;
			Assert.Equal (new [] { "getSid", "getMembersCount", "getStatus" }, log.Calls.Select (c => c.Name));
			Assert.All (log.Calls, c => Assert.Same (descriptor, c.Instance));

			var opened = new ChannelOpened ();
			// The managed callback itself is passed as the argument to Java's getChannel.
			descriptor.GetChannel (opened);
			Assert.Same (opened, Call (log, "getChannel").Arguments [0]);
			var channel = FromJava<Channel> ("com/twilio/chat/Channel");
			// Java's callback is generic, so onSuccess is delivered with an Object signature, and
			// the override still receives a Channel.
			JavaSide.Deliver (opened, "onSuccess", "(Ljava/lang/Object;)V", channel);
			Assert.Same (channel, opened.Channel);
		}

		[Fact]
		public void Members_AreAddedAndRemoved_AndJavaReportsToTheStatusListener ()
		{
			using var log = JavaSide.Record ();
			var members = FromJava<Members> ("com/twilio/chat/Members");
			var member = FromJava<Member> ("com/twilio/chat/Member");
			var status = new Status ();

			members.AddByIdentity ("bob", status);
			members.Remove (member, status);
			members.GetMember ("carol");

			// Each member call is logged with its arguments in order, the status listener
			// included.
			Assert.Equal (new object [] { "bob", status }, Call (log, "addByIdentity").Arguments);
			Assert.Equal (new object [] { member, status }, Call (log, "remove").Arguments);
			Assert.Equal (new object [] { "carol" }, Call (log, "getMember").Arguments);
			JavaSide.Deliver (status, "onSuccess", "()V");
			// This ErrorInfo takes two codes and a message; Seen records onSuccess and onError in
			// delivery order.
			JavaSide.Deliver (status, "onError", "(Lcom/twilio/chat/ErrorInfo;)V", new ErrorInfo (404, 50400, "Member not found"));
			Assert.Equal (new [] { "success", "error" }, status.Seen);
		}

		[Fact]
		public void User_FriendlyNameAndAttributes_AreSet_AndDisposeReleasesTheJavaUser ()
		{
			using var log = JavaSide.Record ();
			var user = FromJava<User> ("com/twilio/chat/User");
			var attributes = FromJava<JsonAttributes> ("com/twilio/chat/Attributes");
			var status = new Status ();

			user.SetFriendlyName ("Dr. Ada", status);
			user.SetAttributes (attributes, status);
			user.Dispose ();

			Assert.Equal (new object [] { "Dr. Ada", status }, Call (log, "setFriendlyName").Arguments);
			Assert.Equal (new object [] { attributes, status }, Call (log, "setAttributes").Arguments);
			// Dispose on User is bound to Java's dispose method, so it is logged as that call and
			// the handle is still non-zero afterwards.
			Assert.Equal ("()V", Call (log, "dispose").Signature);
			Assert.NotEqual (IntPtr.Zero, user.Handle);
		}

		[Fact]
		public void NotificationPayload_IsBuiltFromABundleOrFromTheMessageData ()
		{
			using var log = JavaSide.Record ();
			var bundle = FromJava<Bundle> ("android/os/Bundle");
			var data = new Dictionary<string, string> { ["channel_id"] = "CH01", ["author"] = "dr.ada" };

			// The payload built from the bundle is discarded; only its constructor call is
			// checked.
			new NotificationPayload (bundle);
			var payload = new NotificationPayload (data);
			_ = payload.Author;

			// Both constructors are logged with kind new and told apart by their signatures.
			var created = log.Calls.Where (c => c.Kind == "new").ToList ();
			Assert.Equal (new [] { "(Landroid/os/Bundle;)V", "(Ljava/util/Map;)V" }, created.Select (c => c.Signature));
			Assert.Same (bundle, created [0].Arguments [0]);
			// The dictionary reaches Java as one Map argument holding the same keys and values.
			Assert.Equal (data.ToDictionary (p => (object) p.Key, p => (object) p.Value), (IDictionary<object, object>) created [1].Arguments [0]);
			// Reading Author is a getAuthor call made on the payload itself.
			Assert.Same (payload, Call (log, "getAuthor").Instance);
		}

		[Fact]
		public void Paginator_RequestsTheNextPage_AndGetsItAsAPaginator ()
		{
			using var log = JavaSide.Record ();
			var page = FromJava<InternalPaginator> ("com/twilio/chat/Paginator");
			var listener = new NextPage ();

			page.RequestNextPage (listener);

			Assert.Same (listener, Call (log, "requestNextPage").Arguments [0]);
			var next = JavaSide.NewObject ("com/twilio/chat/Paginator");
			// The next page is delivered as a plain Java object; the override receives a peer
			// whose Java class is still Paginator.
			JavaSide.Deliver (listener, "onSuccess", "(Ljava/lang/Object;)V", next);
			Assert.Equal ("com/twilio/chat/Paginator", JavaSide.ClassOf (listener.Page.Handle));
		}

		[Fact]
		public void ProgressStatusAndErrorInfo_CarryCompletionProgressAndErrors ()
		{
			using var log = JavaSide.Record ();
			var progress = new Progress ();
			JavaSide.Deliver (progress, "onStarted", "()V");
			JavaSide.Deliver (progress, "onProgress", "(J)V", 2048L);
			JavaSide.Deliver (progress, "onCompleted", "(Ljava/lang/String;)V", "ME01");
			// Progress callbacks are recorded in order, with the byte count 2048 stored as text.
			Assert.Equal (new [] { "started", "2048", "ME01" }, progress.Seen);

			// A StatusListener that leaves onError alone hands it on to Java's own
			var quiet = new QuietStatus ();
			var error = new ErrorInfo (50107, "Token expired");
			JavaSide.Deliver (quiet, "onError", "(Lcom/twilio/chat/ErrorInfo;)V", error);
			// With no managed override, the delivered onError goes on to the Java implementation,
			// which the log records as a call carrying the same ErrorInfo.
			Assert.Same (error, Call (log, "onError").Arguments [0]);
			// The two-argument ErrorInfo constructor is logged once with its code and message.
			Assert.Equal (new object [] { 50107, "Token expired" }, log.Calls.Single (c => c.Kind == "new" && c.Class == "com/twilio/chat/ErrorInfo").Arguments);
		}

		[Fact]
		public void Utils_AskJavaForDeviceAndAppInfo_AndListenerExceptionWrapsItsCause ()
		{
			using var log = JavaSide.Record ();
			var context = new PhoneContext ();

			_ = Com.Twilio.Chat.Internal.Utils.DeviceName;
			Com.Twilio.Chat.Internal.Utils.GetAppVersion (context);
			Com.Twilio.Chat.Internal.Utils.ToMap (FromJava<Org.Json.JSONObject> ("org/json/JSONObject"));
			// Each Utils member is a static Java call, logged in the order used.
			Assert.Equal (new [] { "getDeviceName", "getAppVersion", "toMap" }, log.Calls.Select (c => c.Name));
			Assert.All (log.Calls, c => Assert.Equal ("static", c.Kind));
			Assert.Same (context, Call (log, "getAppVersion").Arguments [0]);

			var cause = new Cause ();
			var wrapped = new ListenerException (cause);
			// Building the exception passes the cause to Java as the first argument of the last
			// logged call.
			Assert.Same (cause, log.Calls.Last ().Arguments [0]);
			// The wrapper's handle belongs to a Java ListenerException.
			Assert.Equal ("com/twilio/chat/ListenerException", JavaSide.ClassOf (wrapped.Handle));
		}

		/// <summary>
		/// Records the five events the first test delivers; the other interface methods are left
		/// empty, since a C# class must implement them all.
		/// </summary>
		sealed class ClientListener : Java.Lang.Object, IChatClientListener
		{
			public readonly List<string> Seen = new List<string> ();
			/// <summary>
			/// The last channel and reason passed to OnChannelUpdated, kept so the test can check
			/// their identity.
			/// </summary>
			public Channel Channel;
			public Channel.UpdateReason Reason;

			/// <summary>
			/// Any status other than Completed is recorded as "?", so a wrong enum mapping shows up
			/// in Seen.
			/// </summary>
			public void OnClientSynchronization (ChatClient.SynchronizationStatus status) => Seen.Add (status == ChatClient.SynchronizationStatus.Completed ? "sync" : "?");
			public void OnConnectionStateChange (ChatClient.ClientConnectionState state) => Seen.Add (state == ChatClient.ClientConnectionState.Connected ? "connected" : "?");
			public void OnChannelUpdated (Channel channel, Channel.UpdateReason reason) { Channel = channel; Reason = reason; Seen.Add ("updated"); }
			public void OnNewMessageNotification (string channelSid, string messageSid, long messageIndex) => Seen.Add ($"{channelSid}/{messageSid}#{messageIndex}");
			public void OnTokenAboutToExpire () => Seen.Add ("token");
			public void OnAddedToChannelNotification (string channelSid) { }
			public void OnChannelAdded (Channel channel) { }
			public void OnChannelDeleted (Channel channel) { }
			public void OnChannelInvited (Channel channel) { }
			public void OnChannelJoined (Channel channel) { }
			public void OnChannelSynchronizationChange (Channel channel) { }
			public void OnError (ErrorInfo errorInfo) { }
			public void OnInvitedToChannelNotification (string channelSid) { }
			public void OnNotificationFailed (ErrorInfo errorInfo) { }
			public void OnNotificationSubscribed () { }
			public void OnRemovedFromChannelNotification (string channelSid) { }
			public void OnTokenExpired () { }
			public void OnUserSubscribed (User user) { }
			public void OnUserUnsubscribed (User user) { }
			public void OnUserUpdated (User user, User.UpdateReason reason) { }
		}

		sealed class RoomListener : Java.Lang.Object, IChannelListener
		{
			public readonly List<string> Seen = new List<string> ();
			public Member Member;
			public Channel Channel;

			/// <summary>
			/// Stores the member for OnTypingStarted to compare with; any reason other than
			/// Attributes is recorded as "?".
			/// </summary>
			public void OnMemberUpdated (Member member, Member.UpdateReason reason) { Member = member; Seen.Add (reason == Member.UpdateReason.Attributes ? "member attributes" : "?"); }
			public void OnMessageUpdated (Message message, Message.UpdateReason reason) => Seen.Add (reason == Message.UpdateReason.Body ? "message body" : "?");
			/// <summary>
			/// The entry is "typing" only when the member is the same object stored by an earlier
			/// OnMemberUpdated, so the member update must be delivered first.
			/// </summary>
			public void OnTypingStarted (Channel channel, Member member) { Channel = channel; Seen.Add (member == Member ? "typing" : "?"); }
			public void OnMemberAdded (Member member) { }
			public void OnMemberDeleted (Member member) { }
			public void OnMessageAdded (Message message) { }
			public void OnMessageDeleted (Message message) { }
			public void OnSynchronizationChanged (Channel channel) { }
			public void OnTypingEnded (Channel channel, Member member) { }
		}

		/// <summary>
		/// Keeps the channel passed to the generic success callback.
		/// </summary>
		sealed class ChannelOpened : CallbackListener<Channel>
		{
			public Channel Channel;
			public override void OnSuccess (Channel channel) => Channel = channel;
		}

		/// <summary>
		/// Keeps the page passed to the success callback.
		/// </summary>
		sealed class NextPage : CallbackListener<InternalPaginator>
		{
			public InternalPaginator Page;
			public override void OnSuccess (InternalPaginator page) => Page = page;
		}

		sealed class Status : StatusListener
		{
			public readonly List<string> Seen = new List<string> ();
			public override void OnSuccess () => Seen.Add ("success");
			/// <summary>
			/// A null error is recorded as "?" rather than "error".
			/// </summary>
			public override void OnError (ErrorInfo errorInfo) => Seen.Add (errorInfo == null ? "?" : "error");
		}

		/// <summary>
		/// Overrides only OnSuccess, leaving OnError to the base listener.
		/// </summary>
		sealed class QuietStatus : StatusListener
		{
			public override void OnSuccess () { }
		}

		sealed class Progress : ProgressListener
		{
			public readonly List<string> Seen = new List<string> ();
			public override void OnStarted () => Seen.Add ("started");
			public override void OnProgress (long bytes) => Seen.Add (bytes.ToString ());
			public override void OnCompleted (string mediaSid) => Seen.Add (mediaSid);
		}

		/// <summary>
		/// An empty Context subclass, passed only so its identity can be checked on the Java call.
		/// </summary>
		sealed class PhoneContext : Context
		{
		}

		sealed class Cause : Java.Lang.Throwable
		{
			/// <summary>
			/// Wraps a new Java IllegalStateException, taking over its local reference.
			/// </summary>
			public Cause () : base (JavaSide.NewObject ("java/lang/IllegalStateException"), JniHandleOwnership.TransferLocalRef)
			{
			}
		}
	}
}
