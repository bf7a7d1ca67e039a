/*
 * Managed peer for a Java stats report, with no members of its own beyond the plumbing that ties
 * it to its JNI class. Instances are made only by wrapping existing Java objects through the
 * internal constructor, as happens when a stats listener receives its list of reports.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Twilio.Voice
{
	/// <summary>
	/// One report of a call's statistics, as Java hands a list of them to a stats listener.
	/// </summary>
	[global::Android.Runtime.Register ("com/twilio/voice/StatsReport", DoNotGenerateAcw=true)]
	public sealed class StatsReport : global::Java.Lang.Object {
		/// <summary>
		/// Names the JNI class; ThresholdClass and ThresholdType are both derived from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/twilio/voice/StatsReport", typeof (StatsReport));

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
		/// Internal, so outside this assembly a report is obtained only from Java, never created.
		/// </summary>
		internal StatsReport (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
