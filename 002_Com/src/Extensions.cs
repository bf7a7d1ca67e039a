using Android.Runtime;

internal delegate void _JniMarshal_PPL_V(System.IntPtr jnienv, System.IntPtr klass, System.IntPtr p0);
internal delegate bool _JniMarshal_PPL_Z(System.IntPtr jnienv, System.IntPtr klass, System.IntPtr p0);
internal delegate void _JniMarshal_PPLL_V(System.IntPtr jnienv, System.IntPtr klass, System.IntPtr p0, System.IntPtr p1);
internal delegate bool _JniMarshal_PPLL_Z(System.IntPtr jnienv, System.IntPtr klass, System.IntPtr p0, System.IntPtr p1);
internal delegate long _JniMarshal_PP_J(System.IntPtr jnienv, System.IntPtr klass);
internal delegate bool _JniMarshal_PP_Z(System.IntPtr jnienv, System.IntPtr klass);
internal delegate int _JniMarshal_PP_I(System.IntPtr jnienv, System.IntPtr klass);
internal delegate void _JniMarshal_PP_V(System.IntPtr jnienv, System.IntPtr klass);
internal delegate System.IntPtr _JniMarshal_PP_L(System.IntPtr jnienv, System.IntPtr klass);
internal delegate int _JniMarshal_PPL_I(System.IntPtr jnienv, System.IntPtr klass, System.IntPtr p0);
internal delegate System.IntPtr _JniMarshal_PPL_L(System.IntPtr jnienv, System.IntPtr klass, System.IntPtr p0);
internal delegate double _JniMarshal_PPL_D(System.IntPtr jnienv, System.IntPtr klass, System.IntPtr p0);

/// <summary>
/// Z in the argument position marshals a Java boolean as a C# bool.
/// </summary>
internal delegate void _JniMarshal_PPZ_V(System.IntPtr jnienv, System.IntPtr klass, bool p0);
internal delegate double _JniMarshal_PP_D(System.IntPtr jnienv, System.IntPtr klass);
internal delegate float _JniMarshal_PP_F(System.IntPtr jnienv, System.IntPtr klass);
