/*
 * Delegate types for native entry points, one for each distinct call shape, so every n_ method
 * with the same parameter and result kinds shares one type. Each one spells out the JNI C
 * signature in managed types: int for I, long for J, bool for Z and IntPtr for any object handle.
 */
using System;

// The native callback shapes of the n_ methods, as a binding build generates them: after the JNI environment
// and the object come the parameters (L object handle, I int, J long, Z boolean), after the last underscore
// the result (V for none).
delegate IntPtr _JniMarshal_PPIIIII_L (IntPtr jnienv, IntPtr klass, int p0, int p1, int p2, int p3, int p4);
/// <summary>
/// Reading a name, PPIIII_L is the environment, the object, four ints, and an object handle
/// returned.
/// </summary>
delegate IntPtr _JniMarshal_PPIIII_L (IntPtr jnienv, IntPtr klass, int p0, int p1, int p2, int p3);
delegate IntPtr _JniMarshal_PPIII_L (IntPtr jnienv, IntPtr klass, int p0, int p1, int p2);
delegate IntPtr _JniMarshal_PPII_L (IntPtr jnienv, IntPtr klass, int p0, int p1);
/// <summary>
/// A V result returns nothing, so Java receives no value from these callbacks.
/// </summary>
delegate void _JniMarshal_PPII_V (IntPtr jnienv, IntPtr klass, int p0, int p1);
/// <summary>
/// Letter order is parameter order: PPILIIII_L takes an int, then an object handle, then four ints.
/// </summary>
delegate IntPtr _JniMarshal_PPILIIII_L (IntPtr jnienv, IntPtr klass, int p0, IntPtr p1, int p2, int p3, int p4, int p5);
delegate IntPtr _JniMarshal_PPILIII_L (IntPtr jnienv, IntPtr klass, int p0, IntPtr p1, int p2, int p3, int p4);
/// <summary>
/// A Z result maps to bool, which crosses JNI as a jboolean.
/// </summary>
delegate bool _JniMarshal_PPILLI_Z (IntPtr jnienv, IntPtr klass, int p0, IntPtr p1, IntPtr p2, int p3);
delegate IntPtr _JniMarshal_PPILZI_L (IntPtr jnienv, IntPtr klass, int p0, IntPtr p1, bool p2, int p3);
delegate IntPtr _JniMarshal_PPIZI_L (IntPtr jnienv, IntPtr klass, int p0, bool p1, int p2);
delegate IntPtr _JniMarshal_PPI_L (IntPtr jnienv, IntPtr klass, int p0);
delegate void _JniMarshal_PPI_V (IntPtr jnienv, IntPtr klass, int p0);
delegate IntPtr _JniMarshal_PPLIII_L (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, int p2, int p3);
delegate IntPtr _JniMarshal_PPLII_L (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, int p2);
delegate IntPtr _JniMarshal_PPLIZI_L (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1, bool p2, int p3);
delegate IntPtr _JniMarshal_PPLI_L (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1);
delegate IntPtr _JniMarshal_PPLJI_L (IntPtr jnienv, IntPtr klass, IntPtr p0, long p1, int p2);
delegate IntPtr _JniMarshal_PPLLII_L (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, int p2, int p3);
delegate IntPtr _JniMarshal_PPLLI_L (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, int p2);
delegate IntPtr _JniMarshal_PPLLLI_L (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2, int p3);
delegate IntPtr _JniMarshal_PPLLLLI_L (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3, int p4);
delegate IntPtr _JniMarshal_PPLLLZI_L (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2, bool p3, int p4);
delegate IntPtr _JniMarshal_PPLLZ_L (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, bool p2);
/// <summary>
/// PPLZII_L and PPLIZI_L hold the same kinds in a different order, so they are distinct types and
/// can't stand in for each other.
/// </summary>
delegate IntPtr _JniMarshal_PPLZII_L (IntPtr jnienv, IntPtr klass, IntPtr p0, bool p1, int p2, int p3);
delegate IntPtr _JniMarshal_PPLZI_L (IntPtr jnienv, IntPtr klass, IntPtr p0, bool p1, int p2);
delegate IntPtr _JniMarshal_PPLZZI_L (IntPtr jnienv, IntPtr klass, IntPtr p0, bool p1, bool p2, int p3);
delegate int _JniMarshal_PPL_I (IntPtr jnienv, IntPtr klass, IntPtr p0);
delegate void _JniMarshal_PPL_V (IntPtr jnienv, IntPtr klass, IntPtr p0);
delegate IntPtr _JniMarshal_PPZI_L (IntPtr jnienv, IntPtr klass, bool p0, int p1);
delegate void _JniMarshal_PPZ_V (IntPtr jnienv, IntPtr klass, bool p0);
/// <summary>
/// The PP_ shapes take nothing beyond the environment and the object, and they differ only by
/// result: int, object handle, none or boolean.
/// </summary>
delegate int _JniMarshal_PP_I (IntPtr jnienv, IntPtr klass);
delegate IntPtr _JniMarshal_PP_L (IntPtr jnienv, IntPtr klass);
delegate void _JniMarshal_PP_V (IntPtr jnienv, IntPtr klass);
delegate bool _JniMarshal_PP_Z (IntPtr jnienv, IntPtr klass);
