/*
 * Wraps the Java audio device context handle so it can pass between Java and managed code; apart
 * from the members the base object needs to map it to its Java class, it has none of its own.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Twilio.Voice
{
	/// <summary>
	/// The native context Java hands to a custom audio device when capturing or rendering starts.
	/// </summary>
	[global::Android.Runtime.Register ("com/twilio/voice/AudioDeviceContext", DoNotGenerateAcw=true)]
	public sealed class AudioDeviceContext : global::Java.Lang.Object {
		/// <summary>
		/// Binds the wrapper to its Java class name; the class handle and peer type returned below
		/// come from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/twilio/voice/AudioDeviceContext", typeof (AudioDeviceContext));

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
		/// Takes an existing Java reference; transfer decides whether the wrapper owns that
		/// reference or only borrows it.
		/// </summary>
		internal AudioDeviceContext (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
