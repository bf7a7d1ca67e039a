using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Twilio.Chat {
	/// <summary>
	/// <para>NotificationPayload is a wrapper around the data received in a GCM notification. You only need to deal with this class directly when using the parsePayloadAndPost  function.    Otherwise, ChatClient will parse the remote notification and issue    the appropriate  ChatClientListener.onNotificationAdded,  ChatClientListener.onNotificationRemoved, and  ChatClientListener.onNotificationUpdated callbacks.</para>
	/// </summary>
	/// <java-name>com/twilio/chat/NotificationPayload</java-name>
	[global::Android.Runtime.Register ("com/twilio/chat/NotificationPayload", DoNotGenerateAcw=true)]
	public class NotificationPayload : global::Java.Lang.Object {
		/// <summary>
		/// Handle of the Java class object, resolved through the shared peer members so every
		/// caller sees the same class reference.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// One peer-members table per Java class; all JNI method and field lookups below go through
		/// it by "name.signature" strings, so a typo in any string fails only at call time.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/twilio/chat/NotificationPayload", typeof (NotificationPayload));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		/// <summary>
		/// Threshold class and type tell the runtime where managed overrides stop and Java's own
		/// implementation takes over for subclasses.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java instance; transfer decides whether this
		/// wrapper takes ownership of the incoming reference.
		/// </summary>
		protected NotificationPayload (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_getAuthor;
		#pragma warning disable 0169
		/// <summary>
		/// Created lazily and cached so the delegate handed to JNI stays rooted; if it were
		/// collected, a Java call into an override would hit a freed delegate.
		/// </summary>
		static Delegate GetGetAuthorHandler ()
		{
			if (cb_getAuthor == null)
				cb_getAuthor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAuthor);
			return cb_getAuthor;
		}

		/// <summary>
		/// Entry point when Java calls getAuthor on a managed subclass; the handle is borrowed, so
		/// DoNotTransfer keeps the caller's reference alive.
		/// </summary>
		static IntPtr n_GetAuthor (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Twilio.Chat.NotificationPayload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString turns the managed string into a new local Java string that the JNI caller
			// receives; a null Author becomes a null Java reference.
			return JNIEnv.NewString (__this.Author);
		}
		#pragma warning restore 0169

		/// <summary>
		/// <para> Get the author of the message that triggered the notification </para>
		/// </summary>
		/// <returns>
		/// <para>The author of the message that triggered the notification. Returns null if there isn't one. </para>
		/// </returns>
		/// <java-name>getAuthor</java-name>
		public virtual unsafe string Author {
			[Register ("getAuthor", "()Ljava/lang/String;", "GetGetAuthorHandler")]
			get {
				// The returned local reference is handed to GetString with TransferLocalRef, which
				// frees it after copying, so nothing leaks per property read.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getAuthor.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getBody;
		#pragma warning disable 0169
		static Delegate GetGetBodyHandler ()
		{
			if (cb_getBody == null)
				cb_getBody = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBody);
			return cb_getBody;
		}

		static IntPtr n_GetBody (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Twilio.Chat.NotificationPayload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Body);
		}
		#pragma warning restore 0169

		/// <summary>
		/// <para> Get the body of the message that triggered the notification </para>
		/// </summary>
		/// <returns>
		/// <para>The body of the message that triggered the notification. Returns null if there isn't one. </para>
		/// </returns>
		/// <java-name>getBody</java-name>
		public virtual unsafe string Body {
			[Register ("getBody", "()Ljava/lang/String;", "GetGetBodyHandler")]
			get {
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getBody.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getChannelSid;
		#pragma warning disable 0169
		static Delegate GetGetChannelSidHandler ()
		{
			if (cb_getChannelSid == null)
				cb_getChannelSid = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetChannelSid);
			return cb_getChannelSid;
		}

		/// <summary>
		/// Same bridge pattern as author: borrowed this reference, managed value converted back
		/// into a Java string.
		/// </summary>
		static IntPtr n_GetChannelSid (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Twilio.Chat.NotificationPayload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ChannelSid);
		}
		#pragma warning restore 0169

		/// <summary>
		/// <para> Get the sid of the channel that triggered the notification </para>
		/// </summary>
		/// <returns>
		/// <para>The sid of the channel that triggered the notification. Returns null if there isn't one. </para>
		/// </returns>
		/// <java-name>getChannelSid</java-name>
		public virtual unsafe string ChannelSid {
			[Register ("getChannelSid", "()Ljava/lang/String;", "GetGetChannelSidHandler")]
			get {
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getChannelSid.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getChannelTitle;
		#pragma warning disable 0169
		static Delegate GetGetChannelTitleHandler ()
		{
			if (cb_getChannelTitle == null)
				cb_getChannelTitle = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetChannelTitle);
			return cb_getChannelTitle;
		}

		static IntPtr n_GetChannelTitle (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Twilio.Chat.NotificationPayload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ChannelTitle);
		}
		#pragma warning restore 0169

		/// <summary>
		/// <para> Get the title of the channel that triggered the notification </para>
		/// </summary>
		/// <returns>
		/// <para>The title of the channel that triggered the notification. Returns null if there isn't one. </para>
		/// </returns>
		/// <java-name>getChannelTitle</java-name>
		public virtual unsafe string ChannelTitle {
			[Register ("getChannelTitle", "()Ljava/lang/String;", "GetGetChannelTitleHandler")]
			get {
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getChannelTitle.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getMessageSid;
		#pragma warning disable 0169
		static Delegate GetGetMessageSidHandler ()
		{
			if (cb_getMessageSid == null)
				cb_getMessageSid = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMessageSid);
			return cb_getMessageSid;
		}

		static IntPtr n_GetMessageSid (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Twilio.Chat.NotificationPayload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.MessageSid);
		}
		#pragma warning restore 0169

		/// <summary>
		/// <para> Get the sid of the message that triggered the notification </para>
		/// </summary>
		/// <returns>
		/// <para>The sid of the message that triggered the notification. Returns null if there isn't one. </para>
		/// </returns>
		/// <java-name>getMessageSid</java-name>
		public virtual unsafe string MessageSid {
			[Register ("getMessageSid", "()Ljava/lang/String;", "GetGetMessageSidHandler")]
			get {
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getMessageSid.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getSound;
		#pragma warning disable 0169
		static Delegate GetGetSoundHandler ()
		{
			if (cb_getSound == null)
				cb_getSound = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSound);
			return cb_getSound;
		}

		static IntPtr n_GetSound (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Twilio.Chat.NotificationPayload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Sound);
		}
		#pragma warning restore 0169

		/// <summary>
		/// <para> Get the sound to play from this notification </para>
		/// </summary>
		/// <returns>
		/// <para>The sound to play from this notification. Returns null if there isn't one.</para>
		/// </returns>
		/// <java-name>getSound</java-name>
		public virtual unsafe string Sound {
			[Register ("getSound", "()Ljava/lang/String;", "GetGetSoundHandler")]
			get {
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getSound.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getType;
		#pragma warning disable 0169
		static Delegate GetGetTypeHandler ()
		{
			if (cb_getType == null)
				cb_getType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetType);
			return cb_getType;
		}

		/// <summary>
		/// Type is a Java enum wrapper, so it goes back as a local handle of the existing Java
		/// object rather than a new string.
		/// </summary>
		static IntPtr n_GetType (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Twilio.Chat.NotificationPayload> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Type);
		}
		#pragma warning restore 0169

		/// <summary>
		/// <para> Get the type of the notfication represented by this payload </para>
		/// </summary>
		/// <returns>
		/// <para>The notification type. </para>
		/// </returns>
		/// <java-name>getType</java-name>
		public virtual unsafe global::Com.Twilio.Chat.NotificationPayload.NotificationPayloadType Type {
			[Register ("getType", "()Lcom/twilio/chat/NotificationPayload$Type;", "GetGetTypeHandler")]
			get {
				// Each read asks Java again and wraps the result; compare enum values with Equals,
				// not reference equality, since the wrapper instance can differ.
				return global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.NotificationPayload.NotificationPayloadType> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getType.()Lcom/twilio/chat/NotificationPayload$Type;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.twilio.chat']/class[@name='NotificationPayload']/constructor[@name='NotificationPayload' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[Register (".ctor", "(Landroid/os/Bundle;)V", "")]
		public unsafe NotificationPayload (global::Android.OS.Bundle data) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a subclass or the runtime already created the Java peer, so
			// creating a second one here would orphan it.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null bundle is passed as a null Java reference; what Java does with it is up to
			// the Java constructor.
			__args [0] = new JniArgumentValue ((data == null) ? IntPtr.Zero : ((global::Java.Lang.Object) data).Handle);
			// Allocation and constructor call are split so the handle is set before the Java
			// constructor runs and can call back into managed overrides.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/os/Bundle;)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/os/Bundle;)V", this, __args);
			// Keeps the bundle wrapper alive until the Java constructor has returned, because only
			// its raw handle was passed.
			GC.KeepAlive (data);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.twilio.chat']/class[@name='NotificationPayload']/constructor[@name='NotificationPayload' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register (".ctor", "(Ljava/util/Map;)V", "")]
		public unsafe NotificationPayload (global::System.Collections.Generic.IDictionary<string, string> remoteMessage) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Copies the dictionary into a new local Java map; this local reference belongs to
			// this constructor and must be deleted below.
			IntPtr native_remoteMessage = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (remoteMessage);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_remoteMessage);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/Map;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/Map;)V", this, __args);
			} finally {
				// Runs even if construction throws, so the temporary map reference never leaks
				// from the JNI local table.
				JNIEnv.DeleteLocalRef (native_remoteMessage);
				GC.KeepAlive (remoteMessage);
			}
		}

		/// <summary>
		/// <para>NotificationPayload is a wrapper around the data received in a GCM notification. You only need to deal with this class directly when using the parsePayloadAndPost  function.    Otherwise, ChatClient will parse the remote notification and issue    the appropriate  ChatClientListener.onNotificationAdded,  ChatClientListener.onNotificationRemoved, and  ChatClientListener.onNotificationUpdated callbacks.</para>
		/// </summary>
		/// <java-name>com/twilio/chat/NotificationPayload$Type</java-name>
		[global::Android.Runtime.Register ("com/twilio/chat/NotificationPayload$Type", DoNotGenerateAcw=true)]
		public sealed class NotificationPayloadType : global::Java.Lang.Enum {
			/// <summary>
			/// new hides the Java.Lang.Enum member so this nested type reports its own Java class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			static readonly JniPeerMembers _members =  new XAPeerMembers ("com/twilio/chat/NotificationPayload$Type", typeof (NotificationPayloadType));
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
			/// Internal because enum instances only come from Java; managed code obtains them
			/// through the static properties or lookups below.
			/// </summary>
			internal NotificationPayloadType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/class[@name='NotificationPayload$Type']/method[@name='fromString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("fromString", "(Ljava/lang/String;)Lcom/twilio/chat/NotificationPayload$Type;", "")]
			public static unsafe global::Com.Twilio.Chat.NotificationPayload.NotificationPayloadType FromString (string @in)
			{
				// The Java string is a local reference owned here and released in finally whether
				// or not the Java call throws.
				IntPtr native_in = JNIEnv.NewString (@in);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_in);
					// A Java exception, for example from an unrecognized name, surfaces as a
					// managed exception after the finally runs.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("fromString.(Ljava/lang/String;)Lcom/twilio/chat/NotificationPayload$Type;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.NotificationPayload.NotificationPayloadType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_in);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/class[@name='NotificationPayload$Type']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/twilio/chat/NotificationPayload$Type;", "")]
			public static unsafe global::Com.Twilio.Chat.NotificationPayload.NotificationPayloadType ValueOf (string name)
			{
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// valueOf matches the exact Java constant name; fromString is a separate Java
					// method and may accept other spellings.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/twilio/chat/NotificationPayload$Type;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.NotificationPayload.NotificationPayloadType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/class[@name='NotificationPayload$Type']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/twilio/chat/NotificationPayload$Type;", "")]
			public static unsafe global::Com.Twilio.Chat.NotificationPayload.NotificationPayloadType[] Values ()
			{
				try {
					// Java returns a fresh array each call; GetArray copies it into a managed
					// array and frees the local reference.
					return (global::Com.Twilio.Chat.NotificationPayload.NotificationPayloadType[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/twilio/chat/NotificationPayload$Type;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Twilio.Chat.NotificationPayload.NotificationPayloadType));
				} finally {
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.twilio.chat']/class[@name='NotificationPayload$Type']/field[@name='ADDED_TO_CHANNEL']"
			[Register ("ADDED_TO_CHANNEL")]
			public static global::Com.Twilio.Chat.NotificationPayload.NotificationPayloadType AddedToChannel {
				get {
					// Each access reads the Java static field and wraps it; cache the result if it
					// is read in a hot path.
					return global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.NotificationPayload.NotificationPayloadType> (_members.StaticFields.GetObjectValue ("ADDED_TO_CHANNEL.Lcom/twilio/chat/NotificationPayload$Type;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.twilio.chat']/class[@name='NotificationPayload$Type']/field[@name='INVITED_TO_CHANNEL']"
			[Register ("INVITED_TO_CHANNEL")]
			public static global::Com.Twilio.Chat.NotificationPayload.NotificationPayloadType InvitedToChannel {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.NotificationPayload.NotificationPayloadType> (_members.StaticFields.GetObjectValue ("INVITED_TO_CHANNEL.Lcom/twilio/chat/NotificationPayload$Type;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.twilio.chat']/class[@name='NotificationPayload$Type']/field[@name='NEW_MESSAGE']"
			[Register ("NEW_MESSAGE")]
			public static global::Com.Twilio.Chat.NotificationPayload.NotificationPayloadType NewMessage {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.NotificationPayload.NotificationPayloadType> (_members.StaticFields.GetObjectValue ("NEW_MESSAGE.Lcom/twilio/chat/NotificationPayload$Type;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.twilio.chat']/class[@name='NotificationPayload$Type']/field[@name='REMOVED_FROM_CHANNEL']"
			[Register ("REMOVED_FROM_CHANNEL")]
			public static global::Com.Twilio.Chat.NotificationPayload.NotificationPayloadType RemovedFromChannel {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.NotificationPayload.NotificationPayloadType> (_members.StaticFields.GetObjectValue ("REMOVED_FROM_CHANNEL.Lcom/twilio/chat/NotificationPayload$Type;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.twilio.chat']/class[@name='NotificationPayload$Type']/field[@name='UNKNOWN']"
			[Register ("UNKNOWN")]
			public static global::Com.Twilio.Chat.NotificationPayload.NotificationPayloadType Unknown {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.NotificationPayload.NotificationPayloadType> (_members.StaticFields.GetObjectValue ("UNKNOWN.Lcom/twilio/chat/NotificationPayload$Type;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
		}
	}
}
