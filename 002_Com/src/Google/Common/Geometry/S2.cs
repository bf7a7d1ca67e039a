/*
 * Managed peers for the Java class S2 and its nested class Metric, each wrapping a Java handle
 * without adding methods. The two types repeat one pattern independently. Each has its own static
 * _members, so peer lookup, ThresholdClass and ThresholdType resolve to the outer or the nested
 * Java class as appropriate, and neither constructor depends on the other.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Common.Geometry
{
	/// <summary>
	/// Holds the nested Metric class, the type of the S2Projections metric fields.
	/// </summary>
	[global::Android.Runtime.Register ("com/google/common/geometry/S2", DoNotGenerateAcw=true)]
	public sealed class S2 : global::Java.Lang.Object {
		/// <summary>
		/// This field names the outer class only. Metric keeps a separate _members, so Metric
		/// handles are never matched against S2.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/common/geometry/S2", typeof (S2));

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
		/// The constructor is internal and the class is sealed, so wrappers are built only inside
		/// this assembly, from a handle it already has.
		/// </summary>
		internal S2 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// A cell metric (angle span, width, edge, diagonal or area) as a function of the level.
		/// </summary>
		[global::Android.Runtime.Register ("com/google/common/geometry/S2$Metric", DoNotGenerateAcw=true)]
		public sealed class Metric : global::Java.Lang.Object {
			/// <summary>
			/// The dollar sign is how JNI spells a nested class: S2$Metric is the binary name of
			/// Metric inside S2.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/common/geometry/S2$Metric", typeof (Metric));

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
				// This property reports Metric rather than S2 as the managed type, because it
				// reads the nested class's own _members.
				get { return _members.ManagedPeerType; }
			}

			internal Metric (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}
	}
}
