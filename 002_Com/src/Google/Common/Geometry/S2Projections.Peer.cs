/*
 * Holds the JNI plumbing for S2Projections: a static member table bound to the Java class, the
 * class handle used by the static field and method accessors in the other part, the threshold
 * overrides, and the handle-wrapping constructor. No public constructor exists, so managed
 * instances only arise when the runtime wraps a Java object.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Common.Geometry
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']"
	public sealed partial class S2Projections : global::Java.Lang.Object {

		/// <summary>
		/// Resolves the S2Projections Java class and caches the static method IDs the helper
		/// methods look up by signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/common/geometry/S2Projections", typeof (S2Projections));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Reached only when the runtime wraps an existing Java reference, with transfer saying who
		/// releases it.
		/// </summary>
		internal S2Projections (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}
}
