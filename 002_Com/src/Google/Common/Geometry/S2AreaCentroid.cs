/*
 * Wraps the Java class com/google/common/geometry/S2AreaCentroid for .NET code, pairing a double
 * area with an S2Point centroid. A new instance is built on the Java side by the two-argument
 * constructor. The Area and Centroid getters forward over JNI to getArea and getCentroid. Every
 * call is resolved through the shared static _members table for that Java class.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Com.Google.Common.Geometry
{
	[global::Android.Runtime.Register("com/google/common/geometry/S2AreaCentroid", DoNotGenerateAcw=true)]
	public sealed class S2AreaCentroid : global::Java.Lang.Object {
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when a Java reference already exists; transfer decides whether this wrapper takes
		/// over the JNI reference or leaves it with the caller.
		/// </summary>
		internal S2AreaCentroid (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(DLcom/google/common/geometry/S2Point;)V", "")]
		public unsafe S2AreaCentroid (double area, global::Com.Google.Common.Geometry.S2Point? centroid)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means a Java peer is already bound to this wrapper, so creating a
			// second Java object is skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (area);
				// A null centroid is passed to Java as a null reference (IntPtr.Zero) rather than
				// throwing here.
				__args [1] = new JniArgumentValue ((centroid == null) ? IntPtr.Zero : ((global::Java.Lang.Object) centroid).Handle);
				// StartCreateInstance allocates the Java object and SetHandle binds it to this
				// wrapper before FinishCreateInstance runs the Java constructor with the same
				// arguments, which are a double (D) and an S2Point per the JNI descriptor.
				var __r = _members.InstanceMethods.StartCreateInstance ("(DLcom/google/common/geometry/S2Point;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(DLcom/google/common/geometry/S2Point;)V", this, __args);
			} finally {
				// Keeps the centroid wrapper reachable until the JNI call has finished using its
				// raw handle, so collection cannot release that reference mid-call.
				global::System.GC.KeepAlive (centroid);
			}
		}

		static readonly JniPeerMembers _members =			new XAPeerMembers ("com/google/common/geometry/S2AreaCentroid", typeof (S2AreaCentroid));


		public unsafe double Area {
			[Register ("getArea", "()D", "")]
			get {
				const string __id = "getArea.()D";
				var __rm = _members.InstanceMethods.InvokeAbstractDoubleMethod (__id, this, null);
				return __rm;
			}
		}

		public unsafe global::Com.Google.Common.Geometry.S2Point Centroid {
			[Register ("getCentroid", "()Lcom/google/common/geometry/S2Point;", "")]
			get {
				const string __id = "getCentroid.()Lcom/google/common/geometry/S2Point;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// TransferLocalRef hands the returned local reference to the resulting wrapper,
				// which then becomes responsible for releasing it.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
