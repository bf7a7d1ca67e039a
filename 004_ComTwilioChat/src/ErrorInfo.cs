/*
 * Exposes the Java class com.twilio.chat.ErrorInfo to .NET, with every member reaching Java over
 * JNI through the shared _members table bound to that class and this managed type. Static
 * properties read and write Java int fields directly. The constructors create a new Java instance
 * and attach its handle to this object. Code, Message and Status call the Java getters. The n_
 * methods carry calls the other way: Java reaches them through the delegates returned by the
 * Get...Handler methods named in the Register attributes, and they forward to the virtual
 * properties so a managed override answers Java.
 */
using Android.Runtime;
using Java.Interop;
using System;

// Metadata.xml XPath class reference: path="/api/package[@name='com.twilio.chat']/class[@name='ErrorInfo']"
namespace Com.Twilio.Chat {
	/// <summary>
	/// The string is the JNI name of an existing Java class; DoNotGenerateAcw means no Java wrapper
	/// class is produced for this type.
	/// </summary>
	[global::Android.Runtime.Register ("com/twilio/chat/ErrorInfo", DoNotGenerateAcw=true)]
	public class ErrorInfo : global::Java.Lang.Object {
		
		/// <summary>
		/// Each static property maps one Java static int field whose name is the Register value.
		/// </summary>
		[Register ("CANNOT_GET_MESSAGE_BY_INDEX")]
		public static int CannotGetMessageByIndex {
			get {
				int __ret = _members.StaticFields.GetInt32Value ("CANNOT_GET_MESSAGE_BY_INDEX.I");
				return __ret;
			}
			set {
				// Writes straight into the Java static field, so Java code and every later read
				// here see the new value.
				_members.StaticFields.SetValue ("CANNOT_GET_MESSAGE_BY_INDEX.I", value);
			}
		}

		[Register ("CHANNEL_NOT_SYNCHRONIZED")]
		public static int ChannelNotSynchronized {
			get {
				int __ret = _members.StaticFields.GetInt32Value ("CHANNEL_NOT_SYNCHRONIZED.I");
				return __ret;
			}
			set {
				_members.StaticFields.SetValue ("CHANNEL_NOT_SYNCHRONIZED.I", value);
			}
		}

		[Register ("CLIENT_ERROR")]
		public static int ClientError {
			get {
				int __ret = _members.StaticFields.GetInt32Value ("CLIENT_ERROR.I");
				return __ret;
			}
			set {
				_members.StaticFields.SetValue ("CLIENT_ERROR.I", value);
			}
		}

		[Register ("MISMATCHING_TOKEN_UPDATE")]
		public static int MismatchingTokenUpdate {
			get {
				int __ret = _members.StaticFields.GetInt32Value ("MISMATCHING_TOKEN_UPDATE.I");
				return __ret;
			}
			set {
				_members.StaticFields.SetValue ("MISMATCHING_TOKEN_UPDATE.I", value);
			}
		}

		/// <summary>
		/// JNI handle of the Java ErrorInfo class object, taken from _members rather than from any
		/// instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the Java.Lang.Object base which Java class and
		/// managed type this binding stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes over the given
		/// reference or leaves it with the caller.
		/// </summary>
		protected ErrorInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_getCode;
#pragma warning disable 0169
		/// <summary>
		/// Creates the JNI callback delegate on first request and reuses it afterwards; the
		/// Register attribute on Code names this method, so renaming it breaks the link from Java.
		/// </summary>
		static Delegate GetGetCodeHandler ()
		{
			if (cb_getCode == null)
				cb_getCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCode);
			return cb_getCode;
		}

		static int n_GetCode (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the handle belongs to the Java caller: the managed peer is
			// looked up without taking over or freeing that reference.
			global::Com.Twilio.Chat.ErrorInfo __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.ErrorInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Goes through the virtual property, so an override in a managed subclass supplies the
			// value Java sees.
			return __this.Code;
		}
#pragma warning restore 0169

