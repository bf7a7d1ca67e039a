/*
 * Delegate with the same shape as ITilingListener.TilingCallback: two ints in, a WPSContinuation
 * out.
 */
using Java.Interop;
using Android.Runtime;

namespace Com.Dratefen.Wps
{
	public delegate WPSContinuation TilingHandler (int p0, int p1);
}
