/*
 * Lets managed code hold a Java object that implements com.twilio.chat.ChannelListener and call it
 * through IChannelListener. The constructor checks that the handle really is such an object, then
 * keeps a global reference to its concrete Java class in class_ref, which Dispose releases. Each
 * On... method looks up its Java method ID on that class once, caches it in a per-instance field,
 * and calls it with the arguments packed as JValues. The static n_ methods run the other way: Java
 * invokes them through the delegates from the matching Get...Handler methods, and they wrap the
 * raw handles as managed objects and forward to the managed listener.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Twilio.Chat {
	/// <summary>
	/// Binds to the existing Java interface; DoNotGenerateAcw means no Java wrapper class is
	/// produced for this type.
	/// </summary>
	[global::Android.Runtime.Register ("com/twilio/chat/ChannelListener", DoNotGenerateAcw=true)]
	internal class IChannelListenerInvoker : global::Java.Lang.Object, global::Com.Twilio.Chat.IChannelListener {
		/// <summary>
		/// Global reference to the concrete class of the wrapped object, not to the interface;
		/// method IDs are looked up on it, and this instance owns it until Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// The interface class itself, used only by Validate to check incoming handles.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the object's concrete class, not the interface class held by _members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Hides the base GetObject so callers get the handle back typed as IChannelListener;
		/// transfer decides who owns the reference afterwards.
		/// </summary>
		public static new global::Com.Twilio.Chat.IChannelListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChannelListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Rejects any object that does not implement ChannelListener, such as a Member handle,
			// naming its Java class in the message; a wrong handle therefore fails at
			// construction, not at the first call.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref)) {
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.twilio.chat.ChannelListener"));
			}
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Frees the global class reference once; zeroing it afterwards makes a second Dispose
			// skip the delete.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs inside the base call, so an invalid handle throws before any reference is
		/// stored.
		/// </summary>
		public IChannelListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass gives a local reference that ends with the current JNI frame, so it
			// is promoted to a global reference and the local one is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onMemberAdded_Lcom_twilio_chat_Member_;
#pragma warning disable 0169
		/// <summary>
		/// The callback delegate for onMemberAdded is built on first request and shared by all
		/// instances through the static field.
		/// </summary>
		static Delegate GetOnMemberAdded_Lcom_twilio_chat_Member_Handler ()
		{
			if (cb_onMemberAdded_Lcom_twilio_chat_Member_ == null)
				cb_onMemberAdded_Lcom_twilio_chat_Member_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnMemberAdded_Lcom_twilio_chat_Member_);
			return cb_onMemberAdded_Lcom_twilio_chat_Member_;
		}

		static void n_OnMemberAdded_Lcom_twilio_chat_Member_ (IntPtr jnienv, IntPtr native__this, IntPtr native_member)
		{
			// Both handles stay owned by the Java caller, hence DoNotTransfer; __this is the
			// managed listener behind the Java object, and the call is forwarded to it.
			global::Com.Twilio.Chat.IChannelListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChannelListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Twilio.Chat.Member member = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.Member> (native_member, JniHandleOwnership.DoNotTransfer);
			__this.OnMemberAdded (member);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached per instance, not statically, because class_ref can be a different concrete class
		/// for each wrapped object; IntPtr.Zero means not looked up yet.
		/// </summary>
		IntPtr id_onMemberAdded_Lcom_twilio_chat_Member_;
		public unsafe void OnMemberAdded (global::Com.Twilio.Chat.Member member)
		{
			// The lookup happens on the first call only; later calls reuse the stored ID.
			if (id_onMemberAdded_Lcom_twilio_chat_Member_ == IntPtr.Zero)
				id_onMemberAdded_Lcom_twilio_chat_Member_ = JNIEnv.GetMethodID (class_ref, "onMemberAdded", "(Lcom/twilio/chat/Member;)V");
			// One JValue per Java parameter, kept on the stack for the call; the member's Java
			// handle is what gets passed.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (member);
			// Calls the Java method on the wrapped object with the cached ID; the method returns
			// nothing.
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onMemberAdded_Lcom_twilio_chat_Member_, __args);
		}

		static Delegate cb_onMemberDeleted_Lcom_twilio_chat_Member_;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy, shared delegate pattern as onMemberAdded, here for onMemberDeleted.
		/// </summary>
		static Delegate GetOnMemberDeleted_Lcom_twilio_chat_Member_Handler ()
		{
			if (cb_onMemberDeleted_Lcom_twilio_chat_Member_ == null)
				cb_onMemberDeleted_Lcom_twilio_chat_Member_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnMemberDeleted_Lcom_twilio_chat_Member_);
			return cb_onMemberDeleted_Lcom_twilio_chat_Member_;
		}

		static void n_OnMemberDeleted_Lcom_twilio_chat_Member_ (IntPtr jnienv, IntPtr native__this, IntPtr native_member)
		{
			// Handles are borrowed from Java, as in the added case, and the deleted member is
			// forwarded unchanged.
			global::Com.Twilio.Chat.IChannelListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChannelListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Twilio.Chat.Member member = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.Member> (native_member, JniHandleOwnership.DoNotTransfer);
			__this.OnMemberDeleted (member);
		}
#pragma warning restore 0169

		IntPtr id_onMemberDeleted_Lcom_twilio_chat_Member_;
		public unsafe void OnMemberDeleted (global::Com.Twilio.Chat.Member member)
		{
			// Same lazy lookup as OnMemberAdded, for onMemberDeleted with the same one-argument
			// signature.
			if (id_onMemberDeleted_Lcom_twilio_chat_Member_ == IntPtr.Zero)
				id_onMemberDeleted_Lcom_twilio_chat_Member_ = JNIEnv.GetMethodID (class_ref, "onMemberDeleted", "(Lcom/twilio/chat/Member;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (member);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onMemberDeleted_Lcom_twilio_chat_Member_, __args);
		}

		static Delegate cb_onMemberUpdated_Lcom_twilio_chat_Member_Lcom_twilio_chat_Member_UpdateReason_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate for the two-argument onMemberUpdated, so the Action takes four pointers: env,
		/// this, member and reason.
		/// </summary>
		static Delegate GetOnMemberUpdated_Lcom_twilio_chat_Member_Lcom_twilio_chat_Member_UpdateReason_Handler ()
		{
			if (cb_onMemberUpdated_Lcom_twilio_chat_Member_Lcom_twilio_chat_Member_UpdateReason_ == null)
				cb_onMemberUpdated_Lcom_twilio_chat_Member_Lcom_twilio_chat_Member_UpdateReason_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnMemberUpdated_Lcom_twilio_chat_Member_Lcom_twilio_chat_Member_UpdateReason_);
			return cb_onMemberUpdated_Lcom_twilio_chat_Member_Lcom_twilio_chat_Member_UpdateReason_;
		}

		static void n_OnMemberUpdated_Lcom_twilio_chat_Member_Lcom_twilio_chat_Member_UpdateReason_ (IntPtr jnienv, IntPtr native__this, IntPtr native_member, IntPtr native_reason)
		{
			global::Com.Twilio.Chat.IChannelListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChannelListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Twilio.Chat.Member member = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.Member> (native_member, JniHandleOwnership.DoNotTransfer);
			// The reason handle is wrapped as a Member.UpdateReason peer, in the same way as
			// member.
			global::Com.Twilio.Chat.Member.UpdateReason reason = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.Member.UpdateReason> (native_reason, JniHandleOwnership.DoNotTransfer);
			__this.OnMemberUpdated (member, reason);
		}
#pragma warning restore 0169

		IntPtr id_onMemberUpdated_Lcom_twilio_chat_Member_Lcom_twilio_chat_Member_UpdateReason_;
		public unsafe void OnMemberUpdated (global::Com.Twilio.Chat.Member member, global::Com.Twilio.Chat.Member.UpdateReason reason)
		{
			// The $ in Member$UpdateReason is how JNI names the class UpdateReason nested inside
			// Member.
			if (id_onMemberUpdated_Lcom_twilio_chat_Member_Lcom_twilio_chat_Member_UpdateReason_ == IntPtr.Zero)
				id_onMemberUpdated_Lcom_twilio_chat_Member_Lcom_twilio_chat_Member_UpdateReason_ = JNIEnv.GetMethodID (class_ref, "onMemberUpdated", "(Lcom/twilio/chat/Member;Lcom/twilio/chat/Member$UpdateReason;)V");
			// Two JValues in signature order: member first, then reason.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (member);
			__args [1] = new JValue (reason);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onMemberUpdated_Lcom_twilio_chat_Member_Lcom_twilio_chat_Member_UpdateReason_, __args);
		}

		static Delegate cb_onMessageAdded_Lcom_twilio_chat_Message_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate for onMessageAdded, created once and reused like the member callbacks.
		/// </summary>
		static Delegate GetOnMessageAdded_Lcom_twilio_chat_Message_Handler ()
		{
			if (cb_onMessageAdded_Lcom_twilio_chat_Message_ == null)
				cb_onMessageAdded_Lcom_twilio_chat_Message_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnMessageAdded_Lcom_twilio_chat_Message_);
			return cb_onMessageAdded_Lcom_twilio_chat_Message_;
		}

		static void n_OnMessageAdded_Lcom_twilio_chat_Message_ (IntPtr jnienv, IntPtr native__this, IntPtr native_message)
		{
			// The message handle is borrowed from Java and wrapped as a Message peer before
			// forwarding.
			global::Com.Twilio.Chat.IChannelListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChannelListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Twilio.Chat.Message message = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.Message> (native_message, JniHandleOwnership.DoNotTransfer);
			__this.OnMessageAdded (message);
		}
#pragma warning restore 0169

		IntPtr id_onMessageAdded_Lcom_twilio_chat_Message_;
		public unsafe void OnMessageAdded (global::Com.Twilio.Chat.Message message)
		{
			// Looked up on class_ref with the signature (Lcom/twilio/chat/Message;)V on the first
			// call only.
			if (id_onMessageAdded_Lcom_twilio_chat_Message_ == IntPtr.Zero)
				id_onMessageAdded_Lcom_twilio_chat_Message_ = JNIEnv.GetMethodID (class_ref, "onMessageAdded", "(Lcom/twilio/chat/Message;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (message);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onMessageAdded_Lcom_twilio_chat_Message_, __args);
		}

		static Delegate cb_onMessageDeleted_Lcom_twilio_chat_Message_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate for onMessageDeleted, created once and shared by all instances.
		/// </summary>
		static Delegate GetOnMessageDeleted_Lcom_twilio_chat_Message_Handler ()
		{
			if (cb_onMessageDeleted_Lcom_twilio_chat_Message_ == null)
				cb_onMessageDeleted_Lcom_twilio_chat_Message_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnMessageDeleted_Lcom_twilio_chat_Message_);
			return cb_onMessageDeleted_Lcom_twilio_chat_Message_;
		}

		static void n_OnMessageDeleted_Lcom_twilio_chat_Message_ (IntPtr jnienv, IntPtr native__this, IntPtr native_message)
		{
			// Same borrowing of both handles as the other callbacks; the deleted message is
			// forwarded unchanged.
			global::Com.Twilio.Chat.IChannelListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChannelListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Twilio.Chat.Message message = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.Message> (native_message, JniHandleOwnership.DoNotTransfer);
			__this.OnMessageDeleted (message);
		}
#pragma warning restore 0169

		IntPtr id_onMessageDeleted_Lcom_twilio_chat_Message_;
		public unsafe void OnMessageDeleted (global::Com.Twilio.Chat.Message message)
		{
			// Per-instance ID cache for onMessageDeleted, filled on the first call.
			if (id_onMessageDeleted_Lcom_twilio_chat_Message_ == IntPtr.Zero)
				id_onMessageDeleted_Lcom_twilio_chat_Message_ = JNIEnv.GetMethodID (class_ref, "onMessageDeleted", "(Lcom/twilio/chat/Message;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (message);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onMessageDeleted_Lcom_twilio_chat_Message_, __args);
		}

		static Delegate cb_onMessageUpdated_Lcom_twilio_chat_Message_Lcom_twilio_chat_Message_UpdateReason_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate for the two-argument onMessageUpdated, taking env, this, message and reason.
		/// </summary>
		static Delegate GetOnMessageUpdated_Lcom_twilio_chat_Message_Lcom_twilio_chat_Message_UpdateReason_Handler ()
		{
			if (cb_onMessageUpdated_Lcom_twilio_chat_Message_Lcom_twilio_chat_Message_UpdateReason_ == null)
				cb_onMessageUpdated_Lcom_twilio_chat_Message_Lcom_twilio_chat_Message_UpdateReason_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnMessageUpdated_Lcom_twilio_chat_Message_Lcom_twilio_chat_Message_UpdateReason_);
			return cb_onMessageUpdated_Lcom_twilio_chat_Message_Lcom_twilio_chat_Message_UpdateReason_;
		}

		static void n_OnMessageUpdated_Lcom_twilio_chat_Message_Lcom_twilio_chat_Message_UpdateReason_ (IntPtr jnienv, IntPtr native__this, IntPtr native_message, IntPtr native_reason)
		{
			global::Com.Twilio.Chat.IChannelListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChannelListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Twilio.Chat.Message message = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.Message> (native_message, JniHandleOwnership.DoNotTransfer);
			// The reason is wrapped as a Message.UpdateReason peer, which is a separate type from
			// Member.UpdateReason.
			global::Com.Twilio.Chat.Message.UpdateReason reason = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.Message.UpdateReason> (native_reason, JniHandleOwnership.DoNotTransfer);
			__this.OnMessageUpdated (message, reason);
		}
#pragma warning restore 0169

		IntPtr id_onMessageUpdated_Lcom_twilio_chat_Message_Lcom_twilio_chat_Message_UpdateReason_;
		public unsafe void OnMessageUpdated (global::Com.Twilio.Chat.Message message, global::Com.Twilio.Chat.Message.UpdateReason reason)
		{
			// Message$UpdateReason names the nested class in JNI form; the signature must match
			// the Java method exactly or the lookup fails.
			if (id_onMessageUpdated_Lcom_twilio_chat_Message_Lcom_twilio_chat_Message_UpdateReason_ == IntPtr.Zero)
				id_onMessageUpdated_Lcom_twilio_chat_Message_Lcom_twilio_chat_Message_UpdateReason_ = JNIEnv.GetMethodID (class_ref, "onMessageUpdated", "(Lcom/twilio/chat/Message;Lcom/twilio/chat/Message$UpdateReason;)V");
			// Two JValues in signature order: message first, then reason.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (message);
			__args [1] = new JValue (reason);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onMessageUpdated_Lcom_twilio_chat_Message_Lcom_twilio_chat_Message_UpdateReason_, __args);
		}

		static Delegate cb_onSynchronizationChanged_Lcom_twilio_chat_Channel_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate for onSynchronizationChanged, which receives a Channel rather than a member or
		/// message.
		/// </summary>
		static Delegate GetOnSynchronizationChanged_Lcom_twilio_chat_Channel_Handler ()
		{
			if (cb_onSynchronizationChanged_Lcom_twilio_chat_Channel_ == null)
				cb_onSynchronizationChanged_Lcom_twilio_chat_Channel_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnSynchronizationChanged_Lcom_twilio_chat_Channel_);
			return cb_onSynchronizationChanged_Lcom_twilio_chat_Channel_;
		}

		static void n_OnSynchronizationChanged_Lcom_twilio_chat_Channel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channel)
		{
			global::Com.Twilio.Chat.IChannelListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChannelListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The channel handle is borrowed from Java and wrapped as a Channel peer before
			// forwarding.
			global::Com.Twilio.Chat.Channel channel = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.Channel> (native_channel, JniHandleOwnership.DoNotTransfer);
			__this.OnSynchronizationChanged (channel);
		}
#pragma warning restore 0169

		IntPtr id_onSynchronizationChanged_Lcom_twilio_chat_Channel_;
		public unsafe void OnSynchronizationChanged (global::Com.Twilio.Chat.Channel channel)
		{
			// Looked up once on class_ref with the signature (Lcom/twilio/chat/Channel;)V.
			if (id_onSynchronizationChanged_Lcom_twilio_chat_Channel_ == IntPtr.Zero)
				id_onSynchronizationChanged_Lcom_twilio_chat_Channel_ = JNIEnv.GetMethodID (class_ref, "onSynchronizationChanged", "(Lcom/twilio/chat/Channel;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (channel);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onSynchronizationChanged_Lcom_twilio_chat_Channel_, __args);
		}

		static Delegate cb_onTypingEnded_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Member_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate for onTypingEnded, whose Action takes env, this, channel and member.
		/// </summary>
		static Delegate GetOnTypingEnded_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Member_Handler ()
		{
			if (cb_onTypingEnded_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Member_ == null)
				cb_onTypingEnded_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Member_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnTypingEnded_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Member_);
			return cb_onTypingEnded_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Member_;
		}

		static void n_OnTypingEnded_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Member_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channel, IntPtr native_member)
		{
			// Both the channel and the member handle stay owned by Java; each is wrapped as its
			// peer type.
			global::Com.Twilio.Chat.IChannelListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChannelListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Twilio.Chat.Channel channel = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.Channel> (native_channel, JniHandleOwnership.DoNotTransfer);
			global::Com.Twilio.Chat.Member member = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.Member> (native_member, JniHandleOwnership.DoNotTransfer);
			__this.OnTypingEnded (channel, member);
		}
#pragma warning restore 0169

		IntPtr id_onTypingEnded_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Member_;
		public unsafe void OnTypingEnded (global::Com.Twilio.Chat.Channel channel, global::Com.Twilio.Chat.Member member)
		{
			// The ID is cached per instance and found on first use with the two-argument
			// signature.
			if (id_onTypingEnded_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Member_ == IntPtr.Zero)
				id_onTypingEnded_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Member_ = JNIEnv.GetMethodID (class_ref, "onTypingEnded", "(Lcom/twilio/chat/Channel;Lcom/twilio/chat/Member;)V");
			// Arguments follow (Lcom/twilio/chat/Channel;Lcom/twilio/chat/Member;)V: channel
			// first, then member.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (channel);
			__args [1] = new JValue (member);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onTypingEnded_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Member_, __args);
		}

		static Delegate cb_onTypingStarted_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Member_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate for onTypingStarted, built once like the onTypingEnded one.
		/// </summary>
		static Delegate GetOnTypingStarted_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Member_Handler ()
		{
			if (cb_onTypingStarted_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Member_ == null)
				cb_onTypingStarted_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Member_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnTypingStarted_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Member_);
			return cb_onTypingStarted_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Member_;
		}

		static void n_OnTypingStarted_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Member_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channel, IntPtr native_member)
		{
			// Same wrapping as onTypingEnded, forwarded to the managed OnTypingStarted instead.
			global::Com.Twilio.Chat.IChannelListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChannelListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Twilio.Chat.Channel channel = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.Channel> (native_channel, JniHandleOwnership.DoNotTransfer);
			global::Com.Twilio.Chat.Member member = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.Member> (native_member, JniHandleOwnership.DoNotTransfer);
			__this.OnTypingStarted (channel, member);
		}
#pragma warning restore 0169

		IntPtr id_onTypingStarted_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Member_;
		public unsafe void OnTypingStarted (global::Com.Twilio.Chat.Channel channel, global::Com.Twilio.Chat.Member member)
		{
			// Separate cached ID from onTypingEnded, although both share one signature.
			if (id_onTypingStarted_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Member_ == IntPtr.Zero)
				id_onTypingStarted_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Member_ = JNIEnv.GetMethodID (class_ref, "onTypingStarted", "(Lcom/twilio/chat/Channel;Lcom/twilio/chat/Member;)V");
			// Channel first, then member, matching the signature used in the lookup.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (channel);
			__args [1] = new JValue (member);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onTypingStarted_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Member_, __args);
		}

		/// <summary>
		/// Bound to the interface's JNI name; java_class_ref and JniPeerMembers come from here,
		/// while method calls go through class_ref.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/twilio/chat/ChannelListener", typeof (IChannelListenerInvoker));
	}
}
