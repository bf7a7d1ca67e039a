/*
 * Binds the Java interface com/dratefen/wps/TilingListener, a callback that takes two ints and
 * returns a WPSContinuation.
 */
namespace Com.Dratefen.Wps
{
    [Android.Runtime.Register("com/dratefen/wps/TilingListener", "", "Com.Dratefen.Wps.ITilingListenerInvoker")]
    public interface ITilingListener : Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable
    {
        /// <summary>
        /// The (II)L signature fits the _JniMarshal_PPII_L shape.
        /// </summary>
        [Android.Runtime.Register("tilingCallback", "(II)Lcom/dratefen/wps/WPSContinuation;", "GetTilingCallback_IIHandler:Com.Dratefen.Wps.ITilingListenerInvoker, Lannolia.Android")]
        WPSContinuation TilingCallback(int p0, int p1);
    }
}
