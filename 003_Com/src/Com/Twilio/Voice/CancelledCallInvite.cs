/*
 * Wraps the Java cancelled call invite object so it can pass between Java and managed code, with
 * no members of its own beyond those the base needs to map it to its Java class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Twilio.Voice
{
	/// <summary>
	/// A call invite the caller cancelled before it was answered.
	/// </summary>
	[global::Android.Runtime.Register ("com/twilio/voice/CancelledCallInvite", DoNotGenerateAcw=true)]
	public sealed class CancelledCallInvite : global::Java.Lang.Object {
		/// <summary>
		/// Holds the Java class name for this wrapper; the class handle and managed type returned
		/// below derive from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/twilio/voice/CancelledCallInvite", typeof (CancelledCallInvite));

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
		/// Not public, so it is built only over an existing Java reference, whose ownership follows
		/// transfer.
		/// </summary>
		internal CancelledCallInvite (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
