/*
 * Managed peer for the Java Location class, with no members of its own, so all of its behaviour
 * comes from Java.Lang.Object with _members naming the Java type.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Dratefen.Wps
{
	/// <summary>
	/// The base location that WPSLocation extends.
	/// </summary>
	[global::Android.Runtime.Register ("com/dratefen/wps/Location", DoNotGenerateAcw=true)]
	public class Location : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/dratefen/wps/Location", typeof (Location));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Unlike an interface invoker, this class reports the registered Java class itself as
			// its threshold class, taken from _members.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The constructor is protected so that subclasses can wrap an existing Java handle, and
		/// transfer says whether this object takes over that reference.
		/// </summary>
		protected Location (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
