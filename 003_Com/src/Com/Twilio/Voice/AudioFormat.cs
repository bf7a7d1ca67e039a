/*
 * Wraps the Java audio format object so it can pass between Java and managed code, with no members
 * of its own beyond those the base needs to find its Java class and managed type.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Twilio.Voice
{
	/// <summary>
	/// The sample rate, channels and buffer size of a custom audio capturer or renderer.
	/// </summary>
	[global::Android.Runtime.Register ("com/twilio/voice/AudioFormat", DoNotGenerateAcw=true)]
	public sealed class AudioFormat : global::Java.Lang.Object {
		/// <summary>
		/// Names the Java class this wrapper stands for; the overrides below read their class
		/// handle and managed type from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/twilio/voice/AudioFormat", typeof (AudioFormat));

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
		/// Internal, so instances come from wrapping a Java reference; transfer sets who owns it.
		/// </summary>
		internal AudioFormat (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
