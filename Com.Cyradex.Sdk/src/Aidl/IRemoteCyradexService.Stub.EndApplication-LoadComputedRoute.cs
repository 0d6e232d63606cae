#pragma warning disable 1591

using System;
using Android.Runtime;

namespace Com.Cyradex.Sdk.Aidl
{
	public partial interface IRemoteCyradexService : global::Android.OS.IInterface
	{

		unsafe public abstract partial class Stub : global::Android.OS.Binder, global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService
		{

			/// <summary>
			/// Receives the JNI environment, a handle to the Java peer of this stub and the single
			/// int argument. It passes p0 unchanged to EndApplication and returns the resulting
			/// Java object as a handle.
			/// </summary>
			static IntPtr n_EndApplication_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				// GetObject maps the peer handle back to the managed Stub it belongs to.
				// DoNotTransfer leaves the handle owned by the JNI caller, so nothing in this
				// method releases it. The trailing ! asserts a non-null result, and the member
				// call on the next line relies on that.
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// ToLocalJniHandle gives a fresh local reference to the returned Java object. A
				// JNI method returning an object has to hand back a reference like this, not the
				// managed object itself.
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.EndApplication (p0));
			}

#pragma warning disable 0169
			static Delegate GetErrorReport_IHandler ()
			{
				// The delegate is built only on the first request and reused after that. Keeping
				// it in a static field keeps it reachable, so the garbage collector cannot reclaim
				// a delegate that native code still calls. There is no lock: two first requests at
				// the same moment may each build a delegate, and the later store wins. Both
				// delegates point at the same method.
				if (cb_errorReport_I is null)
					cb_errorReport_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_ErrorReport_I);
				return cb_errorReport_I;
			}

			/// <summary>
			/// Same shape as the EndApplication bridge: one int in, one Java object handle out,
			/// with p0 passed through untouched.
			/// </summary>
			static IntPtr n_ErrorReport_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.ErrorReport (p0));
			}

#pragma warning disable 0169
			/// <summary>
			/// How the names encode signatures: after the method name, I, Ljava_lang_String and III
			/// are the JNI descriptors for int, String, int, int and int. That gives
			/// Func&lt;IntPtr, IntPtr, int, IntPtr, int, int, int, IntPtr&gt;. The first two
			/// IntPtrs are the JNI environment and this, the String travels as an IntPtr, and the
			/// final IntPtr is the result handle.
			/// </summary>
			static Delegate GetFindNearbyPoi_ILjava_lang_String_IIIHandler ()
			{
				if (cb_findNearbyPoi_ILjava_lang_String_III is null)
					cb_findNearbyPoi_ILjava_lang_String_III = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, int, int, int, IntPtr>) n_FindNearbyPoi_ILjava_lang_String_III);
				return cb_findNearbyPoi_ILjava_lang_String_III;
			}

			/// <summary>
			/// The string arrives as native_p1, a raw Java reference. The ints come through as
			/// plain values and keep their order p0, p2, p3, p4 in the forwarded call.
			/// </summary>
			static IntPtr n_FindNearbyPoi_ILjava_lang_String_III (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, int p2, int p3, int p4)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// GetString copies the Java string into a new managed string without taking
				// ownership of native_p1. A null Java reference yields null, and the ! on the next
				// line passes that null on to FindNearbyPoi as it is.
				string? p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.FindNearbyPoi (p0, p1!, p2, p3, p4));
			}

#pragma warning disable 0169
			/// <summary>
			/// The descriptor has one more trailing int than the FindNearbyPoi bridge, so this
			/// delegate type carries one more int parameter before the IntPtr result.
			/// </summary>
			static Delegate GetFindNearbyPoiList_ILjava_lang_String_IIIIHandler ()
			{
				if (cb_findNearbyPoiList_ILjava_lang_String_IIII is null)
					cb_findNearbyPoiList_ILjava_lang_String_IIII = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr, int, int, int, int, IntPtr>) n_FindNearbyPoiList_ILjava_lang_String_IIII);
				return cb_findNearbyPoiList_ILjava_lang_String_IIII;
			}

			static IntPtr n_FindNearbyPoiList_ILjava_lang_String_IIII (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, int p2, int p3, int p4, int p5)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				// Unlike FindNearbyPoi, the managed result here is an array. NewArray builds a new
				// Java array from its elements and returns a local reference to it, which replaces
				// ToLocalJniHandle.
				return global::Android.Runtime.JNIEnv.NewArray (__this.FindNearbyPoiList (p0, p1!, p2, p3, p4, p5));
			}