		static Delegate cb_getMessage;
#pragma warning disable 0169
		static Delegate GetGetMessageHandler ()
		{
			if (cb_getMessage == null)
				cb_getMessage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMessage);
			return cb_getMessage;
		}

		static IntPtr n_GetMessage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Twilio.Chat.ErrorInfo __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.ErrorInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java expects a Java string, so the managed text is copied into a new local reference
			// that is handed back to the caller.
			return JNIEnv.NewString (__this.Message);
		}
#pragma warning restore 0169

		static Delegate cb_getStatus;
#pragma warning disable 0169
		static Delegate GetGetStatusHandler ()
		{
			if (cb_getStatus == null)
				cb_getStatus = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetStatus);
			return cb_getStatus;
		}

		static int n_GetStatus (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Twilio.Chat.ErrorInfo __this = global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.ErrorInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Status;
		}
#pragma warning restore 0169

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.twilio.chat']/class[@name='ErrorInfo']/constructor[@name='ErrorInfo' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register (".ctor", "(IILjava/lang/String;)V", "")]
		public unsafe ErrorInfo (int errorStatus, int errorCode, string errorMessage) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already attached to this instance, creating a second one is
			// skipped.
			if (Handle != IntPtr.Zero)
				return;

			// The message must be a Java string for the call; this local reference is freed in the
			// finally block whether or not creation succeeds.
			IntPtr native_errorMessage = JNIEnv.NewString (errorMessage);
			try {
				// Arguments go in the order of the JNI signature (IILjava/lang/String;)V: status,
				// then code, then message.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (errorStatus);
				__args [1] = new JniArgumentValue (errorCode);
				__args [2] = new JniArgumentValue (native_errorMessage);
				// StartCreateInstance makes the Java object, SetHandle attaches it and takes over
				// its local reference, and FinishCreateInstance completes the link; the three
				// steps must run in this order.
				var __r = _members.InstanceMethods.StartCreateInstance ("(IILjava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(IILjava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_errorMessage);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.twilio.chat']/class[@name='ErrorInfo']/constructor[@name='ErrorInfo' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register (".ctor", "(ILjava/lang/String;)V", "")]
		public unsafe ErrorInfo (int errorCode, string errorMessage) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_errorMessage = JNIEnv.NewString (errorMessage);
			try {
				// Same steps as the three-argument constructor, but the signature
				// (ILjava/lang/String;)V takes only code and message, with no status.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (errorCode);
				__args [1] = new JniArgumentValue (native_errorMessage);
				var __r = _members.InstanceMethods.StartCreateInstance ("(ILjava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(ILjava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_errorMessage);
			}
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/class[@name='ErrorInfo']/method[@name='getCode' and count(parameter)=0]"
		public virtual unsafe int Code {
			[Register ("getCode", "()I", "GetGetCodeHandler")]
			get {
				const string __id = "getCode.()I";
				
			try {
				// A virtual call on the Java side, so a Java subclass's getCode is the one that
				// runs.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/class[@name='ErrorInfo']/method[@name='getMessage' and count(parameter)=0]"
		public virtual unsafe string Message {
			[Register ("getMessage", "()Ljava/lang/String;", "GetGetMessageHandler")]
			get {
				const string __id = "getMessage.()Ljava/lang/String;";
				
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef lets GetString free the returned local reference after copying
				// its text into a .NET string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/class[@name='ErrorInfo']/method[@name='getStatus' and count(parameter)=0]"
		public virtual unsafe int Status {
			[Register ("getStatus", "()I", "GetGetStatusHandler")]
			get {
				const string __id = "getStatus.()I";
				
			try {
				// Returns the int from the Java getStatus unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
			}
		}

		/// <summary>
		/// Binds the JNI class name to this managed type; every field, constructor and method call
		/// above is resolved through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/twilio/chat/ErrorInfo", typeof (ErrorInfo));
	}
}
