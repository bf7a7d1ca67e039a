/*
 * Maps the Java status callbacks onto a managed class, where OnSuccess must be overridden and
 * OnError may be. Incoming Java calls go through a handler that caches a delegate to a static n_
 * method, which finds the managed peer and calls the matching member. The base OnError goes the
 * other way, calling Java's onError for this object. The public constructor creates the Java half
 * of a managed subclass instance.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Twilio.Chat {
	/// <summary>
	/// <para>An abstract class that provides a default no-op implementation for the onError and onSuccess methods.</para>
	/// </summary>
	/// <java-name>com/twilio/chat/StatusListener</java-name>
	[global::Android.Runtime.Register ("com/twilio/chat/StatusListener", DoNotGenerateAcw=true)]
	public abstract class StatusListener : global::Java.Lang.Object, global::Com.Twilio.Chat.Internal.IInternalStatusListener {
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// One shared JNI member table for the Java StatusListener class; OnError and the
		/// constructor both look up their methods through it.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/twilio/chat/StatusListener", typeof (StatusListener));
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
		/// Wraps an existing Java handle, and transfer decides who owns the JNI reference.
		/// </summary>
		protected StatusListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_onError_Lcom_twilio_chat_ErrorInfo_;
		#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate once on the first request and returns the same instance afterwards.
		/// </summary>
		static Delegate GetOnError_Lcom_twilio_chat_ErrorInfo_Handler ()
		{
			if (cb_onError_Lcom_twilio_chat_ErrorInfo_ == null)
				cb_onError_Lcom_twilio_chat_ErrorInfo_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnError_Lcom_twilio_chat_ErrorInfo_);
			return cb_onError_Lcom_twilio_chat_ErrorInfo_;
		}

		static void n_OnError_Lcom_twilio_chat_ErrorInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_errorInfo)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Twilio.Chat.StatusListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The ErrorInfo argument is wrapped without taking over its reference; a null Java
			// reference gives a null errorInfo.
			var errorInfo = global::Java.Lang.Object.GetObject<Com.Twilio.Chat.ErrorInfo> (native_errorInfo, JniHandleOwnership.DoNotTransfer);
			__this.OnError (errorInfo);
		}
		#pragma warning restore 0169

		static Delegate cb_onSuccess;
		#pragma warning disable 0169
		static Delegate GetOnSuccessHandler ()
		{
			if (cb_onSuccess == null)
				cb_onSuccess = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnSuccess);
			return cb_onSuccess;
		}

		/// <summary>
		/// Bridges Java's onSuccess to the abstract OnSuccess, which every concrete subclass must
		/// supply.
		/// </summary>
		static void n_OnSuccess (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Twilio.Chat.StatusListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnSuccess ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/class[@name='StatusListener']/method[@name='onError' and count(parameter)=1 and parameter[1][@type='com.twilio.chat.ErrorInfo']]"
		[Register ("onError", "(Lcom/twilio/chat/ErrorInfo;)V", "GetOnError_Lcom_twilio_chat_ErrorInfo_Handler")]
		public virtual unsafe void OnError (global::Com.Twilio.Chat.ErrorInfo errorInfo)
		{
			// A null errorInfo is passed to Java as a null reference, so Java's onError receives
			// null instead of failing the argument conversion.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((errorInfo == null) ? IntPtr.Zero : ((global::Java.Lang.Object) errorInfo).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onError.(Lcom/twilio/chat/ErrorInfo;)V", this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.twilio.chat']/class[@name='StatusListener']/constructor[@name='StatusListener' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe StatusListener () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Stops early when a Java object is already bound, which avoids creating a second Java
			// instance for this object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Creates the Java object for the runtime type, attaches it through SetHandle, and
				// then runs the Java no-argument constructor.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/class[@name='StatusListener']/method[@name='onSuccess' and count(parameter)=0]"
		[Register ("onSuccess", "()V", "GetOnSuccessHandler")]
		public abstract void OnSuccess ();
	}
}