#pragma warning disable 0169
			/// <summary>
			/// Here the String comes first and the int second, matching the Ljava_lang_String_I
			/// suffix. The delegate type lists IntPtr then int after the environment and this.
			/// </summary>
			static Delegate GetFlashMessage_Ljava_lang_String_IHandler ()
			{
				if (cb_flashMessage_Ljava_lang_String_I is null)
					cb_flashMessage_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_FlashMessage_Ljava_lang_String_I);
				return cb_flashMessage_Ljava_lang_String_I;
			}

			static IntPtr n_FlashMessage_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The string is converted before the target is called, so FlashMessage only ever
				// sees a managed string or null.
				string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.FlashMessage (p0!, p1));
			}

#pragma warning disable 0169
			/// <summary>
			/// Z in the suffix is the JNI descriptor for boolean, so the delegate takes a bool
			/// followed by an int.
			/// </summary>
			static Delegate GetGetActualGpsPosition_ZIHandler ()
			{
				if (cb_getActualGpsPosition_ZI is null)
					cb_getActualGpsPosition_ZI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, int, IntPtr>) n_GetActualGpsPosition_ZI);
				return cb_getActualGpsPosition_ZI;
			}

			/// <summary>
			/// The bool and the int arrive already in managed form, so the only conversion needed
			/// is resolving the target object.
			/// </summary>
			static IntPtr n_GetActualGpsPosition_ZI (IntPtr jnienv, IntPtr native__this, bool p0, int p1)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetActualGpsPosition (p0, p1));
			}

#pragma warning disable 0169
			static Delegate GetGetAddressList_Ljava_lang_String_ZIIHandler ()
			{
				if (cb_getAddressList_Ljava_lang_String_ZII is null)
					cb_getAddressList_Ljava_lang_String_ZII = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, int, int, IntPtr>) n_GetAddressList_Ljava_lang_String_ZII);
				return cb_getAddressList_Ljava_lang_String_ZII;
			}

			/// <summary>
			/// The string is converted with GetString. The bool and the two ints are forwarded
			/// exactly as received. The array result goes out through NewArray like the other list
			/// calls.
			/// </summary>
			static IntPtr n_GetAddressList_Ljava_lang_String_ZII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, int p2, int p3)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JNIEnv.NewArray (__this.GetAddressList (p0!, p1, p2, p3));
			}

#pragma warning disable 0169
			static Delegate GetGetApplicationOptions_IHandler ()
			{
				if (cb_getApplicationOptions_I is null)
					cb_getApplicationOptions_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetApplicationOptions_I);
				return cb_getApplicationOptions_I;
			}

			/// <summary>
			/// One int in and an object handle out; the same pattern serves GetApplicationVersion
			/// below.
			/// </summary>
			static IntPtr n_GetApplicationOptions_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetApplicationOptions (p0));
			}

#pragma warning disable 0169
			static Delegate GetGetApplicationVersion_IHandler ()
			{
				if (cb_getApplicationVersion_I is null)
					cb_getApplicationVersion_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetApplicationVersion_I);
				return cb_getApplicationVersion_I;
			}

			static IntPtr n_GetApplicationVersion_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetApplicationVersion (p0));
			}

#pragma warning disable 0169
			/// <summary>
			/// J is the JNI descriptor for long, which is why the delegate type has a long between
			/// the string handle and the trailing int.
			/// </summary>
			static Delegate GetGetCoordinatesFromOffset_Ljava_lang_String_JIHandler ()
			{
				if (cb_getCoordinatesFromOffset_Ljava_lang_String_JI is null)
					cb_getCoordinatesFromOffset_Ljava_lang_String_JI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, long, int, IntPtr>) n_GetCoordinatesFromOffset_Ljava_lang_String_JI);
				return cb_getCoordinatesFromOffset_Ljava_lang_String_JI;
			}

			static IntPtr n_GetCoordinatesFromOffset_Ljava_lang_String_JI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1, int p2)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// After the string is converted, p1 is passed to GetCoordinatesFromOffset with its
				// full 64-bit range, with no narrowing.
				string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetCoordinatesFromOffset (p0!, p1, p2));
			}

