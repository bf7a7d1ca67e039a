/*
 * Declares delegate shapes for JNI native callbacks. Each one takes the jnienv and klass handles,
 * then the Java method's arguments, and returns its result in raw form.
 */
using Android.Runtime;

internal delegate void _JniMarshal_PPL_V(System.IntPtr jnienv, System.IntPtr klass, System.IntPtr p0);
internal delegate bool _JniMarshal_PPL_Z(System.IntPtr jnienv, System.IntPtr klass, System.IntPtr p0);
internal delegate void _JniMarshal_PPLL_V(System.IntPtr jnienv, System.IntPtr klass, System.IntPtr p0, System.IntPtr p1);
internal delegate bool _JniMarshal_PPLL_Z(System.IntPtr jnienv, System.IntPtr klass, System.IntPtr p0, System.IntPtr p1);
internal delegate long _JniMarshal_PP_J(System.IntPtr jnienv, System.IntPtr klass);
internal delegate bool _JniMarshal_PP_Z(System.IntPtr jnienv, System.IntPtr klass);
/// <summary>
/// Fits getStatusCode, ()I.
/// </summary>
internal delegate int _JniMarshal_PP_I(System.IntPtr jnienv, System.IntPtr klass);
internal delegate void _JniMarshal_PP_V(System.IntPtr jnienv, System.IntPtr klass);
/// <summary>
/// Fits getResult, ()Ljava/lang/Object;.
/// </summary>
internal delegate System.IntPtr _JniMarshal_PP_L(System.IntPtr jnienv, System.IntPtr klass);
internal delegate int _JniMarshal_PPL_I(System.IntPtr jnienv, System.IntPtr klass, System.IntPtr p0);
internal delegate System.IntPtr _JniMarshal_PPL_L(System.IntPtr jnienv, System.IntPtr klass, System.IntPtr p0);
internal delegate double _JniMarshal_PPL_D(System.IntPtr jnienv, System.IntPtr klass, System.IntPtr p0);

internal delegate void _JniMarshal_PPZ_V(System.IntPtr jnienv, System.IntPtr klass, bool p0);
internal delegate double _JniMarshal_PP_D(System.IntPtr jnienv, System.IntPtr klass);
internal delegate float _JniMarshal_PP_F(System.IntPtr jnienv, System.IntPtr klass);
internal delegate void _JniMarshal_PPI_V(System.IntPtr jnienv, System.IntPtr klass, int p0);
internal delegate void _JniMarshal_PPD_V(System.IntPtr jnienv, System.IntPtr klass, double p0);
internal delegate void _JniMarshal_PPF_V(System.IntPtr jnienv, System.IntPtr klass, float p0);
internal delegate void _JniMarshal_PPJ_V(System.IntPtr jnienv, System.IntPtr klass, long p0);
internal delegate void _JniMarshal_PPDZ_V(System.IntPtr jnienv, System.IntPtr klass, double p0, bool p1);
internal delegate double _JniMarshal_PPI_D(System.IntPtr jnienv, System.IntPtr klass, int p0);
/// <summary>
/// Fits handleGeoFence and the Looper overloads of the ITask setters, which are all (LL)L.
/// </summary>
internal delegate System.IntPtr _JniMarshal_PPLL_L(System.IntPtr jnienv, System.IntPtr klass, System.IntPtr p0, System.IntPtr p1);
/// <summary>
/// Fits onComplete, (ILjava/lang/Object;)V.
/// </summary>
internal delegate void _JniMarshal_PPIL_V(System.IntPtr jnienv, System.IntPtr klass, int p0, System.IntPtr p1);
/// <summary>
/// Fits tilingCallback, (II)L.
/// </summary>
internal delegate System.IntPtr _JniMarshal_PPII_L(System.IntPtr jnienv, System.IntPtr klass, int p0, int p1);
