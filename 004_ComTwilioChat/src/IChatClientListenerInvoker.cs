/*
 * Lets managed code call a Java object that implements the chat client listener interface, and
 * lets Java call back into a managed implementation of the same interface. Each callback has two
 * halves. The public instance method looks up a JNI method ID on the wrapped object's runtime
 * class, marshals its arguments into JValue slots and calls CallVoidMethod. The static n_ method
 * is reached from Java through a delegate handed out by its Get...Handler method; it resolves
 * managed peers and forwards the converted arguments. The constructor validates the handle and
 * stores the object's class as a global reference in class_ref, which every method ID lookup needs
 * and Dispose releases. Method IDs are cached per instance, while handler delegates live in static
 * fields shared by all instances.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Twilio.Chat {

	/// <summary>
	/// Binds this type to the Java interface name. DoNotGenerateAcw tells the Android build not to
	/// emit a Java callable wrapper for it, because this class only wraps Java objects that already
	/// exist.
	/// </summary>
	[global::Android.Runtime.Register ("com/twilio/chat/ChatClientListener", DoNotGenerateAcw=true)]
	internal class IChatClientListenerInvoker : global::Java.Lang.Object, global::Com.Twilio.Chat.IChatClientListener {
		/// <summary>
		/// Shared JNI metadata for the interface type. java_class_ref, JniPeerMembers and
		/// ThresholdType all read from it, so it must name the same Java type as the Register
		/// attribute.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/twilio/chat/ChatClientListener", typeof (IChatClientListenerInvoker));

		/// <summary>
		/// Global reference to the runtime class of the wrapped object, not to the interface, taken
		/// in the constructor. Every GetMethodID below resolves against it. Dispose deletes it and
		/// resets it to zero.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Handle of the interface class itself. Only Validate reads it, to check that an incoming
		/// object implements the interface.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base class the interface metadata, so its JNI helpers resolve members against
		/// the listener type.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// Gives the Java.Lang.Object base the object's concrete class rather than the interface
		/// class, matching the class that the method IDs in this file are looked up on.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Managed type recorded for the interface in _members, reported to the base class
		/// alongside ThresholdClass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType;}
		}

		/// <summary>
		/// Returns the managed peer for a Java handle, typed as the interface. transfer decides
		/// whether the caller's reference is taken over or left with the caller.
		/// </summary>
		public static  global::Com.Twilio.Chat.IChatClientListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChatClientListener> (handle, transfer);
		}

		/// <summary>
		/// Called inside the constructor's base(...) argument, so a handle whose object does not
		/// implement the interface throws before the base class wraps it. The exception message
		/// names the object's actual Java class and the expected interface.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// IsInstanceOf accepts any class that implements the interface, so subclasses and
			// other implementations pass the check.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.twilio.chat.ChatClientListener"));
			return handle;
		}

		/// <summary>
		/// Releases the class reference before the base class gives up the object handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// Guards against deleting a reference that was never set or was already released.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Zeroing here means a second Dispose call skips DeleteGlobalRef instead of deleting
			// the same global reference twice.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Wraps an existing Java object. Validate runs first, then the base constructor stores the
		/// handle according to transfer. Only after that is Handle usable for the class lookup in
		/// the body.
		/// </summary>
		public IChatClientListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference valid only for the current JNI frame. It is
			// promoted to a global reference for class_ref and the local reference is freed
			// straight away, so the local reference table does not grow.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Holding the delegate in a static field keeps it reachable for as long as the type is
		/// loaded, so Java can keep calling through it. One delegate serves all instances.
		/// </summary>
		static Delegate cb_onAddedToChannelNotification_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the Java-to-managed callback for onAddedToChannelNotification on the first
		/// request and returns the same delegate afterwards. JNINativeWrapper.CreateDelegate wraps
		/// n_ so that managed exceptions are dealt with at the JNI boundary rather than unwinding
		/// through Java frames.
		/// </summary>
		static Delegate GetOnAddedToChannelNotification_Ljava_lang_String_Handler ()
		{
			if (cb_onAddedToChannelNotification_Ljava_lang_String_ == null)
				cb_onAddedToChannelNotification_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAddedToChannelNotification_Ljava_lang_String_);
			return cb_onAddedToChannelNotification_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point that Java calls. jnienv is the calling thread's JNI environment,
		/// native__this is the receiving Java object, and native_channelSid is a Java string
		/// reference.
		/// </summary>
		static void n_OnAddedToChannelNotification_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channelSid)
		{
			// DoNotTransfer, because these references belong to the Java call frame. Taking
			// ownership would release them while Java may still use them.
			global::Com.Twilio.Chat.IChatClientListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChatClientListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string's text into a managed string and leaves the JNI reference
			// untouched.
			string p0 = JNIEnv.GetString (native_channelSid, JniHandleOwnership.DoNotTransfer);
			__this.OnAddedToChannelNotification (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache of the method ID. It is zero until the first call and reused on every
		/// later call.
		/// </summary>
		IntPtr id_onAddedToChannelNotification_Ljava_lang_String_;
		/// <summary>
		/// Calls onAddedToChannelNotification on the wrapped Java object with a Java copy of
		/// channelSid.
		/// </summary>
		public unsafe void OnAddedToChannelNotification (string channelSid)
		{
			// The ID is looked up on class_ref, so a constructed, undisposed instance is needed
			// for this lookup to resolve.
			if (id_onAddedToChannelNotification_Ljava_lang_String_ == IntPtr.Zero)
				id_onAddedToChannelNotification_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onAddedToChannelNotification", "(Ljava/lang/String;)V");
			// NewString creates a local reference holding a Java copy of the text. It must outlive
			// the call, so it is deleted only after CallVoidMethod returns.
			IntPtr native_channelSid = JNIEnv.NewString (channelSid);
			// stackalloc keeps the argument block off the heap. It lives until this method
			// returns, which covers the synchronous JNI call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_channelSid);
			JNIEnv.CallVoidMethod (Handle, id_onAddedToChannelNotification_Ljava_lang_String_, __args);
			// Freeing the string reference here stops local references from piling up when many
			// callbacks are made before the JNI frame ends.
			JNIEnv.DeleteLocalRef (native_channelSid);
		}

		/// <summary>
		/// Static delegate, shared by all instances, for onChannelAdded calls coming from Java.
		/// </summary>
		static Delegate cb_onChannelAdded_Lcom_twilio_chat_Channel_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds and then reuses the wrapped delegate that routes Java's onChannelAdded
		/// into n_OnChannelAdded.
		/// </summary>
		static Delegate GetOnChannelAdded_Lcom_twilio_chat_Channel_Handler ()
		{
			if (cb_onChannelAdded_Lcom_twilio_chat_Channel_ == null)
				cb_onChannelAdded_Lcom_twilio_chat_Channel_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnChannelAdded_Lcom_twilio_chat_Channel_);
			return cb_onChannelAdded_Lcom_twilio_chat_Channel_;
		}

		/// <summary>
		/// Resolves both the receiver and the Channel argument to managed peers, then dispatches to
		/// the managed listener's OnChannelAdded.
		/// </summary>
		static void n_OnChannelAdded_Lcom_twilio_chat_Channel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channel)
		{
			global::Com.Twilio.Chat.IChatClientListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChatClientListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A Channel is a Java object, so it goes through GetObject, which yields a managed
			// wrapper around the same Java instance rather than a copy.
			global::Com.Twilio.Chat.Channel p0 = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.Channel> (native_channel, JniHandleOwnership.DoNotTransfer);
			__this.OnChannelAdded (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for onChannelAdded, filled in on first use.
		/// </summary>
		IntPtr id_onChannelAdded_Lcom_twilio_chat_Channel_;
		/// <summary>
		/// Forwards a managed Channel to the Java listener's onChannelAdded.
		/// </summary>
		public unsafe void OnChannelAdded (global::Com.Twilio.Chat.Channel channel)
		{
			if (id_onChannelAdded_Lcom_twilio_chat_Channel_ == IntPtr.Zero)
				id_onChannelAdded_Lcom_twilio_chat_Channel_ = JNIEnv.GetMethodID (class_ref, "onChannelAdded", "(Lcom/twilio/chat/Channel;)V");
			JValue* __args = stackalloc JValue [1];
			// A null channel becomes a null Java reference, so Java receives null rather than the
			// call failing here. The handle is borrowed from the channel wrapper, which still owns
			// it, so unlike the string callbacks nothing is deleted afterwards.
			__args [0] = new JValue (channel == null ? IntPtr.Zero : ((global::Java.Lang.Object) channel).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onChannelAdded_Lcom_twilio_chat_Channel_, __args);
		}

		/// <summary>
		/// Static callback delegate for onChannelDeleted, created once and shared.
		/// </summary>
		static Delegate cb_onChannelDeleted_Lcom_twilio_chat_Channel_;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy pattern as the other handlers: first call builds the wrapped delegate, later
		/// calls return it.
		/// </summary>
		static Delegate GetOnChannelDeleted_Lcom_twilio_chat_Channel_Handler ()
		{
			if (cb_onChannelDeleted_Lcom_twilio_chat_Channel_ == null)
				cb_onChannelDeleted_Lcom_twilio_chat_Channel_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnChannelDeleted_Lcom_twilio_chat_Channel_);
			return cb_onChannelDeleted_Lcom_twilio_chat_Channel_;
		}

		/// <summary>
		/// Converts the Java channel reference to its managed peer and hands it to the managed
		/// OnChannelDeleted.
		/// </summary>
		static void n_OnChannelDeleted_Lcom_twilio_chat_Channel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channel)
		{
			global::Com.Twilio.Chat.IChatClientListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChatClientListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Twilio.Chat.Channel p0 = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.Channel> (native_channel, JniHandleOwnership.DoNotTransfer);
			__this.OnChannelDeleted (p0);
		}
#pragma warning restore 0169

		IntPtr id_onChannelDeleted_Lcom_twilio_chat_Channel_;
		/// <summary>
		/// Invokes onChannelDeleted on the Java object. The descriptor's parameter type must match
		/// the Java method exactly, or GetMethodID fails.
		/// </summary>
		public unsafe void OnChannelDeleted (global::Com.Twilio.Chat.Channel channel)
		{
			if (id_onChannelDeleted_Lcom_twilio_chat_Channel_ == IntPtr.Zero)
				id_onChannelDeleted_Lcom_twilio_chat_Channel_ = JNIEnv.GetMethodID (class_ref, "onChannelDeleted", "(Lcom/twilio/chat/Channel;)V");
			JValue* __args = stackalloc JValue [1];
			// Null maps to a null Java reference; otherwise the wrapper's existing handle is
			// passed without copying or releasing it.
			__args [0] = new JValue (channel == null ? IntPtr.Zero : ((global::Java.Lang.Object) channel).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onChannelDeleted_Lcom_twilio_chat_Channel_, __args);
		}

		/// <summary>
		/// Static callback delegate for onChannelInvited.
		/// </summary>
		static Delegate cb_onChannelInvited_Lcom_twilio_chat_Channel_;
#pragma warning disable 0169
		/// <summary>
		/// Returns the cached wrapped delegate for onChannelInvited, creating it on the first
		/// request.
		/// </summary>
		static Delegate GetOnChannelInvited_Lcom_twilio_chat_Channel_Handler ()
		{
			if (cb_onChannelInvited_Lcom_twilio_chat_Channel_ == null)
				cb_onChannelInvited_Lcom_twilio_chat_Channel_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnChannelInvited_Lcom_twilio_chat_Channel_);
			return cb_onChannelInvited_Lcom_twilio_chat_Channel_;
		}

		/// <summary>
		/// Java-side entry for onChannelInvited. The channel reference is borrowed for the duration
		/// of the call.
		/// </summary>
		static void n_OnChannelInvited_Lcom_twilio_chat_Channel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channel)
		{
			global::Com.Twilio.Chat.IChatClientListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChatClientListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Twilio.Chat.Channel p0 = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.Channel> (native_channel, JniHandleOwnership.DoNotTransfer);
			__this.OnChannelInvited (p0);
		}
#pragma warning restore 0169

		IntPtr id_onChannelInvited_Lcom_twilio_chat_Channel_;
		/// <summary>
		/// Calls onChannelInvited on the wrapped Java object with the channel's handle.
		/// </summary>
		public unsafe void OnChannelInvited (global::Com.Twilio.Chat.Channel channel)
		{
			if (id_onChannelInvited_Lcom_twilio_chat_Channel_ == IntPtr.Zero)
				id_onChannelInvited_Lcom_twilio_chat_Channel_ = JNIEnv.GetMethodID (class_ref, "onChannelInvited", "(Lcom/twilio/chat/Channel;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (channel == null ? IntPtr.Zero : ((global::Java.Lang.Object) channel).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onChannelInvited_Lcom_twilio_chat_Channel_, __args);
		}

		/// <summary>
		/// Static callback delegate for onChannelJoined.
		/// </summary>
		static Delegate cb_onChannelJoined_Lcom_twilio_chat_Channel_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps n_OnChannelJoined once and hands out the same delegate on every later
		/// request.
		/// </summary>
		static Delegate GetOnChannelJoined_Lcom_twilio_chat_Channel_Handler ()
		{
			if (cb_onChannelJoined_Lcom_twilio_chat_Channel_ == null)
				cb_onChannelJoined_Lcom_twilio_chat_Channel_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnChannelJoined_Lcom_twilio_chat_Channel_);
			return cb_onChannelJoined_Lcom_twilio_chat_Channel_;
		}

		/// <summary>
		/// Resolves the receiver's managed implementation and passes it the channel converted from
		/// its Java reference.
		/// </summary>
		static void n_OnChannelJoined_Lcom_twilio_chat_Channel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channel)
		{
			global::Com.Twilio.Chat.IChatClientListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChatClientListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Twilio.Chat.Channel p0 = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.Channel> (native_channel, JniHandleOwnership.DoNotTransfer);
			__this.OnChannelJoined (p0);
		}
#pragma warning restore 0169

		IntPtr id_onChannelJoined_Lcom_twilio_chat_Channel_;
		/// <summary>
		/// Invokes onChannelJoined. The single argument slot holds the channel handle, or zero when
		/// channel is null.
		/// </summary>
		public unsafe void OnChannelJoined (global::Com.Twilio.Chat.Channel channel)
		{
			if (id_onChannelJoined_Lcom_twilio_chat_Channel_ == IntPtr.Zero)
				id_onChannelJoined_Lcom_twilio_chat_Channel_ = JNIEnv.GetMethodID (class_ref, "onChannelJoined", "(Lcom/twilio/chat/Channel;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (channel == null ? IntPtr.Zero : ((global::Java.Lang.Object) channel).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onChannelJoined_Lcom_twilio_chat_Channel_, __args);
		}

		/// <summary>
		/// Static callback delegate for onChannelSynchronizationChange.
		/// </summary>
		static Delegate cb_onChannelSynchronizationChange_Lcom_twilio_chat_Channel_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the wrapped delegate for synchronization-change callbacks on first use.
		/// </summary>
		static Delegate GetOnChannelSynchronizationChange_Lcom_twilio_chat_Channel_Handler ()
		{
			if (cb_onChannelSynchronizationChange_Lcom_twilio_chat_Channel_ == null)
				cb_onChannelSynchronizationChange_Lcom_twilio_chat_Channel_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnChannelSynchronizationChange_Lcom_twilio_chat_Channel_);
			return cb_onChannelSynchronizationChange_Lcom_twilio_chat_Channel_;
		}

		/// <summary>
		/// Forwards Java's onChannelSynchronizationChange to the managed listener with the
		/// channel's managed peer.
		/// </summary>
		static void n_OnChannelSynchronizationChange_Lcom_twilio_chat_Channel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channel)
		{
			global::Com.Twilio.Chat.IChatClientListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChatClientListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Twilio.Chat.Channel p0 = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.Channel> (native_channel, JniHandleOwnership.DoNotTransfer);
			__this.OnChannelSynchronizationChange (p0);
		}
#pragma warning restore 0169

		IntPtr id_onChannelSynchronizationChange_Lcom_twilio_chat_Channel_;
		/// <summary>
		/// Calls onChannelSynchronizationChange on the Java object. Only the channel is passed, so
		/// any status has to be read from the channel itself.
		/// </summary>
		public unsafe void OnChannelSynchronizationChange (global::Com.Twilio.Chat.Channel channel)
		{
			if (id_onChannelSynchronizationChange_Lcom_twilio_chat_Channel_ == IntPtr.Zero)
				id_onChannelSynchronizationChange_Lcom_twilio_chat_Channel_ = JNIEnv.GetMethodID (class_ref, "onChannelSynchronizationChange", "(Lcom/twilio/chat/Channel;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (channel == null ? IntPtr.Zero : ((global::Java.Lang.Object) channel).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onChannelSynchronizationChange_Lcom_twilio_chat_Channel_, __args);
		}

		/// <summary>
		/// Static delegate for onChannelUpdated, which takes two object arguments.
		/// </summary>
		static Delegate cb_onChannelUpdated_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Channel_UpdateReason_;
#pragma warning disable 0169
		/// <summary>
		/// The delegate type has four IntPtr parameters: environment, receiver, channel and reason.
		/// </summary>
		static Delegate GetOnChannelUpdated_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Channel_UpdateReason_Handler ()
		{
			if (cb_onChannelUpdated_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Channel_UpdateReason_ == null)
				cb_onChannelUpdated_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Channel_UpdateReason_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnChannelUpdated_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Channel_UpdateReason_);
			return cb_onChannelUpdated_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Channel_UpdateReason_;
		}

		/// <summary>
		/// Converts both arguments before dispatching, so the managed listener receives wrappers
		/// for the channel and the update reason.
		/// </summary>
		static void n_OnChannelUpdated_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Channel_UpdateReason_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channel, IntPtr native_reason)
		{
			global::Com.Twilio.Chat.IChatClientListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChatClientListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Twilio.Chat.Channel p0 = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.Channel> (native_channel, JniHandleOwnership.DoNotTransfer);
			// The reason arrives as a Java object reference, so it is converted with GetObject
			// like any other peer rather than treated as a number.
			global::Com.Twilio.Chat.Channel.UpdateReason p1 = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.Channel.UpdateReason> (native_reason, JniHandleOwnership.DoNotTransfer);
			__this.OnChannelUpdated (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onChannelUpdated_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Channel_UpdateReason_;
		/// <summary>
		/// Invokes onChannelUpdated with a channel and the reason it changed.
		/// </summary>
		public unsafe void OnChannelUpdated (global::Com.Twilio.Chat.Channel channel, global::Com.Twilio.Chat.Channel.UpdateReason reason)
		{
			// In the descriptor, $ names UpdateReason as a class nested inside Channel, which is
			// how JNI spells nested Java types.
			if (id_onChannelUpdated_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Channel_UpdateReason_ == IntPtr.Zero)
				id_onChannelUpdated_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Channel_UpdateReason_ = JNIEnv.GetMethodID (class_ref, "onChannelUpdated", "(Lcom/twilio/chat/Channel;Lcom/twilio/chat/Channel$UpdateReason;)V");
			// Two slots, in descriptor order: slot 0 for Channel and slot 1 for
			// Channel$UpdateReason. Swapping them would hand Java objects of the wrong types.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (channel == null ? IntPtr.Zero : ((global::Java.Lang.Object) channel).Handle);
			// Each argument is null-checked on its own, so either one may be null without
			// affecting the other.
			__args [1] = new JValue (reason == null ? IntPtr.Zero : ((global::Java.Lang.Object) reason).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onChannelUpdated_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Channel_UpdateReason_, __args);
		}

		/// <summary>
		/// Static callback delegate for onClientSynchronization.
		/// </summary>
		static Delegate cb_onClientSynchronization_Lcom_twilio_chat_ChatClient_SynchronizationStatus_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps n_OnClientSynchronization and caches it for all instances.
		/// </summary>
		static Delegate GetOnClientSynchronization_Lcom_twilio_chat_ChatClient_SynchronizationStatus_Handler ()
		{
			if (cb_onClientSynchronization_Lcom_twilio_chat_ChatClient_SynchronizationStatus_ == null)
				cb_onClientSynchronization_Lcom_twilio_chat_ChatClient_SynchronizationStatus_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnClientSynchronization_Lcom_twilio_chat_ChatClient_SynchronizationStatus_);
			return cb_onClientSynchronization_Lcom_twilio_chat_ChatClient_SynchronizationStatus_;
		}

		/// <summary>
		/// Converts the Java status object into the managed SynchronizationStatus wrapper and
		/// forwards it.
		/// </summary>
		static void n_OnClientSynchronization_Lcom_twilio_chat_ChatClient_SynchronizationStatus_ (IntPtr jnienv, IntPtr native__this, IntPtr native_status)
		{
			global::Com.Twilio.Chat.IChatClientListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChatClientListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Twilio.Chat.ChatClient.SynchronizationStatus p0 = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.ChatClient.SynchronizationStatus> (native_status, JniHandleOwnership.DoNotTransfer);
			__this.OnClientSynchronization (p0);
		}
#pragma warning restore 0169

		IntPtr id_onClientSynchronization_Lcom_twilio_chat_ChatClient_SynchronizationStatus_;
		/// <summary>
		/// Passes a synchronization status to the Java listener's onClientSynchronization.
		/// </summary>
		public unsafe void OnClientSynchronization (global::Com.Twilio.Chat.ChatClient.SynchronizationStatus status)
		{
			if (id_onClientSynchronization_Lcom_twilio_chat_ChatClient_SynchronizationStatus_ == IntPtr.Zero)
				id_onClientSynchronization_Lcom_twilio_chat_ChatClient_SynchronizationStatus_ = JNIEnv.GetMethodID (class_ref, "onClientSynchronization", "(Lcom/twilio/chat/ChatClient$SynchronizationStatus;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (status == null ? IntPtr.Zero : ((global::Java.Lang.Object) status).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onClientSynchronization_Lcom_twilio_chat_ChatClient_SynchronizationStatus_, __args);
		}

		/// <summary>
		/// Static callback delegate for onConnectionStateChange.
		/// </summary>
		static Delegate cb_onConnectionStateChange_Lcom_twilio_chat_ChatClient_ConnectionState_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the connection-state callback delegate once and returns it thereafter.
		/// </summary>
		static Delegate GetOnConnectionStateChange_Lcom_twilio_chat_ChatClient_ConnectionState_Handler ()
		{
			if (cb_onConnectionStateChange_Lcom_twilio_chat_ChatClient_ConnectionState_ == null)
				cb_onConnectionStateChange_Lcom_twilio_chat_ChatClient_ConnectionState_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnConnectionStateChange_Lcom_twilio_chat_ChatClient_ConnectionState_);
			return cb_onConnectionStateChange_Lcom_twilio_chat_ChatClient_ConnectionState_;
		}

		/// <summary>
		/// Java passes a ChatClient$ConnectionState object, which is converted to the managed type
		/// ClientConnectionState before dispatch.
		/// </summary>
		static void n_OnConnectionStateChange_Lcom_twilio_chat_ChatClient_ConnectionState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_state)
		{
			global::Com.Twilio.Chat.IChatClientListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChatClientListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Twilio.Chat.ChatClient.ClientConnectionState p0 = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.ChatClient.ClientConnectionState> (native_state, JniHandleOwnership.DoNotTransfer);
			__this.OnConnectionStateChange (p0);
		}
#pragma warning restore 0169

		IntPtr id_onConnectionStateChange_Lcom_twilio_chat_ChatClient_ConnectionState_;
		/// <summary>
		/// The managed parameter type is ClientConnectionState, but the descriptor below must keep
		/// the Java name ChatClient$ConnectionState, or GetMethodID will not find the method.
		/// </summary>
		public unsafe void OnConnectionStateChange (global::Com.Twilio.Chat.ChatClient.ClientConnectionState state)
		{
			if (id_onConnectionStateChange_Lcom_twilio_chat_ChatClient_ConnectionState_ == IntPtr.Zero)
				id_onConnectionStateChange_Lcom_twilio_chat_ChatClient_ConnectionState_ = JNIEnv.GetMethodID (class_ref, "onConnectionStateChange", "(Lcom/twilio/chat/ChatClient$ConnectionState;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (state == null ? IntPtr.Zero : ((global::Java.Lang.Object) state).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onConnectionStateChange_Lcom_twilio_chat_ChatClient_ConnectionState_, __args);
		}

		/// <summary>
		/// Static callback delegate for onError.
		/// </summary>
		static Delegate cb_onError_Lcom_twilio_chat_ErrorInfo_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the wrapped delegate for error callbacks on first request.
		/// </summary>
		static Delegate GetOnError_Lcom_twilio_chat_ErrorInfo_Handler ()
		{
			if (cb_onError_Lcom_twilio_chat_ErrorInfo_ == null)
				cb_onError_Lcom_twilio_chat_ErrorInfo_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnError_Lcom_twilio_chat_ErrorInfo_);
			return cb_onError_Lcom_twilio_chat_ErrorInfo_;
		}

		/// <summary>
		/// Wraps the Java ErrorInfo reference as a managed ErrorInfo and passes it to the managed
		/// OnError.
		/// </summary>
		static void n_OnError_Lcom_twilio_chat_ErrorInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_errorInfo)
		{
			global::Com.Twilio.Chat.IChatClientListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChatClientListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Twilio.Chat.ErrorInfo p0 = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.ErrorInfo> (native_errorInfo, JniHandleOwnership.DoNotTransfer);
			__this.OnError (p0);
		}
#pragma warning restore 0169

		IntPtr id_onError_Lcom_twilio_chat_ErrorInfo_;
		/// <summary>
		/// Sends an ErrorInfo to the Java listener's onError. A null errorInfo reaches Java as
		/// null.
		/// </summary>
		public unsafe void OnError (global::Com.Twilio.Chat.ErrorInfo errorInfo)
		{
			if (id_onError_Lcom_twilio_chat_ErrorInfo_ == IntPtr.Zero)
				id_onError_Lcom_twilio_chat_ErrorInfo_ = JNIEnv.GetMethodID (class_ref, "onError", "(Lcom/twilio/chat/ErrorInfo;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (errorInfo == null ? IntPtr.Zero : ((global::Java.Lang.Object) errorInfo).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onError_Lcom_twilio_chat_ErrorInfo_, __args);
		}

		/// <summary>
		/// Static callback delegate for onInvitedToChannelNotification.
		/// </summary>
		static Delegate cb_onInvitedToChannelNotification_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily wraps n_OnInvitedToChannelNotification for use as the Java callback.
		/// </summary>
		static Delegate GetOnInvitedToChannelNotification_Ljava_lang_String_Handler ()
		{
			if (cb_onInvitedToChannelNotification_Ljava_lang_String_ == null)
				cb_onInvitedToChannelNotification_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnInvitedToChannelNotification_Ljava_lang_String_);
			return cb_onInvitedToChannelNotification_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the channel SID string out of Java and forwards it. The Java reference stays
		/// owned by the caller.
		/// </summary>
		static void n_OnInvitedToChannelNotification_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channelSid)
		{
			global::Com.Twilio.Chat.IChatClientListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChatClientListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_channelSid, JniHandleOwnership.DoNotTransfer);
			__this.OnInvitedToChannelNotification (p0);
		}
#pragma warning restore 0169

		IntPtr id_onInvitedToChannelNotification_Ljava_lang_String_;
		/// <summary>
		/// Same string marshaling as OnAddedToChannelNotification: create a local Java string,
		/// call, then delete it.
		/// </summary>
		public unsafe void OnInvitedToChannelNotification (string channelSid)
		{
			if (id_onInvitedToChannelNotification_Ljava_lang_String_ == IntPtr.Zero)
				id_onInvitedToChannelNotification_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onInvitedToChannelNotification", "(Ljava/lang/String;)V");
			// Created before the argument block is filled, because the slot has to hold a valid
			// reference when the call is made.
			IntPtr native_channelSid = JNIEnv.NewString (channelSid);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_channelSid);
			JNIEnv.CallVoidMethod (Handle, id_onInvitedToChannelNotification_Ljava_lang_String_, __args);
			// Deleted only after the call returns, since the Java method may read the string until
			// then.
			JNIEnv.DeleteLocalRef (native_channelSid);
		}

		/// <summary>
		/// Static callback delegate for onNewMessageNotification, which mixes two string arguments
		/// and a long.
		/// </summary>
		static Delegate cb_onNewMessageNotification_Ljava_lang_String_Ljava_lang_String_J;
#pragma warning disable 0169
		/// <summary>
		/// The delegate type ends in long because the Java long arrives by value, with no reference
		/// to resolve.
		/// </summary>
		static Delegate GetOnNewMessageNotification_Ljava_lang_String_Ljava_lang_String_JHandler ()
		{
			if (cb_onNewMessageNotification_Ljava_lang_String_Ljava_lang_String_J == null)
				cb_onNewMessageNotification_Ljava_lang_String_Ljava_lang_String_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, long>) n_OnNewMessageNotification_Ljava_lang_String_Ljava_lang_String_J);
			return cb_onNewMessageNotification_Ljava_lang_String_Ljava_lang_String_J;
		}

		/// <summary>
		/// Converts both SIDs into managed strings and passes messageIndex through unchanged, since
		/// a Java long and a C# long are both 64-bit.
		/// </summary>
		static void n_OnNewMessageNotification_Ljava_lang_String_Ljava_lang_String_J (IntPtr jnienv, IntPtr native__this, IntPtr native_channelSid, IntPtr native_messageSid, long messageIndex)
		{
			global::Com.Twilio.Chat.IChatClientListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChatClientListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_channelSid, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_messageSid, JniHandleOwnership.DoNotTransfer);
			__this.OnNewMessageNotification (p0, p1, messageIndex);
		}
#pragma warning restore 0169

		IntPtr id_onNewMessageNotification_Ljava_lang_String_Ljava_lang_String_J;
		/// <summary>
		/// Invokes onNewMessageNotification with two strings and a message index.
		/// </summary>
		public unsafe void OnNewMessageNotification (string channelSid, string messageSid, long messageIndex)
		{
			// The descriptor (Ljava/lang/String;Ljava/lang/String;J)V reads as two String
			// parameters, then J for a 64-bit long, returning V for void.
			if (id_onNewMessageNotification_Ljava_lang_String_Ljava_lang_String_J == IntPtr.Zero)
				id_onNewMessageNotification_Ljava_lang_String_Ljava_lang_String_J = JNIEnv.GetMethodID (class_ref, "onNewMessageNotification", "(Ljava/lang/String;Ljava/lang/String;J)V");
			// Each string becomes its own local reference. Both must stay live until
			// CallVoidMethod returns.
			IntPtr native_channelSid = JNIEnv.NewString (channelSid);
			IntPtr native_messageSid = JNIEnv.NewString (messageSid);
			// Three slots in parameter order: channel SID, message SID, then the index.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_channelSid);
			__args [1] = new JValue (native_messageSid);
			// JValue stores the long directly, so this slot has no reference to clean up.
			__args [2] = new JValue (messageIndex);
			JNIEnv.CallVoidMethod (Handle, id_onNewMessageNotification_Ljava_lang_String_Ljava_lang_String_J, __args);
			// Both string references are freed after the call. The long in slot 2 needs no
			// cleanup.
			JNIEnv.DeleteLocalRef (native_channelSid);
			JNIEnv.DeleteLocalRef (native_messageSid);
		}

		/// <summary>
		/// Static callback delegate for onNotificationFailed.
		/// </summary>
		static Delegate cb_onNotificationFailed_Lcom_twilio_chat_ErrorInfo_;
#pragma warning disable 0169
		/// <summary>
		/// Wraps n_OnNotificationFailed once and reuses the result for every instance.
		/// </summary>
		static Delegate GetOnNotificationFailed_Lcom_twilio_chat_ErrorInfo_Handler ()
		{
			if (cb_onNotificationFailed_Lcom_twilio_chat_ErrorInfo_ == null)
				cb_onNotificationFailed_Lcom_twilio_chat_ErrorInfo_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnNotificationFailed_Lcom_twilio_chat_ErrorInfo_);
			return cb_onNotificationFailed_Lcom_twilio_chat_ErrorInfo_;
		}

		/// <summary>
		/// Converts the Java ErrorInfo to its managed peer and passes it to OnNotificationFailed.
		/// </summary>
		static void n_OnNotificationFailed_Lcom_twilio_chat_ErrorInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_errorInfo)
		{
			global::Com.Twilio.Chat.IChatClientListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChatClientListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Twilio.Chat.ErrorInfo p0 = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.ErrorInfo> (native_errorInfo, JniHandleOwnership.DoNotTransfer);
			__this.OnNotificationFailed (p0);
		}
#pragma warning restore 0169

		IntPtr id_onNotificationFailed_Lcom_twilio_chat_ErrorInfo_;
		/// <summary>
		/// Reports a notification failure to the Java listener with the error's handle, or null.
		/// </summary>
		public unsafe void OnNotificationFailed (global::Com.Twilio.Chat.ErrorInfo errorInfo)
		{
			if (id_onNotificationFailed_Lcom_twilio_chat_ErrorInfo_ == IntPtr.Zero)
				id_onNotificationFailed_Lcom_twilio_chat_ErrorInfo_ = JNIEnv.GetMethodID (class_ref, "onNotificationFailed", "(Lcom/twilio/chat/ErrorInfo;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (errorInfo == null ? IntPtr.Zero : ((global::Java.Lang.Object) errorInfo).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onNotificationFailed_Lcom_twilio_chat_ErrorInfo_, __args);
		}

		/// <summary>
		/// Static callback delegate for onNotificationSubscribed, a call with no arguments.
		/// </summary>
		static Delegate cb_onNotificationSubscribed;
#pragma warning disable 0169
		/// <summary>
		/// The delegate carries only the environment and receiver, matching a Java method with no
		/// parameters.
		/// </summary>
		static Delegate GetOnNotificationSubscribedHandler ()
		{
			if (cb_onNotificationSubscribed == null)
				cb_onNotificationSubscribed = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnNotificationSubscribed);
			return cb_onNotificationSubscribed;
		}

		/// <summary>
		/// No arguments to convert; only the receiver's managed peer is resolved before dispatch.
		/// </summary>
		static void n_OnNotificationSubscribed (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Twilio.Chat.IChatClientListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChatClientListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnNotificationSubscribed ();
		}
#pragma warning restore 0169

		IntPtr id_onNotificationSubscribed;
		/// <summary>
		/// Needs no unsafe block, because there is no argument array to allocate; the
		/// CallVoidMethod overload without arguments is used.
		/// </summary>
		public void OnNotificationSubscribed ()
		{
			if (id_onNotificationSubscribed == IntPtr.Zero)
				id_onNotificationSubscribed = JNIEnv.GetMethodID (class_ref, "onNotificationSubscribed", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onNotificationSubscribed);
		}

		static Delegate cb_onRemovedFromChannelNotification_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnRemovedFromChannelNotification_Ljava_lang_String_Handler ()
		{
			if (cb_onRemovedFromChannelNotification_Ljava_lang_String_ == null)
				cb_onRemovedFromChannelNotification_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnRemovedFromChannelNotification_Ljava_lang_String_);
			return cb_onRemovedFromChannelNotification_Ljava_lang_String_;
		}

		static void n_OnRemovedFromChannelNotification_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channelSid)
		{
			global::Com.Twilio.Chat.IChatClientListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChatClientListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_channelSid, JniHandleOwnership.DoNotTransfer);
			__this.OnRemovedFromChannelNotification (p0);
		}
#pragma warning restore 0169

		IntPtr id_onRemovedFromChannelNotification_Ljava_lang_String_;
		public unsafe void OnRemovedFromChannelNotification (string channelSid)
		{
			if (id_onRemovedFromChannelNotification_Ljava_lang_String_ == IntPtr.Zero)
				id_onRemovedFromChannelNotification_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onRemovedFromChannelNotification", "(Ljava/lang/String;)V");
			IntPtr native_channelSid = JNIEnv.NewString (channelSid);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_channelSid);
			JNIEnv.CallVoidMethod (Handle, id_onRemovedFromChannelNotification_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_channelSid);
		}

		/// <summary>
		/// Static callback delegate for onTokenAboutToExpire.
		/// </summary>
		static Delegate cb_onTokenAboutToExpire;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates the two-parameter wrapped delegate for this argument-less callback.
		/// </summary>
		static Delegate GetOnTokenAboutToExpireHandler ()
		{
			if (cb_onTokenAboutToExpire == null)
				cb_onTokenAboutToExpire = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnTokenAboutToExpire);
			return cb_onTokenAboutToExpire;
		}

		/// <summary>
		/// Resolves the managed implementation behind native__this and calls its
		/// OnTokenAboutToExpire.
		/// </summary>
		static void n_OnTokenAboutToExpire (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Twilio.Chat.IChatClientListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChatClientListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnTokenAboutToExpire ();
		}
#pragma warning restore 0169

		IntPtr id_onTokenAboutToExpire;
		/// <summary>
		/// Invokes onTokenAboutToExpire on the Java object with no arguments.
		/// </summary>
		public void OnTokenAboutToExpire ()
		{
			if (id_onTokenAboutToExpire == IntPtr.Zero)
				id_onTokenAboutToExpire = JNIEnv.GetMethodID (class_ref, "onTokenAboutToExpire", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onTokenAboutToExpire);
		}

		/// <summary>
		/// Static callback delegate for onTokenExpired.
		/// </summary>
		static Delegate cb_onTokenExpired;
#pragma warning disable 0169
		/// <summary>
		/// Builds the wrapped delegate for onTokenExpired once and caches it.
		/// </summary>
		static Delegate GetOnTokenExpiredHandler ()
		{
			if (cb_onTokenExpired == null)
				cb_onTokenExpired = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnTokenExpired);
			return cb_onTokenExpired;
		}

		/// <summary>
		/// Forwards Java's onTokenExpired to the managed listener. There is nothing to marshal
		/// besides the receiver.
		/// </summary>
		static void n_OnTokenExpired (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Twilio.Chat.IChatClientListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChatClientListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnTokenExpired ();
		}
#pragma warning restore 0169

		IntPtr id_onTokenExpired;
		/// <summary>
		/// Calls onTokenExpired. Like the other argument-less calls, it uses the cached method ID
		/// and the wrapped object's Handle.
		/// </summary>
		public void OnTokenExpired ()
		{
			if (id_onTokenExpired == IntPtr.Zero)
				id_onTokenExpired = JNIEnv.GetMethodID (class_ref, "onTokenExpired", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onTokenExpired);
		}

		/// <summary>
		/// Static callback delegate for onUserSubscribed.
		/// </summary>
		static Delegate cb_onUserSubscribed_Lcom_twilio_chat_User_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the wrapped delegate for user-subscribed callbacks on first use.
		/// </summary>
		static Delegate GetOnUserSubscribed_Lcom_twilio_chat_User_Handler ()
		{
			if (cb_onUserSubscribed_Lcom_twilio_chat_User_ == null)
				cb_onUserSubscribed_Lcom_twilio_chat_User_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnUserSubscribed_Lcom_twilio_chat_User_);
			return cb_onUserSubscribed_Lcom_twilio_chat_User_;
		}

		/// <summary>
		/// Converts the Java User reference into its managed wrapper before calling
		/// OnUserSubscribed.
		/// </summary>
		static void n_OnUserSubscribed_Lcom_twilio_chat_User_ (IntPtr jnienv, IntPtr native__this, IntPtr native_user)
		{
			global::Com.Twilio.Chat.IChatClientListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChatClientListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Twilio.Chat.User p0 = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.User> (native_user, JniHandleOwnership.DoNotTransfer);
			__this.OnUserSubscribed (p0);
		}
#pragma warning restore 0169

		IntPtr id_onUserSubscribed_Lcom_twilio_chat_User_;
		/// <summary>
		/// Passes the user's handle to the Java listener. A null user becomes a null Java
		/// reference.
		/// </summary>
		public unsafe void OnUserSubscribed (global::Com.Twilio.Chat.User user)
		{
			if (id_onUserSubscribed_Lcom_twilio_chat_User_ == IntPtr.Zero)
				id_onUserSubscribed_Lcom_twilio_chat_User_ = JNIEnv.GetMethodID (class_ref, "onUserSubscribed", "(Lcom/twilio/chat/User;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (user == null ? IntPtr.Zero : ((global::Java.Lang.Object) user).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onUserSubscribed_Lcom_twilio_chat_User_, __args);
		}

		/// <summary>
		/// Static callback delegate for onUserUnsubscribed.
		/// </summary>
		static Delegate cb_onUserUnsubscribed_Lcom_twilio_chat_User_;
#pragma warning disable 0169
		/// <summary>
		/// Returns the cached wrapped delegate for onUserUnsubscribed, creating it the first time.
		/// </summary>
		static Delegate GetOnUserUnsubscribed_Lcom_twilio_chat_User_Handler ()
		{
			if (cb_onUserUnsubscribed_Lcom_twilio_chat_User_ == null)
				cb_onUserUnsubscribed_Lcom_twilio_chat_User_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnUserUnsubscribed_Lcom_twilio_chat_User_);
			return cb_onUserUnsubscribed_Lcom_twilio_chat_User_;
		}

		/// <summary>
		/// Resolves the receiver and the user argument to managed peers, with references borrowed
		/// from the Java frame.
		/// </summary>
		static void n_OnUserUnsubscribed_Lcom_twilio_chat_User_ (IntPtr jnienv, IntPtr native__this, IntPtr native_user)
		{
			global::Com.Twilio.Chat.IChatClientListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChatClientListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Twilio.Chat.User p0 = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.User> (native_user, JniHandleOwnership.DoNotTransfer);
			__this.OnUserUnsubscribed (p0);
		}
#pragma warning restore 0169

		IntPtr id_onUserUnsubscribed_Lcom_twilio_chat_User_;
		/// <summary>
		/// Invokes onUserUnsubscribed. The handle is borrowed from the User wrapper, so nothing is
		/// released afterwards.
		/// </summary>
		public unsafe void OnUserUnsubscribed (global::Com.Twilio.Chat.User user)
		{
			if (id_onUserUnsubscribed_Lcom_twilio_chat_User_ == IntPtr.Zero)
				id_onUserUnsubscribed_Lcom_twilio_chat_User_ = JNIEnv.GetMethodID (class_ref, "onUserUnsubscribed", "(Lcom/twilio/chat/User;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (user == null ? IntPtr.Zero : ((global::Java.Lang.Object) user).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onUserUnsubscribed_Lcom_twilio_chat_User_, __args);
		}

		/// <summary>
		/// Static callback delegate for onUserUpdated, which carries a user and an update reason.
		/// </summary>
		static Delegate cb_onUserUpdated_Lcom_twilio_chat_User_Lcom_twilio_chat_User_UpdateReason_;
#pragma warning disable 0169
		/// <summary>
		/// Four IntPtr parameters: environment, receiver, user and reason.
		/// </summary>
		static Delegate GetOnUserUpdated_Lcom_twilio_chat_User_Lcom_twilio_chat_User_UpdateReason_Handler ()
		{
			if (cb_onUserUpdated_Lcom_twilio_chat_User_Lcom_twilio_chat_User_UpdateReason_ == null)
				cb_onUserUpdated_Lcom_twilio_chat_User_Lcom_twilio_chat_User_UpdateReason_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnUserUpdated_Lcom_twilio_chat_User_Lcom_twilio_chat_User_UpdateReason_);
			return cb_onUserUpdated_Lcom_twilio_chat_User_Lcom_twilio_chat_User_UpdateReason_;
		}

		/// <summary>
		/// Mirrors n_OnChannelUpdated for users: both object arguments are wrapped before dispatch.
		/// </summary>
		static void n_OnUserUpdated_Lcom_twilio_chat_User_Lcom_twilio_chat_User_UpdateReason_ (IntPtr jnienv, IntPtr native__this, IntPtr native_user, IntPtr native_reason)
		{
			global::Com.Twilio.Chat.IChatClientListener __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.IChatClientListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Twilio.Chat.User p0 = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.User> (native_user, JniHandleOwnership.DoNotTransfer);
			// User.UpdateReason is a distinct type from Channel.UpdateReason; the descriptor's
			// User$UpdateReason selects it on the Java side.
			global::Com.Twilio.Chat.User.UpdateReason p1 = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.User.UpdateReason> (native_reason, JniHandleOwnership.DoNotTransfer);
			__this.OnUserUpdated (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onUserUpdated_Lcom_twilio_chat_User_Lcom_twilio_chat_User_UpdateReason_;
		/// <summary>
		/// Invokes onUserUpdated with the user and the reason, each mapped to a handle or to null.
		/// </summary>
		public unsafe void OnUserUpdated (global::Com.Twilio.Chat.User user, global::Com.Twilio.Chat.User.UpdateReason reason)
		{
			if (id_onUserUpdated_Lcom_twilio_chat_User_Lcom_twilio_chat_User_UpdateReason_ == IntPtr.Zero)
				id_onUserUpdated_Lcom_twilio_chat_User_Lcom_twilio_chat_User_UpdateReason_ = JNIEnv.GetMethodID (class_ref, "onUserUpdated", "(Lcom/twilio/chat/User;Lcom/twilio/chat/User$UpdateReason;)V");
			// Slot order must follow the descriptor: the user first, then the reason.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (user == null ? IntPtr.Zero : ((global::Java.Lang.Object) user).Handle);
			__args [1] = new JValue (reason == null ? IntPtr.Zero : ((global::Java.Lang.Object) reason).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onUserUpdated_Lcom_twilio_chat_User_Lcom_twilio_chat_User_UpdateReason_, __args);
		}
	}
}