#pragma warning disable 0169
			static Delegate GetGetCurrentSpeedLimit_IHandler ()
			{
				if (cb_getCurrentSpeedLimit_I is null)
					cb_getCurrentSpeedLimit_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetCurrentSpeedLimit_I);
				return cb_getCurrentSpeedLimit_I;
			}

			/// <summary>
			/// The speed-limit query follows the single-int pattern; its result is returned as a
			/// Java object handle, not as a primitive.
			/// </summary>
			static IntPtr n_GetCurrentSpeedLimit_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetCurrentSpeedLimit (p0));
			}

#pragma warning disable 0169
			/// <summary>
			/// GetFavoritesList and GetHistoryList below share the (bool, int) descriptor ZI, and
			/// both return managed arrays.
			/// </summary>
			static Delegate GetGetFavoritesList_ZIHandler ()
			{
				if (cb_getFavoritesList_ZI is null)
					cb_getFavoritesList_ZI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, int, IntPtr>) n_GetFavoritesList_ZI);
				return cb_getFavoritesList_ZI;
			}

			static IntPtr n_GetFavoritesList_ZI (IntPtr jnienv, IntPtr native__this, bool p0, int p1)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The favorites array is copied into a new Java array by NewArray. Later changes
				// to the managed array do not show up in the Java copy.
				return global::Android.Runtime.JNIEnv.NewArray (__this.GetFavoritesList (p0, p1));
			}

#pragma warning disable 0169
			static Delegate GetGetHistoryList_ZIHandler ()
			{
				if (cb_getHistoryList_ZI is null)
					cb_getHistoryList_ZI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, int, IntPtr>) n_GetHistoryList_ZI);
				return cb_getHistoryList_ZI;
			}

			static IntPtr n_GetHistoryList_ZI (IntPtr jnienv, IntPtr native__this, bool p0, int p1)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Same conversion as GetFavoritesList: the history array becomes a fresh Java
				// array through NewArray.
				return global::Android.Runtime.JNIEnv.NewArray (__this.GetHistoryList (p0, p1));
			}

#pragma warning disable 0169
			static Delegate GetGetItineraryList_Ljava_lang_String_IHandler ()
			{
				if (cb_getItineraryList_Ljava_lang_String_I is null)
					cb_getItineraryList_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_GetItineraryList_Ljava_lang_String_I);
				return cb_getItineraryList_Ljava_lang_String_I;
			}

			/// <summary>
			/// Combines both directions of conversion: a string argument comes in through
			/// GetString, and an array result goes out through NewArray.
			/// </summary>
			static IntPtr n_GetItineraryList_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JNIEnv.NewArray (__this.GetItineraryList (p0!, p1));
			}

#pragma warning disable 0169
			/// <summary>
			/// arrayI in the suffix stands for an int[] parameter. The delegate still receives it
			/// as an IntPtr, because arrays cross JNI as references.
			/// </summary>
			static Delegate GetGetLocationAddressInfo_arrayIIHandler ()
			{
				if (cb_getLocationAddressInfo_arrayII is null)
					cb_getLocationAddressInfo_arrayII = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_GetLocationAddressInfo_arrayII);
				return cb_getLocationAddressInfo_arrayII;
			}

			/// <summary>
			/// Treats the int[] argument as in-out. It is copied into managed memory,
			/// GetLocationAddressInfo may change it, and it is copied back before returning.
			/// </summary>
			static IntPtr n_GetLocationAddressInfo_arrayII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// GetArray allocates a managed int[] holding a copy of the Java array's elements.
				// Writes to p0 therefore do not reach Java by themselves, and a null reference
				// gives null.
				int[]? p0 = (int[]?) global::Android.Runtime.JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (int));
				try {
					// The result handle is taken first because the managed call must finish before
					// any changes it made to p0 can be copied back.
					IntPtr __ret = global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetLocationAddressInfo (p0!, p1));
					// Skipped when Java passed no array, since there is nothing to write into. For
					// example, if the call sets p0[0] from 0 to 7, CopyArray stores 7 into element
					// 0 of the Java array the caller still holds.
					if (p0 != null)
						global::Android.Runtime.JNIEnv.CopyArray (p0, native_p0);
					// If the managed call throws, execution never reaches this line. No copy-back
					// happens, and the exception leaves through the empty finally.
					return __ret;
				} finally {
				}
			}

