using System;
using Android.Runtime;

namespace Com.Google.Common.Geometry
{
	//Metadata.xml XPath interface reference: path="/api/package[@name='com.google.common.geometry']/interface[@name='S2Region']"
	[global::Android.Runtime.Register("com/google/common/geometry/S2Region", "", "Com.Google.Common.Geometry.IS2RegionInvoker")]
	public partial interface IS2Region : global::Android.Runtime.IJavaObject, IDisposable, global::Java.Interop.IJavaPeerable
	{

		/// <summary>
		/// Read-only. The getter is bound to Java getCapBound with the JNI signature shown. The
		/// connector names a handler on IS2RegionInvoker in Lannolia.Android, so renaming the Java
		/// method, changing the signature or moving the invoker breaks the binding.
		/// </summary>
		S2Cap CapBound {
			[global::Android.Runtime.Register ("getCapBound", "()Lcom/google/common/geometry/S2Cap;", "GetGetCapBoundHandler:Com.Google.Common.Geometry.IS2RegionInvoker, Lannolia.Android")] get;
		}


		/// <summary>
		/// Bound the same way as CapBound, but to getRectBound, returning S2LatLngRect.
		/// </summary>
		S2LatLngRect RectBound {
			[global::Android.Runtime.Register ("getRectBound", "()Lcom/google/common/geometry/S2LatLngRect;", "GetGetRectBoundHandler:Com.Google.Common.Geometry.IS2RegionInvoker, Lannolia.Android")] get;
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/interface[@name='S2Region']/method[@name='contains' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2Cell']]"
		[global::Android.Runtime.Register ("contains", "(Lcom/google/common/geometry/S2Cell;)Z", "GetContains_Lcom_google_common_geometry_S2Cell_Handler:Com.Google.Common.Geometry.IS2RegionInvoker, Lannolia.Android")]
		bool Contains (global::Com.Google.Common.Geometry.S2Cell p0);


		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/interface[@name='S2Region']/method[@name='mayIntersect' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2Cell']]"
		[global::Android.Runtime.Register ("mayIntersect", "(Lcom/google/common/geometry/S2Cell;)Z", "GetMayIntersect_Lcom_google_common_geometry_S2Cell_Handler:Com.Google.Common.Geometry.IS2RegionInvoker, Lannolia.Android")]
		bool MayIntersect (global::Com.Google.Common.Geometry.S2Cell p0);

	}
}
