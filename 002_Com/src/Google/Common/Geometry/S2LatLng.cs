/*
 * Managed peer for the Java S2LatLng class. Beyond the handle and its Java type description in
 * _members it holds no state, and it defines no methods.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Common.Geometry
{
	/// <summary>
	/// A latitude/longitude point, as S2CellId and S2Cell take and give it.
	/// </summary>
	[global::Android.Runtime.Register ("com/google/common/geometry/S2LatLng", DoNotGenerateAcw=true)]
	public sealed class S2LatLng : global::Java.Lang.Object {
		/// <summary>
		/// As a static readonly field, it is built once during type initialization, before any
		/// wrapper of this class exists.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/common/geometry/S2LatLng", typeof (S2LatLng));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// The value is read through _members on each access rather than stored per instance,
			// since every wrapper of this sealed class maps to the same Java class.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal S2LatLng (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