#pragma warning disable 0169
			static Delegate GetGetLocationRoadInfo_arrayIIHandler ()
			{
				if (cb_getLocationRoadInfo_arrayII is null)
					cb_getLocationRoadInfo_arrayII = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_GetLocationRoadInfo_arrayII);
				return cb_getLocationRoadInfo_arrayII;
			}

			/// <summary>
			/// Same in-out int[] handling as the GetLocationAddressInfo bridge, applied to
			/// GetLocationRoadInfo.
			/// </summary>
			static IntPtr n_GetLocationRoadInfo_arrayII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				int[]? p0 = (int[]?) global::Android.Runtime.JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (int));
				try {
					// The result handle is captured before the copy-back, in the same order as the
					// address bridge above.
					IntPtr __ret = global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetLocationRoadInfo (p0!, p1));
					// Writes the possibly changed elements back into native_p0. Without this step,
					// any edits GetLocationRoadInfo makes to the array would stay on the managed
					// side.
					if (p0 != null)
						global::Android.Runtime.JNIEnv.CopyArray (p0, native_p0);
					return __ret;
				} finally {
				}
			}

#pragma warning disable 0169
			static Delegate GetGetMapCorrectionEvents_IHandler ()
			{
				if (cb_getMapCorrectionEvents_I is null)
					cb_getMapCorrectionEvents_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetMapCorrectionEvents_I);
				return cb_getMapCorrectionEvents_I;
			}

			static IntPtr n_GetMapCorrectionEvents_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Single int in, object handle out; the conversion matches the other single-int
				// queries in this file.
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetMapCorrectionEvents (p0));
			}

#pragma warning disable 0169
			static Delegate GetGetMapVersion_Ljava_lang_String_IHandler ()
			{
				if (cb_getMapVersion_Ljava_lang_String_I is null)
					cb_getMapVersion_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_GetMapVersion_Ljava_lang_String_I);
				return cb_getMapVersion_Ljava_lang_String_I;
			}

			/// <summary>
			/// The string comes first and the int second, the same layout as the FlashMessage
			/// bridge, but the call goes to GetMapVersion.
			/// </summary>
			static IntPtr n_GetMapVersion_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetMapVersion (p0!, p1));
			}

#pragma warning disable 0169
			static Delegate GetGetMobileData_IHandler ()
			{
				if (cb_getMobileData_I is null)
					cb_getMobileData_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetMobileData_I);
				return cb_getMobileData_I;
			}

			static IntPtr n_GetMobileData_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Like the other single-int bridges, p0 is forwarded unchanged and the returned
				// object becomes a local reference.
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetMobileData (p0));
			}

#pragma warning disable 0169
			static Delegate GetGetNextInstruction_IHandler ()
			{
				if (cb_getNextInstruction_I is null)
					cb_getNextInstruction_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetNextInstruction_I);
				return cb_getNextInstruction_I;
			}

			static IntPtr n_GetNextInstruction_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// GetNextInstruction's result goes back through ToLocalJniHandle, so the Java
				// caller receives a single object, not an array.
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetNextInstruction (p0));
			}

#pragma warning disable 0169
			static Delegate GetGetPoiCategoryList_IHandler ()
			{
				if (cb_getPoiCategoryList_I is null)
					cb_getPoiCategoryList_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetPoiCategoryList_I);
				return cb_getPoiCategoryList_I;
			}

			static IntPtr n_GetPoiCategoryList_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The category list comes back as a managed array, so it is converted with
				// NewArray instead of ToLocalJniHandle.
				return global::Android.Runtime.JNIEnv.NewArray (__this.GetPoiCategoryList (p0));
			}

