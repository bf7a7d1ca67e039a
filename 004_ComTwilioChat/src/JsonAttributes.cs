/*
 * Managed peer for a Java attributes class whose managed name differs from its Java one. The JNI
 * name in _members is what binds the two, so renaming the managed class leaves lookups intact.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Twilio.Chat {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.twilio.chat']/class[@name='Attributes']"
	[global::Android.Runtime.Register ("com/twilio/chat/Attributes", DoNotGenerateAcw=true)]
	public sealed class JsonAttributes : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/twilio/chat/Attributes", typeof (JsonAttributes));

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

		/// <summary>
		/// Only wrapping of existing Java references is allowed; there is no public way to create
		/// one.
		/// </summary>
		internal JsonAttributes (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
