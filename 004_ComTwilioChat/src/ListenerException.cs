/*
 * Wraps the Java ListenerException, a RuntimeException built around a cause, so it can be created
 * and caught from managed code.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Twilio.Chat {

	[global::Android.Runtime.Register ("com/twilio/chat/ListenerException", DoNotGenerateAcw=true)]
	// Metadata.xml XPath class reference: path="/api/package[@name='com.twilio.chat']/class[@name='ListenerException']"
	public class ListenerException : global::Java.Lang.RuntimeException {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/twilio/chat/ListenerException", typeof (ListenerException));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected ListenerException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.twilio.chat']/class[@name='ListenerException']/constructor[@name='ListenerException' and count(parameter)=1 and parameter[1][@type='java.lang.Throwable']]"
		[Register (".ctor", "(Ljava/lang/Throwable;)V", "")]
		public unsafe ListenerException (global::Java.Lang.Throwable t)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle here means the Java object already exists, so no second instance is
			// created.
			if (base.Handle != IntPtr.Zero)
				return;

			var __args = stackalloc JniArgumentValue [1];
			// A null cause is passed as a zero handle, which Java receives as null.
			__args [0] = new JniArgumentValue ((t == null) ? IntPtr.Zero : t.Handle);
			// Passing GetType() lets a managed subclass create its own registered Java class.
			// SetHandle adopts the local reference before FinishCreateInstance runs the Java
			// constructor with the cause.
			var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Throwable;)V", GetType (), __args);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Throwable;)V", this, __args);
		}
	}
}