#pragma warning disable 0169
			static Delegate GetGetPoiList_Ljava_lang_String_ZIHandler ()
			{
				if (cb_getPoiList_Ljava_lang_String_ZI is null)
					cb_getPoiList_Ljava_lang_String_ZI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, int, IntPtr>) n_GetPoiList_Ljava_lang_String_ZI);
				return cb_getPoiList_Ljava_lang_String_ZI;
			}

			static IntPtr n_GetPoiList_Ljava_lang_String_ZI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, int p2)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The string, the bool and the int go to GetPoiList in the order the descriptor
				// Ljava_lang_String_ZI lists them.
				return global::Android.Runtime.JNIEnv.NewArray (__this.GetPoiList (p0!, p1, p2));
			}

#pragma warning disable 0169
			/// <summary>
			/// Five int descriptors (IIIII) mean five int parameters. The delegate type lists them
			/// between the two leading handles and the IntPtr result.
			/// </summary>
			static Delegate GetGetPoiOnRoute_IIIIIHandler ()
			{
				if (cb_getPoiOnRoute_IIIII is null)
					cb_getPoiOnRoute_IIIII = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, int, int, IntPtr>) n_GetPoiOnRoute_IIIII);
				return cb_getPoiOnRoute_IIIII;
			}

			static IntPtr n_GetPoiOnRoute_IIIII (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3, int p4)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// All five ints reach GetPoiOnRoute in order, and the resulting array is copied
				// into a new Java array.
				return global::Android.Runtime.JNIEnv.NewArray (__this.GetPoiOnRoute (p0, p1, p2, p3, p4));
			}

#pragma warning disable 0169
			static Delegate GetGetRoute_IIIHandler ()
			{
				if (cb_getRoute_III is null)
					cb_getRoute_III = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, int, IntPtr>) n_GetRoute_III);
				return cb_getRoute_III;
			}

			static IntPtr n_GetRoute_III (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Three ints in and a single object handle out, in contrast to GetPoiOnRoute's
				// array result.
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetRoute (p0, p1, p2));
			}

#pragma warning disable 0169
			static Delegate GetGetRouteInfo_ZIHandler ()
			{
				if (cb_getRouteInfo_ZI is null)
					cb_getRouteInfo_ZI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, int, IntPtr>) n_GetRouteInfo_ZI);
				return cb_getRouteInfo_ZI;
			}

			static IntPtr n_GetRouteInfo_ZI (IntPtr jnienv, IntPtr native__this, bool p0, int p1)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The (bool, int) pair goes to GetRouteInfo. Unlike the favorites and history
				// calls with the same descriptor, the result is an object handle.
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetRouteInfo (p0, p1));
			}

#pragma warning disable 0169
			static Delegate GetGetRouteStatus_IHandler ()
			{
				if (cb_getRouteStatus_I is null)
					cb_getRouteStatus_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetRouteStatus_I);
				return cb_getRouteStatus_I;
			}

			static IntPtr n_GetRouteStatus_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Single-int bridge for GetRouteStatus; only the target method differs from its
				// neighbours.
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetRouteStatus (p0));
			}

#pragma warning disable 0169
			static Delegate GetGetUniqueDeviceId_IHandler ()
			{
				if (cb_getUniqueDeviceId_I is null)
					cb_getUniqueDeviceId_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetUniqueDeviceId_I);
				return cb_getUniqueDeviceId_I;
			}

			static IntPtr n_GetUniqueDeviceId_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The device id result is returned as an object handle through ToLocalJniHandle,
				// not as a Java string created with NewString.
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetUniqueDeviceId (p0));
			}

#pragma warning disable 0169
			/// <summary>
			/// GoOnline and GpsSwitchOn share the ZI descriptor (bool, int), and both return object
			/// handles rather than arrays.
			/// </summary>
			static Delegate GetGoOnline_ZIHandler ()
			{
				if (cb_goOnline_ZI is null)
					cb_goOnline_ZI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, int, IntPtr>) n_GoOnline_ZI);
				return cb_goOnline_ZI;
			}

			static IntPtr n_GoOnline_ZI (IntPtr jnienv, IntPtr native__this, bool p0, int p1)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GoOnline (p0, p1));
			}

#pragma warning disable 0169
			static Delegate GetGpsSwitchOn_ZIHandler ()
			{
				if (cb_gpsSwitchOn_ZI is null)
					cb_gpsSwitchOn_ZI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, int, IntPtr>) n_GpsSwitchOn_ZI);
				return cb_gpsSwitchOn_ZI;
			}

			static IntPtr n_GpsSwitchOn_ZI (IntPtr jnienv, IntPtr native__this, bool p0, int p1)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The bool and the int are forwarded untouched to GpsSwitchOn.
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GpsSwitchOn (p0, p1));
			}

