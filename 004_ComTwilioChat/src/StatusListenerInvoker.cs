using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Twilio.Chat {
	/// <summary>
	/// <para>An abstract class that provides a default no-op implementation for the onError and onSuccess methods.</para>
	/// </summary>
	/// <java-name>com/twilio/chat/StatusListener</java-name>
	[Register ("com/twilio/chat/StatusListener", DoNotGenerateAcw=true)]
	internal class StatusListenerInvoker : global::Com.Twilio.Chat.StatusListener {

		/// <summary>
		/// Wraps a Java StatusListener with no managed subclass; only OnSuccess needs forwarding
		/// because OnError is inherited and already calls Java.
		/// </summary>
		public StatusListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/twilio/chat/StatusListener", typeof (StatusListenerInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/class[@name='StatusListener']/method[@name='onSuccess' and count(parameter)=0]"
		[Register ("onSuccess", "()V", "GetOnSuccessHandler")]
		public override unsafe void OnSuccess ()
		{
			// Dispatches on the Java object's runtime class, so a Java-side implementation of
			// onSuccess runs.
			_members.InstanceMethods.InvokeAbstractVoidMethod ("onSuccess.()V", this, null);
		}

	}
}
