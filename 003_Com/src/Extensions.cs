/*
 * Declares the delegate types that JNI callbacks are cast to before
 * JNINativeWrapper.CreateDelegate wraps them.
 */
using Android.Runtime;

/// <summary>
/// One-handle void callbacks such as onCallInvite and onStats use this type; onCancelledCallInvite
/// uses the two-handle form below.
/// </summary>
internal delegate void _JniMarshal_PPL_V(System.IntPtr jnienv, System.IntPtr klass, System.IntPtr p0);
internal delegate void _JniMarshal_PPLL_V(System.IntPtr jnienv, System.IntPtr klass, System.IntPtr p0, System.IntPtr p1);
internal delegate void _JniMarshal_PPLLL_V(System.IntPtr jnienv, System.IntPtr klass, System.IntPtr p0, System.IntPtr p1, System.IntPtr p2);
internal delegate bool _JniMarshal_PP_Z(System.IntPtr jnienv, System.IntPtr klass);
internal delegate bool _JniMarshal_PPL_Z(System.IntPtr jnienv, System.IntPtr klass, System.IntPtr p0);
internal delegate System.IntPtr _JniMarshal_PP_L(System.IntPtr jnienv, System.IntPtr klass);
internal delegate void _JniMarshal_PP_V(System.IntPtr jnienv, System.IntPtr klass);
