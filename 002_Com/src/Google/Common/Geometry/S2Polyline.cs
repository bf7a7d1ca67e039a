/*
 * Adds three read-only properties to the S2Polyline binding, each backed by a no-argument Java
 * getter called through the _members table declared in the other part of this class. The Register
 * attribute on the class ties this managed type to the Java class name. DoNotGenerateAcw means no
 * Java callable wrapper is produced for it, so Java only ever sees the existing Java class.
 */
using System;
using Android.Runtime;

namespace Com.Google.Common.Geometry
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polyline']"
	[global::Android.Runtime.Register ("com/google/common/geometry/S2Polyline", DoNotGenerateAcw=true)]
	public sealed partial class S2Polyline : global::Java.Lang.Object, global::Com.Google.Common.Geometry.IS2Region {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polyline']/method[@name='getArclengthAngle' and count(parameter)=0]"
		public unsafe global::Com.Google.Common.Geometry.S1Angle ArclengthAngle {
			// The Register attribute sits on the getter because the Java member is the
			// getArclengthAngle method. Every read calls it again; no result is cached here.
			[Register ("getArclengthAngle", "()Lcom/google/common/geometry/S1Angle;", "")]
			get {
				const string __id = "getArclengthAngle.()Lcom/google/common/geometry/S1Angle;";

				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Each read wraps the returned local reference and takes ownership of it; a null
				// Java result becomes null.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S1Angle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polyline']/method[@name='getCapBound' and count(parameter)=0]"
		public unsafe global::Com.Google.Common.Geometry.S2Cap CapBound {
			[Register ("getCapBound", "()Lcom/google/common/geometry/S2Cap;", "")]
			get {
				const string __id = "getCapBound.()Lcom/google/common/geometry/S2Cap;";

				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Cap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polyline']/method[@name='getRectBound' and count(parameter)=0]"
		public unsafe global::Com.Google.Common.Geometry.S2LatLngRect RectBound {
			[Register ("getRectBound", "()Lcom/google/common/geometry/S2LatLngRect;", "")]
			get {
				const string __id = "getRectBound.()Lcom/google/common/geometry/S2LatLngRect;";

				// Same pattern as the other two getters: a fresh Java call on every access, with
				// the S2LatLngRect wrapper owning the returned reference.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2LatLngRect> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
