/*
 * Gives .NET a concrete ProgressListener for a Java object that has no managed subclass of its
 * own. Each override sends the call back to the Java method of the same name and signature, so the
 * work is done by Java code.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Twilio.Chat {
	/// <summary>
	/// <para>Implement this class to receive a callback when object download progress.</para>
	/// </summary>
	/// <java-name>com/twilio/chat/ProgressListener</java-name>
	[Register ("com/twilio/chat/ProgressListener", DoNotGenerateAcw=true)]
	internal class ProgressListenerInvoker : global::Com.Twilio.Chat.ProgressListener {

		/// <summary>
		/// Called with an existing Java handle; this type offers no way to create a new Java
		/// object.
		/// </summary>
		public ProgressListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Separate member table keyed to this invoker type, used for the forwarding calls below.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/twilio/chat/ProgressListener", typeof (ProgressListenerInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/class[@name='ProgressListener']/method[@name='onCompleted' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onCompleted", "(Ljava/lang/String;)V", "GetOnCompleted_Ljava_lang_String_Handler")]
		public override unsafe void OnCompleted (string mediaSid)
		{
			// The managed string is copied into a new JNI local reference. The finally block
			// deletes that reference even if the Java call throws.
			IntPtr native_mediaSid = JNIEnv.NewString (mediaSid);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_mediaSid);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("onCompleted.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_mediaSid);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/class[@name='ProgressListener']/method[@name='onProgress' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("onProgress", "(J)V", "GetOnProgress_JHandler")]
		public override unsafe void OnProgress (long bytes)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (bytes);
			// Only a primitive is passed here, so there is no local reference to release.
			_members.InstanceMethods.InvokeAbstractVoidMethod ("onProgress.(J)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/class[@name='ProgressListener']/method[@name='onStarted' and count(parameter)=0]"
		[Register ("onStarted", "()V", "GetOnStartedHandler")]
		public override unsafe void OnStarted ()
		{
			// Takes no arguments, so null is passed in place of an argument array.
			_members.InstanceMethods.InvokeAbstractVoidMethod ("onStarted.()V", this, null);
		}

	}
}
