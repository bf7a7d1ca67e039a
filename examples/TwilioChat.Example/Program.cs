/*
 * Exercises the Twilio chat binding without a device. Each scene builds managed listeners and gets
 * SDK objects by creating them on the Java side and wrapping their handles. It then plays Java's
 * callbacks into those listeners with JavaSide.Deliver. The recording opens before any scene so
 * that the binding's calls into Java fall inside it. The using declaration keeps it open until its
 * call and callback lists are printed at the end.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using Com.Twilio.Chat;

// Drives Twilio.Chat.Android on the Mono.Android stand-in: every call into Java is recorded, and Java's
// callbacks are delivered to managed listeners through their [Register] connectors. Objects the chat SDK
// would hand over (channels, members, users, paginators) are made on the Java side first.
using var log = JavaSide.Record ();
// Wraps a newly made Java object of the given JNI class name as T. TransferLocalRef hands the
// local reference to the wrapper, so callers never release it themselves.
T FromJava<T> (string javaClass) where T : class, IJavaObject =>
	Java.Lang.Object.GetObject<T> (JavaSide.NewObject (javaClass), JniHandleOwnership.TransferLocalRef);

// Chat client events: the client synchronizes, connects, joins a channel and sees it updated
var client = new PrintingClientListener ();
// One channel object serves both the join and the update events below.
var channel = FromJava<Channel> ("com/twilio/chat/Channel");
// Deliver chooses the listener's connector by Java method name and JNI signature. The enum value
// becomes the Java argument, so this prints "client synchronization: completed".
JavaSide.Deliver (client, "onClientSynchronization", "(Lcom/twilio/chat/ChatClient$SynchronizationStatus;)V", ChatClient.SynchronizationStatus.Completed);
// The Java enum is ChatClient$ConnectionState, but it is bound as
// ChatClient.ClientConnectionState, which is the type the listener compares against.
JavaSide.Deliver (client, "onConnectionStateChange", "(Lcom/twilio/chat/ChatClient$ConnectionState;)V", ChatClient.ClientConnectionState.Connected);
JavaSide.Deliver (client, "onChannelJoined", "(Lcom/twilio/chat/Channel;)V", channel);
JavaSide.Deliver (client, "onChannelUpdated", "(Lcom/twilio/chat/Channel;Lcom/twilio/chat/Channel$UpdateReason;)V", channel, Channel.UpdateReason.Attributes);
// The trailing J in the signature is a Java long, so the index is passed as 7L. This prints "new
// message IM07 #7 in CH01".
JavaSide.Deliver (client, "onNewMessageNotification", "(Ljava/lang/String;Ljava/lang/String;J)V", "CH01", "IM07", 7L);

// Channel events: a member joins and starts typing, a message arrives
var room = new PrintingChannelListener ();
var member = FromJava<Member> ("com/twilio/chat/Member");
// The same member is then passed as the typist, next to the channel from the client scene.
JavaSide.Deliver (room, "onMemberAdded", "(Lcom/twilio/chat/Member;)V", member);
JavaSide.Deliver (room, "onTypingStarted", "(Lcom/twilio/chat/Channel;Lcom/twilio/chat/Member;)V", channel, member);
JavaSide.Deliver (room, "onMessageUpdated", "(Lcom/twilio/chat/Message;Lcom/twilio/chat/Message$UpdateReason;)V", FromJava<Message> ("com/twilio/chat/Message"), Message.UpdateReason.Body);

// A push notification read from a Bundle and from the message's data
var fromBundle = new NotificationPayload (FromJava<Bundle> ("android/os/Bundle"));
// The keys are the raw push data fields. How they map to Author, ChannelSid and Body is left to
// NotificationPayload.
var fromData = new NotificationPayload (new Dictionary<string, string> { ["channel_id"] = "CH01", ["author"] = "dr.ada", ["twi_body"] = "See you at 3" });
// Each property falls back to the text "null" when it gives null, as a Bundle just made on the
// Java side may carry no body.
Console.WriteLine ($"payload author: {fromData.Author ?? "null"}, channel: {fromData.ChannelSid ?? "null"}, bundle payload body: {fromBundle.Body ?? "null"}");

// Members added and removed, Java reporting each outcome to the StatusListener
var members = FromJava<Members> ("com/twilio/chat/Members");
// One status listener takes the outcome of every members and user call below.
var status = new PrintingStatus ();
// Each SDK call is followed by a Deliver that plays Java's reply to it: success for the add, an
// ErrorInfo for the removal.
members.AddByIdentity ("bob", status);
JavaSide.Deliver (status, "onSuccess", "()V");
members.Remove (member, status);
JavaSide.Deliver (status, "onError", "(Lcom/twilio/chat/ErrorInfo;)V", new ErrorInfo (404, 50400, "Member not found"));

// A user's friendly name and attributes
var user = FromJava<User> ("com/twilio/chat/User");
Console.WriteLine ($"user: {user.Identity ?? "null"}, friendly name: {user.FriendlyName ?? "null"}, online: {user.IsOnline}");
// No reply is delivered for these two calls, so they show only among the recorded calls and print
// no status line.
user.SetFriendlyName ("Dr. Ada Lovelace", status);
user.SetAttributes (FromJava<JsonAttributes> ("com/twilio/chat/Attributes"), status);

// A paginator page and the next one
var page = FromJava<InternalPaginator> ("com/twilio/chat/Paginator");
Console.WriteLine ($"page size: {page.PageSize}, has next page: {page.HasNextPage}");
var next = new NextPage ();
page.RequestNextPage (next);
// CallbackListener is generic, so after Java's type erasure its onSuccess takes java.lang.Object.
// That erased signature is what selects the connector here.
JavaSide.Deliver (next, "onSuccess", "(Ljava/lang/Object;)V", FromJava<InternalPaginator> ("com/twilio/chat/Paginator"));

// Printed last, so the lists hold everything the scenes above did.
Console.WriteLine ("Calls recorded:");
foreach (var call in log.Calls)
	Console.WriteLine ("  " + call);
Console.WriteLine ("Callbacks delivered:");
foreach (var callback in log.Callbacks)
	Console.WriteLine ("  " + callback);

/// <summary>
/// Prints only for the five events the client scene delivers. The empty members exist because
/// IChatClientListener requires them.
/// </summary>
sealed class PrintingClientListener : Java.Lang.Object, IChatClientListener
{
	public void OnClientSynchronization (ChatClient.SynchronizationStatus status) =>
		Console.WriteLine ("client synchronization: " + (status == ChatClient.SynchronizationStatus.Completed ? "completed" : "other"));
	public void OnConnectionStateChange (ChatClient.ClientConnectionState state) =>
		Console.WriteLine ("connection: " + (state == ChatClient.ClientConnectionState.Connected ? "connected" : "other"));
	public void OnChannelJoined (Channel channel) => Console.WriteLine ("joined " + JavaSide.ClassOf (channel.Handle));
	public void OnChannelUpdated (Channel channel, Channel.UpdateReason reason) =>
		Console.WriteLine ("channel updated: " + (reason == Channel.UpdateReason.Attributes ? "attributes" : "other"));
	public void OnNewMessageNotification (string channelSid, string messageSid, long messageIndex) =>
		Console.WriteLine ($"new message {messageSid} #{messageIndex} in {channelSid}");
	public void OnAddedToChannelNotification (string channelSid) { }
	public void OnChannelAdded (Channel channel) { }
	public void OnChannelDeleted (Channel channel) { }
	public void OnChannelInvited (Channel channel) { }
	public void OnChannelSynchronizationChange (Channel channel) { }
	public void OnError (ErrorInfo errorInfo) { }
	public void OnInvitedToChannelNotification (string channelSid) { }
	public void OnNotificationFailed (ErrorInfo errorInfo) { }
	public void OnNotificationSubscribed () { }
	public void OnRemovedFromChannelNotification (string channelSid) { }
	public void OnTokenAboutToExpire () { }
	public void OnTokenExpired () { }
	public void OnUserSubscribed (User user) { }
	public void OnUserUnsubscribed (User user) { }
	public void OnUserUpdated (User user, User.UpdateReason reason) { }
}

/// <summary>
/// Like the client listener, it prints for the three events delivered above and leaves the rest
/// empty.
/// </summary>
sealed class PrintingChannelListener : Java.Lang.Object, IChannelListener
{
	public void OnMemberAdded (Member member) => Console.WriteLine ("member added: " + JavaSide.ClassOf (member.Handle));
	public void OnTypingStarted (Channel channel, Member member) => Console.WriteLine ("member typing");
	public void OnMessageUpdated (Message message, Message.UpdateReason reason) =>
		Console.WriteLine ("message updated: " + (reason == Message.UpdateReason.Body ? "body" : "other"));
	public void OnMemberDeleted (Member member) { }
	public void OnMemberUpdated (Member member, Member.UpdateReason reason) { }
	public void OnMessageAdded (Message message) { }
	public void OnMessageDeleted (Message message) { }
	public void OnSynchronizationChanged (Channel channel) { }
	public void OnTypingEnded (Channel channel, Member member) { }
}

/// <summary>
/// The error line leaves out the ErrorInfo's codes and message. It shows only that the error
/// arrived.
/// </summary>
sealed class PrintingStatus : StatusListener
{
	public override void OnSuccess () => Console.WriteLine ("status: success");
	public override void OnError (ErrorInfo errorInfo) => Console.WriteLine ("status: error delivered");
}

/// <summary>
/// Receives the next page already typed as InternalPaginator and prints the Java class behind its
/// handle.
/// </summary>
sealed class NextPage : CallbackListener<InternalPaginator>
{
	public override void OnSuccess (InternalPaginator page) => Console.WriteLine ("next page received: " + JavaSide.ClassOf (page.Handle));
}