#pragma warning disable 0169
			/// <summary>
			/// The longest signature here: three Strings, one int[] and an int. That makes four
			/// IntPtr arguments after the environment and this handles.
			/// </summary>
			static Delegate GetHighlightPoi_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayIIHandler ()
			{
				if (cb_highlightPoi_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayII is null)
					cb_highlightPoi_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayII = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, int, IntPtr>) n_HighlightPoi_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayII);
				return cb_highlightPoi_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayII;
			}

			static IntPtr n_HighlightPoi_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, int p4)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				string? p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				string? p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
				// Only this array is copied back after the call. The three strings are one-way
				// copies, so changes to them cannot reach Java.
				int[]? p3 = (int[]?) global::Android.Runtime.JNIEnv.GetArray (native_p3, JniHandleOwnership.DoNotTransfer, typeof (int));
				try {
					// All four reference arguments are passed with !, so any of them can reach
					// HighlightPoi as null if Java sent null.
					IntPtr __ret = global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.HighlightPoi (p0!, p1!, p2!, p3!, p4));
					// Writes the elements of p3 back into the Java array at native_p3, once the
					// result handle has already been taken.
					if (p3 != null)
						global::Android.Runtime.JNIEnv.CopyArray (p3, native_p3);
					return __ret;
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// ImportFile's descriptor ends in Z, a boolean, after two Strings, so the delegate
			/// type reads IntPtr, IntPtr, bool.
			/// </summary>
			static Delegate GetImportFile_Ljava_lang_String_Ljava_lang_String_ZHandler ()
			{
				if (cb_importFile_Ljava_lang_String_Ljava_lang_String_Z is null)
					cb_importFile_Ljava_lang_String_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_ImportFile_Ljava_lang_String_Ljava_lang_String_Z);
				return cb_importFile_Ljava_lang_String_Ljava_lang_String_Z;
			}

			static IntPtr n_ImportFile_Ljava_lang_String_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				string? p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				// The managed result here is a string, so NewString creates a Java string from it
				// and returns a local reference to it. ToLocalJniHandle is not used in this
				// bridge.
				return global::Android.Runtime.JNIEnv.NewString (__this.ImportFile (p0!, p1!, p2));
			}

#pragma warning disable 0169
			static Delegate GetIsApplicationInForeground_IHandler ()
			{
				if (cb_isApplicationInForeground_I is null)
					cb_isApplicationInForeground_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_IsApplicationInForeground_I);
				return cb_isApplicationInForeground_I;
			}

			static IntPtr n_IsApplicationInForeground_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The result goes through ToLocalJniHandle, so Java receives an object handle
				// here, not a JNI boolean.
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.IsApplicationInForeground (p0));
			}

#pragma warning disable 0169
			static Delegate GetIsApplicationRunning_IHandler ()
			{
				if (cb_isApplicationRunning_I is null)
					cb_isApplicationRunning_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_IsApplicationRunning_I);
				return cb_isApplicationRunning_I;
			}

			static IntPtr n_IsApplicationRunning_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Same conversion as IsApplicationInForeground: p0 goes in unchanged and an object
				// handle comes back.
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.IsApplicationRunning (p0));
			}

#pragma warning disable 0169
			/// <summary>
			/// Last bridge here: a String followed by two ints, matching the Ljava_lang_String_II
			/// suffix.
			/// </summary>
			static Delegate GetLoadComputedRoute_Ljava_lang_String_IIHandler ()
			{
				if (cb_loadComputedRoute_Ljava_lang_String_II is null)
					cb_loadComputedRoute_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int, IntPtr>) n_LoadComputedRoute_Ljava_lang_String_II);
				return cb_loadComputedRoute_Ljava_lang_String_II;
			}

			static IntPtr n_LoadComputedRoute_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The route string is copied into managed memory first; a null reference becomes
				// null.
				string? p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				// The converted string and both ints go to LoadComputedRoute, and its returned
				// Java object comes back as a local reference.
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.LoadComputedRoute (p0!, p1, p2));
			}
		}
	}
}
