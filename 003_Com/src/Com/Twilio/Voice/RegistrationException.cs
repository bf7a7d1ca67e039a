/*
 * Managed peer for the Java registration exception class, so that error surfaces in managed code
 * as a Java.Lang.Exception. It declares no members of its own beyond the plumbing that ties it to
 * its JNI class through _members. Its only constructor is internal, so instances come from
 * wrapping existing Java exceptions, not from callers outside this assembly.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Twilio.Voice
{
	/// <summary>
	/// The error Java hands to a registration or unregistration listener when the push registration
	/// fails.
	/// </summary>
	[global::Android.Runtime.Register ("com/twilio/voice/RegistrationException", DoNotGenerateAcw=true)]
	public sealed class RegistrationException : global::Java.Lang.Exception {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/twilio/voice/RegistrationException", typeof (RegistrationException));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing reference; transfer says whether this object takes ownership of it.
		/// </summary>
		internal RegistrationException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
