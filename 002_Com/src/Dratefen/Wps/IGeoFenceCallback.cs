/*
 * Binds the Java callback com/dratefen/wps/GeoFenceCallback so that managed code can implement it
 * or call it through IGeoFenceCallbackInvoker.
 */
namespace Com.Dratefen.Wps
{
    [Android.Runtime.Register("com/dratefen/wps/GeoFenceCallback", "", "Com.Dratefen.Wps.IGeoFenceCallbackInvoker")]
    public interface IGeoFenceCallback : Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable
    {
        /// <summary>
        /// Native calls reach HandleGeoFence through the connector named here. Its (LL)L signature
        /// takes two object references and returns one, the shape of _JniMarshal_PPLL_L.
        /// </summary>
        [Android.Runtime.Register("handleGeoFence", "(Lcom/dratefen/wps/WPSGeoFence;Lcom/dratefen/wps/WPSLocation;)Lcom/dratefen/wps/WPSContinuation;", "GetHandleGeoFence_Lcom_dratefen_wps_WPSGeoFence_Lcom_dratefen_wps_WPSLocation_Handler:Com.Dratefen.Wps.IGeoFenceCallbackInvoker, Lannolia.Android")]
        WPSContinuation HandleGeoFence(WPSGeoFence p0, WPSLocation p1);
    }
}
