/*
 * Managed side of a Java callback class whose result comes through onSuccess and whose failure
 * comes through onError. Managed subclasses override OnSuccess, and optionally OnError. When Java
 * invokes either method, the matching n_ method finds the managed peer and calls the override,
 * reached through a handler delegate that is named in the method's Register attribute and created
 * once. The generic CallbackListener<T> narrows the untyped result to T before handing it on.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Twilio.Chat {
	/// <summary>
	/// <para>Interface for a generic callback listener with a result.</para>
	/// </summary>
	/// <java-name>com/twilio/chat/CallbackListener</java-name>
	[global::Android.Runtime.Register ("com/twilio/chat/CallbackListener", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public abstract class CallbackListener : global::Java.Lang.Object, global::Com.Twilio.Chat.Internal.IInternalCallbackListener {

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		// Ties the class to its JNI name; class_ref, ThresholdClass and the method calls all go
		// through it.
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/twilio/chat/CallbackListener", typeof (CallbackListener));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected CallbackListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_onError_Lcom_twilio_chat_ErrorInfo_;
		#pragma warning disable 0169
		// The Register attribute on OnError names this getter, so the two must keep the same name;
		// the delegate is made on first request and reused after that.
		static Delegate GetOnError_Lcom_twilio_chat_ErrorInfo_Handler ()
		{
			if (cb_onError_Lcom_twilio_chat_ErrorInfo_ == null)
				cb_onError_Lcom_twilio_chat_ErrorInfo_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnError_Lcom_twilio_chat_ErrorInfo_);
			return cb_onError_Lcom_twilio_chat_ErrorInfo_;
		}

		static void n_OnError_Lcom_twilio_chat_ErrorInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_errorInfo)
		{
			// Java keeps both references; the error info is passed on as a managed wrapper.
			var __this = global::Java.Lang.Object.GetObject<Com.Twilio.Chat.CallbackListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var errorInfo = global::Java.Lang.Object.GetObject<Com.Twilio.Chat.ErrorInfo> (native_errorInfo, JniHandleOwnership.DoNotTransfer);
			__this.OnError (errorInfo);
		}
		#pragma warning restore 0169

		static Delegate cb_onSuccess_Ljava_lang_Object_;
		#pragma warning disable 0169
		static Delegate GetOnSuccess_Ljava_lang_Object_Handler ()
		{
			if (cb_onSuccess_Ljava_lang_Object_ == null)
				cb_onSuccess_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnSuccess_Ljava_lang_Object_);
			return cb_onSuccess_Ljava_lang_Object_;
		}

		static void n_OnSuccess_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_result)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Twilio.Chat.CallbackListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The result is wrapped as a plain Java.Lang.Object because the Java parameter is the
			// type parameter T, which the JNI signature erases to Object.
			var result = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_result, JniHandleOwnership.DoNotTransfer);
			__this.OnSuccess (result);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/class[@name='CallbackListener']/method[@name='onError' and count(parameter)=1 and parameter[1][@type='com.twilio.chat.ErrorInfo']]"
		[Register ("onError", "(Lcom/twilio/chat/ErrorInfo;)V", "GetOnError_Lcom_twilio_chat_ErrorInfo_Handler")]
		public virtual unsafe void OnError (global::Com.Twilio.Chat.ErrorInfo errorInfo)
		{
			// The base OnError forwards to Java's onError through a virtual call; a null errorInfo
			// goes over as a zero handle.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((errorInfo == null) ? IntPtr.Zero : ((global::Java.Lang.Object) errorInfo).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onError.(Lcom/twilio/chat/ErrorInfo;)V", this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.twilio.chat']/class[@name='CallbackListener']/constructor[@name='CallbackListener' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe CallbackListener () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// With a handle already present the constructor stops, so no second Java object is
			// created for this instance.
			if (Handle != IntPtr.Zero)
				return;

			// StartCreateInstance uses the runtime type, so a subclass gets the Java class
			// registered for it. The wrapper takes the returned local reference before
			// FinishCreateInstance runs the no-argument constructor.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/class[@name='CallbackListener']/method[@name='onSuccess' and count(parameter)=1 and parameter[1][@type='T']]"
		[Register ("onSuccess", "(Ljava/lang/Object;)V", "GetOnSuccess_Ljava_lang_Object_Handler")]
		public abstract void OnSuccess (global::Java.Lang.Object result);
	}

	/// <summary>
	/// <para>CallbackListener whose result arrives as the Java type T.</para>
	/// </summary>
	public abstract class CallbackListener<T> : global::Com.Twilio.Chat.CallbackListener where T : class, IJavaObject {

		/// <summary>
		/// Turns the untyped result into a T peer for the same handle without taking ownership; a
		/// null result stays null.
		/// </summary>
		public override void OnSuccess (global::Java.Lang.Object result)
		{
			OnSuccess (result == null ? null : global::Java.Lang.Object.GetObject<T> (result.Handle, JniHandleOwnership.DoNotTransfer));
		}

		public abstract void OnSuccess (T result);
	}
}
