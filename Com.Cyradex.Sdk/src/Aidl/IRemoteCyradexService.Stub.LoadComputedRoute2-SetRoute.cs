/*
 * Bridges Java calls on the Binder stub into the managed Stub object. Each Get…Handler builds a
 * delegate around its matching n_ method on first use and keeps it in a cb_ field, so later
 * lookups reuse it. The n_ methods are referenced only from these getters, so that delegate is the
 * route Java takes into them. An n_ method receives the JNI environment, a handle to the Java
 * object and raw arguments. It resolves the managed Stub peer, turns string and Bundle handles
 * into managed objects, calls the instance member of the same name, and converts the result back
 * into a JNI handle or a plain value.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Aidl {
	public partial interface IRemoteCyradexService : global::Android.OS.IInterface {

		public abstract partial class Stub : global::Android.OS.Binder, global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService {

#pragma warning disable 0169
			/// <summary>
			/// Returns the delegate Java calls for loadComputedRoute2. The first call wraps
			/// n_LoadComputedRoute2_… with JNINativeWrapper.CreateDelegate and stores it in
			/// cb_loadComputedRoute2_…. Later calls find the field set and return that same
			/// delegate instead of wrapping again.
			/// </summary>
			static Delegate GetLoadComputedRoute2_Ljava_lang_String_Ljava_lang_String_IHandler ()
			{
				if (cb_loadComputedRoute2_Ljava_lang_String_Ljava_lang_String_I == null)
					cb_loadComputedRoute2_Ljava_lang_String_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLI_L) n_LoadComputedRoute2_Ljava_lang_String_Ljava_lang_String_I);
				return cb_loadComputedRoute2_Ljava_lang_String_Ljava_lang_String_I;
			}

			/// <summary>
			/// Entry point that runs when Java invokes the method. native_p0 and native_p1 are JNI
			/// string references, p2 arrives as a plain int, and the IntPtr result is the handle
			/// Java receives.
			/// </summary>
			static IntPtr n_LoadComputedRoute2_Ljava_lang_String_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
			{
				// Finds the managed Stub peer behind native__this. DoNotTransfer leaves the handle
				// owned by the JNI caller, so this code must not delete it. The ! treats the
				// lookup as never returning null.
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Copies the Java string into a managed string. A zero handle gives null, which is
				// passed on unchanged to LoadComputedRoute2.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				// The result is a Bundle, so the implementation may return null.
				global::Android.OS.Bundle? __ret = __this.LoadComputedRoute2 (p0, p1, p2);
				// A null Bundle becomes a zero handle, which Java receives as null; otherwise the
				// Java object behind the Bundle is handed back.
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Uses the same caching pattern as the other getters. The _JniMarshal_PPLII_L cast
			/// matches one string handle followed by two ints, with an object handle returned.
			/// </summary>
			static Delegate GetLoadExternalFile_Ljava_lang_String_IIHandler ()
			{
				if (cb_loadExternalFile_Ljava_lang_String_II == null)
					cb_loadExternalFile_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_L) n_LoadExternalFile_Ljava_lang_String_II);
				return cb_loadExternalFile_Ljava_lang_String_II;
			}

			/// <summary>
			/// Only native_p0 needs conversion; p1 and p2 are already ints and pass straight
			/// through to LoadExternalFile.
			/// </summary>
			static IntPtr n_LoadExternalFile_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Android.OS.Bundle? __ret = __this.LoadExternalFile (p0, p1, p2);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Handler for loadGFFile. Its PPLI_L shape matches n_LoadGFFile: environment, object,
			/// one string handle and one int.
			/// </summary>
			static Delegate GetLoadGFFile_Ljava_lang_String_IHandler ()
			{
				if (cb_loadGFFile_Ljava_lang_String_I == null)
					cb_loadGFFile_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_LoadGFFile_Ljava_lang_String_I);
				return cb_loadGFFile_Ljava_lang_String_I;
			}

			/// <summary>
			/// Converts the single string argument, calls LoadGFFile and returns its Bundle as a
			/// JNI handle. Nothing is released here, because both incoming handles stay owned by
			/// the caller.
			/// </summary>
			static IntPtr n_LoadGFFile_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Android.OS.Bundle? __ret = __this.LoadGFFile (p0, p1);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// loadGeoFile shares the PPLLI_L delegate type with loadComputedRoute2 and
			/// onlineServicesLogin, since all three take two strings and an int and return an
			/// object. They still need separate cached fields, because each one wraps a different
			/// method.
			/// </summary>
			static Delegate GetLoadGeoFile_Ljava_lang_String_Ljava_lang_String_IHandler ()
			{
				if (cb_loadGeoFile_Ljava_lang_String_Ljava_lang_String_I == null)
					cb_loadGeoFile_Ljava_lang_String_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLI_L) n_LoadGeoFile_Ljava_lang_String_Ljava_lang_String_I);
				return cb_loadGeoFile_Ljava_lang_String_Ljava_lang_String_I;
			}

			/// <summary>
			/// Both string handles are converted in argument order, so p0 and p1 reach LoadGeoFile
			/// in the same positions Java passed them.
			/// </summary>
			static IntPtr n_LoadGeoFile_Ljava_lang_String_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				global::Android.OS.Bundle? __ret = __this.LoadGeoFile (p0, p1, p2);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// The two Z letters in _JniMarshal_PPLZZI_L line up with the two bool parameters of
			/// n_LocationFromAddress. They sit between the string handle and the trailing int.
			/// </summary>
			static Delegate GetLocationFromAddress_Ljava_lang_String_ZZIHandler ()
			{
				if (cb_locationFromAddress_Ljava_lang_String_ZZI == null)
					cb_locationFromAddress_Ljava_lang_String_ZZI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZZI_L) n_LocationFromAddress_Ljava_lang_String_ZZI);
				return cb_locationFromAddress_Ljava_lang_String_ZZI;
			}

			/// <summary>
			/// p1 and p2 arrive already marshalled as bool, so only the string needs converting
			/// before LocationFromAddress runs.
			/// </summary>
			static IntPtr n_LocationFromAddress_Ljava_lang_String_ZZI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, bool p2, int p3)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// Like the other Bundle results, it is returned as a new local reference.
				global::Android.OS.Bundle? __ret = __this.LocationFromAddress (p0, p1, p2, p3);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// This target returns an array, yet the delegate type still ends in L, because a Java
			/// array goes back as a single object handle.
			/// </summary>
			static Delegate GetLocationFromAddressEx_Ljava_lang_String_ZIHandler ()
			{
				if (cb_locationFromAddressEx_Ljava_lang_String_ZI == null)
					cb_locationFromAddressEx_Ljava_lang_String_ZI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZI_L) n_LocationFromAddressEx_Ljava_lang_String_ZI);
				return cb_locationFromAddressEx_Ljava_lang_String_ZI;
			}

			/// <summary>
			/// Converts the string argument, then builds the result for Java from the managed
			/// Bundle array.
			/// </summary>
			static IntPtr n_LocationFromAddressEx_Ljava_lang_String_ZI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, int p2)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// Unlike the single-Bundle members around it, this result is typed as a
				// non-nullable array.
				global::Android.OS.Bundle[] __ret = __this.LocationFromAddressEx (p0, p1, p2);
				// JNIEnv.NewArray creates a Java Bundle array from the managed elements and
				// returns a local reference to it, so Java receives a real Java array.
				return JNIEnv.NewArray<global::Android.OS.Bundle> (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// locationFromAddressEx2 reuses the PPLZZI_L delegate type of locationFromAddress,
			/// since both take a string, two bools and an int. Only the result conversion in their
			/// n_ methods differs.
			/// </summary>
			static Delegate GetLocationFromAddressEx2_Ljava_lang_String_ZZIHandler ()
			{
				if (cb_locationFromAddressEx2_Ljava_lang_String_ZZI == null)
					cb_locationFromAddressEx2_Ljava_lang_String_ZZI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZZI_L) n_LocationFromAddressEx2_Ljava_lang_String_ZZI);
				return cb_locationFromAddressEx2_Ljava_lang_String_ZZI;
			}

			/// <summary>
			/// Takes the same arguments as n_LocationFromAddress, but the result is a Bundle array,
			/// so it goes through NewArray instead of ToLocalJniHandle.
			/// </summary>
			static IntPtr n_LocationFromAddressEx2_Ljava_lang_String_ZZI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, bool p2, int p3)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Android.OS.Bundle[] __ret = __this.LocationFromAddressEx2 (p0, p1, p2, p3);
				return JNIEnv.NewArray<global::Android.OS.Bundle> (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Here the int comes first. _JniMarshal_PPILZI_L matches n_MakeUserPoiVisible's order:
			/// int, string handle, bool, int.
			/// </summary>
			static Delegate GetMakeUserPoiVisible_ILjava_lang_String_ZIHandler ()
			{
				if (cb_makeUserPoiVisible_ILjava_lang_String_ZI == null)
					cb_makeUserPoiVisible_ILjava_lang_String_ZI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILZI_L) n_MakeUserPoiVisible_ILjava_lang_String_ZI);
				return cb_makeUserPoiVisible_ILjava_lang_String_ZI;
			}

			static IntPtr n_MakeUserPoiVisible_ILjava_lang_String_ZI (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, bool p2, int p3)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The string is the second argument, so its raw handle is native_p1, and the
				// converted value keeps the name p1 when it is passed to MakeUserPoiVisible.
				string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				global::Android.OS.Bundle? __ret = __this.MakeUserPoiVisible (p0, p1, p2, p3);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// moveBitmap takes four ints and no object arguments, so its delegate is PPIIII_L.
			/// </summary>
			static Delegate GetMoveBitmap_IIIIHandler ()
			{
				if (cb_moveBitmap_IIII == null)
					cb_moveBitmap_IIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIII_L) n_MoveBitmap_IIII);
				return cb_moveBitmap_IIII;
			}

			/// <summary>
			/// Only the object handle needs resolving; the four ints go to MoveBitmap exactly as
			/// received.
			/// </summary>
			static IntPtr n_MoveBitmap_IIII (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Android.OS.Bundle? __ret = __this.MoveBitmap (p0, p1, p2, p3);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// The delegate type PPLZII_L stands for one string, one bool, then two ints, matching
			/// n_NavigateToAddress.
			/// </summary>
			static Delegate GetNavigateToAddress_Ljava_lang_String_ZIIHandler ()
			{
				if (cb_navigateToAddress_Ljava_lang_String_ZII == null)
					cb_navigateToAddress_Ljava_lang_String_ZII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZII_L) n_NavigateToAddress_Ljava_lang_String_ZII);
				return cb_navigateToAddress_Ljava_lang_String_ZII;
			}

			/// <summary>
			/// Converts the string, passes the bool and both ints through, and returns the Bundle
			/// from NavigateToAddress as a JNI handle.
			/// </summary>
			static IntPtr n_NavigateToAddress_Ljava_lang_String_ZII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, int p2, int p3)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Android.OS.Bundle? __ret = __this.NavigateToAddress (p0, p1, p2, p3);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// This takes three plain ints and returns a Bundle.
			/// </summary>
			static Delegate GetOnMenuCommand_IIIHandler ()
			{
				// Built on first use and cached in cb_onMenuCommand_III for reuse.
				if (cb_onMenuCommand_III == null)
					cb_onMenuCommand_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIII_L) n_OnMenuCommand_III);
				return cb_onMenuCommand_III;
			}

			/// <summary>
			/// With only ints as input, the sole JNI conversions are resolving native__this and
			/// wrapping the returned Bundle.
			/// </summary>
			static IntPtr n_OnMenuCommand_III (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Android.OS.Bundle? __ret = __this.OnMenuCommand (p0, p1, p2);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Caching handler for onlineServicesLogin. It is typed PPLLI_L for two string handles
			/// and an int.
			/// </summary>
			static Delegate GetOnlineServicesLogin_Ljava_lang_String_Ljava_lang_String_IHandler ()
			{
				if (cb_onlineServicesLogin_Ljava_lang_String_Ljava_lang_String_I == null)
					cb_onlineServicesLogin_Ljava_lang_String_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLI_L) n_OnlineServicesLogin_Ljava_lang_String_Ljava_lang_String_I);
				return cb_onlineServicesLogin_Ljava_lang_String_Ljava_lang_String_I;
			}

			/// <summary>
			/// native_p0 and native_p1 are converted separately, so a zero handle in either becomes
			/// null for just that argument.
			/// </summary>
			static IntPtr n_OnlineServicesLogin_Ljava_lang_String_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				global::Android.OS.Bundle? __ret = __this.OnlineServicesLogin (p0, p1, p2);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// _JniMarshal_PPI_L fits members that take a single int and return an object. In this
			/// group, onlineServicesSettings, optimizeRoute, reloadExternalFiles, resetMobileData
			/// and setDefaultValues all use it.
			/// </summary>
			static Delegate GetOnlineServicesSettings_IHandler ()
			{
				if (cb_onlineServicesSettings_I == null)
					cb_onlineServicesSettings_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_OnlineServicesSettings_I);
				return cb_onlineServicesSettings_I;
			}

			/// <summary>
			/// Passes p0 straight to OnlineServicesSettings and converts only the returned Bundle.
			/// </summary>
			static IntPtr n_OnlineServicesSettings_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Android.OS.Bundle? __ret = __this.OnlineServicesSettings (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Handler for optimizeRoute, created on first request and held in cb_optimizeRoute_I.
			/// </summary>
			static Delegate GetOptimizeRoute_IHandler ()
			{
				if (cb_optimizeRoute_I == null)
					cb_optimizeRoute_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_OptimizeRoute_I);
				return cb_optimizeRoute_I;
			}

			/// <summary>
			/// A single-int call: it resolves the Stub, calls OptimizeRoute(p0) and returns the
			/// Bundle handle.
			/// </summary>
			static IntPtr n_OptimizeRoute_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Android.OS.Bundle? __ret = __this.OptimizeRoute (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// playSoundTTS takes one string and an int, so it uses the PPLI_L shape.
			/// </summary>
			static Delegate GetPlaySoundTTS_Ljava_lang_String_IHandler ()
			{
				if (cb_playSoundTTS_Ljava_lang_String_I == null)
					cb_playSoundTTS_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_PlaySoundTTS_Ljava_lang_String_I);
				return cb_playSoundTTS_Ljava_lang_String_I;
			}

			/// <summary>
			/// Converts the string argument before calling PlaySoundTTS; p1 passes through
			/// unchanged.
			/// </summary>
			static IntPtr n_PlaySoundTTS_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Android.OS.Bundle? __ret = __this.PlaySoundTTS (p0, p1);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// This is the only handler here with a void delegate, _JniMarshal_PPL_V: one object
			/// argument and nothing returned.
			/// </summary>
			static Delegate GetRegisterCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_Handler ()
			{
				if (cb_registerCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_ == null)
					cb_registerCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RegisterCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_);
				return cb_registerCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_;
			}

			/// <summary>
			/// The method returns void, so no result handle is built and the Java side gets nothing
			/// back.
			/// </summary>
			static void n_RegisterCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The callback argument is resolved with GetObject as an IRemoteServiceCallback.
				// DoNotTransfer means the incoming handle is not taken over, and a zero handle
				// yields null, which RegisterCallback receives as it is.
				global::Com.Cyradex.Sdk.Aidl.IRemoteServiceCallback? p0 = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteServiceCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.RegisterCallback (p0);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Cached handler for reloadExternalFiles: one int in, an object handle out.
			/// </summary>
			static Delegate GetReloadExternalFiles_IHandler ()
			{
				if (cb_reloadExternalFiles_I == null)
					cb_reloadExternalFiles_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_ReloadExternalFiles_I);
				return cb_reloadExternalFiles_I;
			}

			/// <summary>
			/// Calls ReloadExternalFiles with the int and returns its Bundle converted to a JNI
			/// handle.
			/// </summary>
			static IntPtr n_ReloadExternalFiles_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Android.OS.Bundle? __ret = __this.ReloadExternalFiles (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// removeBitmap and removeTMCEvent both use _JniMarshal_PPII_L: two ints in and an
			/// object out.
			/// </summary>
			static Delegate GetRemoveBitmap_IIHandler ()
			{
				if (cb_removeBitmap_II == null)
					cb_removeBitmap_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_L) n_RemoveBitmap_II);
				return cb_removeBitmap_II;
			}

			/// <summary>
			/// No argument conversion is needed; both ints go directly to RemoveBitmap.
			/// </summary>
			static IntPtr n_RemoveBitmap_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Android.OS.Bundle? __ret = __this.RemoveBitmap (p0, p1);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Here the L is a Bundle rather than a string. The delegate type PPLI_L is still the
			/// same as for string-plus-int members, since both are plain object handles at the JNI
			/// level.
			/// </summary>
			static Delegate GetRemoveFavoriteFromList_Landroid_os_Bundle_IHandler ()
			{
				if (cb_removeFavoriteFromList_Landroid_os_Bundle_I == null)
					cb_removeFavoriteFromList_Landroid_os_Bundle_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_RemoveFavoriteFromList_Landroid_os_Bundle_I);
				return cb_removeFavoriteFromList_Landroid_os_Bundle_I;
			}

			static IntPtr n_RemoveFavoriteFromList_Landroid_os_Bundle_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The Bundle argument becomes its managed peer through GetObject rather than
				// JNIEnv.GetString. A zero handle gives a null p0, which is passed to
				// RemoveFavoriteFromList unchanged.
				global::Android.OS.Bundle? p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Android.OS.Bundle? __ret = __this.RemoveFavoriteFromList (p0, p1);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Cached handler for removeTMCEvent, with the two-int PPII_L shape.
			/// </summary>
			static Delegate GetRemoveTMCEvent_IIHandler ()
			{
				if (cb_removeTMCEvent_II == null)
					cb_removeTMCEvent_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_L) n_RemoveTMCEvent_II);
				return cb_removeTMCEvent_II;
			}

			/// <summary>
			/// Passes both ints to RemoveTMCEvent and returns the handle of the resulting Bundle.
			/// </summary>
			static IntPtr n_RemoveTMCEvent_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Android.OS.Bundle? __ret = __this.RemoveTMCEvent (p0, p1);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Cached handler for resetMobileData, another single-int member.
			/// </summary>
			static Delegate GetResetMobileData_IHandler ()
			{
				if (cb_resetMobileData_I == null)
					cb_resetMobileData_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_ResetMobileData_I);
				return cb_resetMobileData_I;
			}

			/// <summary>
			/// Calls ResetMobileData(p0). A null Bundle result reaches Java as a zero handle.
			/// </summary>
			static IntPtr n_ResetMobileData_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Android.OS.Bundle? __ret = __this.ResetMobileData (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// saveComputedRoute takes one string and one int, matching PPLI_L.
			/// </summary>
			static Delegate GetSaveComputedRoute_Ljava_lang_String_IHandler ()
			{
				if (cb_saveComputedRoute_Ljava_lang_String_I == null)
					cb_saveComputedRoute_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_SaveComputedRoute_Ljava_lang_String_I);
				return cb_saveComputedRoute_Ljava_lang_String_I;
			}

			/// <summary>
			/// Converts the string, then calls SaveComputedRoute with it and the unchanged int.
			/// </summary>
			static IntPtr n_SaveComputedRoute_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Android.OS.Bundle? __ret = __this.SaveComputedRoute (p0, p1);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Handler for searchLocation, built on the first request and reused afterward.
			/// </summary>
			static Delegate GetSearchLocation_Ljava_lang_String_IHandler ()
			{
				if (cb_searchLocation_Ljava_lang_String_I == null)
					cb_searchLocation_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_SearchLocation_Ljava_lang_String_I);
				return cb_searchLocation_Ljava_lang_String_I;
			}

			/// <summary>
			/// The string is converted before SearchLocation is called, so the managed member
			/// receives a managed string, not the raw JNI handle.
			/// </summary>
			static IntPtr n_SearchLocation_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Android.OS.Bundle? __ret = __this.SearchLocation (p0, p1);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// selfTest follows the same string-plus-int pattern and delegate type as
			/// searchLocation.
			/// </summary>
			static Delegate GetSelfTest_Ljava_lang_String_IHandler ()
			{
				if (cb_selfTest_Ljava_lang_String_I == null)
					cb_selfTest_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_SelfTest_Ljava_lang_String_I);
				return cb_selfTest_Ljava_lang_String_I;
			}

			static IntPtr n_SelfTest_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Android.OS.Bundle? __ret = __this.SelfTest (p0, p1);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// _JniMarshal_PPL_I returns a plain int, so n_SendGpsData returns int instead of an
			/// IntPtr handle.
			/// </summary>
			static Delegate GetSendGpsData_Ljava_lang_String_Handler ()
			{
				if (cb_sendGpsData_Ljava_lang_String_ == null)
					cb_sendGpsData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_SendGpsData_Ljava_lang_String_);
				return cb_sendGpsData_Ljava_lang_String_;
			}

			static int n_SendGpsData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The int result is returned as it is. Unlike the Bundle-returning members, no
				// local reference is created.
				int __ret = __this.SendGpsData (p0);
				return __ret;
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// setApplicationOptions takes one string and one int, with the PPLI_L shape.
			/// </summary>
			static Delegate GetSetApplicationOptions_Ljava_lang_String_IHandler ()
			{
				if (cb_setApplicationOptions_Ljava_lang_String_I == null)
					cb_setApplicationOptions_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_SetApplicationOptions_Ljava_lang_String_I);
				return cb_setApplicationOptions_Ljava_lang_String_I;
			}

			/// <summary>
			/// Converts the string and returns the Bundle from SetApplicationOptions as a JNI
			/// handle.
			/// </summary>
			static IntPtr n_SetApplicationOptions_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Android.OS.Bundle? __ret = __this.SetApplicationOptions (p0, p1);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Cached handler for setDefaultValues, the last single-int member in this group.
			/// </summary>
			static Delegate GetSetDefaultValues_IHandler ()
			{
				if (cb_setDefaultValues_I == null)
					cb_setDefaultValues_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetDefaultValues_I);
				return cb_setDefaultValues_I;
			}

			static IntPtr n_SetDefaultValues_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Android.OS.Bundle? __ret = __this.SetDefaultValues (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// setMobileData is string-plus-int, so it shares PPLI_L with playSoundTTS,
			/// saveComputedRoute and the others of that shape.
			/// </summary>
			static Delegate GetSetMobileData_Ljava_lang_String_IHandler ()
			{
				if (cb_setMobileData_Ljava_lang_String_I == null)
					cb_setMobileData_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_SetMobileData_Ljava_lang_String_I);
				return cb_setMobileData_Ljava_lang_String_I;
			}

			/// <summary>
			/// Converts the string and forwards it, together with p1, to SetMobileData.
			/// </summary>
			static IntPtr n_SetMobileData_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Android.OS.Bundle? __ret = __this.SetMobileData (p0, p1);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Like removeFavoriteFromList, setPoiWarning takes a Bundle and an int.
			/// </summary>
			static Delegate GetSetPoiWarning_Landroid_os_Bundle_IHandler ()
			{
				if (cb_setPoiWarning_Landroid_os_Bundle_I == null)
					cb_setPoiWarning_Landroid_os_Bundle_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_SetPoiWarning_Landroid_os_Bundle_I);
				return cb_setPoiWarning_Landroid_os_Bundle_I;
			}

			static IntPtr n_SetPoiWarning_Landroid_os_Bundle_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Resolves the managed peer of the Bundle argument without taking ownership of the
				// handle. A zero handle becomes null.
				global::Android.OS.Bundle? p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Android.OS.Bundle? __ret = __this.SetPoiWarning (p0, p1);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// setRoute uses PPLII_L, the same shape as loadExternalFile: a string, then two ints.
			/// </summary>
			static Delegate GetSetRoute_Ljava_lang_String_IIHandler ()
			{
				if (cb_setRoute_Ljava_lang_String_II == null)
					cb_setRoute_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_L) n_SetRoute_Ljava_lang_String_II);
				return cb_setRoute_Ljava_lang_String_II;
			}

			/// <summary>
			/// Converts the string and passes both ints to SetRoute in order.
			/// </summary>
			static IntPtr n_SetRoute_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Android.OS.Bundle? __ret = __this.SetRoute (p0, p1, p2);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Handler for showBitmap, which takes an int, a bool and an int. It is cached in
			/// cb_showBitmap_IZI in the same way as the others, with the delegate type
			/// _JniMarshal_PPIZI_L.
			/// </summary>
			static Delegate GetShowBitmap_IZIHandler ()
			{
				if (cb_showBitmap_IZI == null)
					cb_showBitmap_IZI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIZI_L) n_ShowBitmap_IZI);
				return cb_showBitmap_IZI;
			}
#pragma warning restore 0169
		}
	}
}
