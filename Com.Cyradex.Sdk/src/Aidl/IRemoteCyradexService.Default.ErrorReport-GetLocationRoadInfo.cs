/*
 * Exposes a set of Java service methods that return android.os.Bundle results to managed code, in
 * both directions. Each managed virtual method packs its arguments into a JNI argument buffer and
 * calls the Java method with the matching registered name and signature through the shared
 * _members accessor. It then wraps the returned local reference as a Bundle or a Bundle array. For
 * managed subclasses that override a method, a static handler getter lazily builds and caches a
 * marshalling delegate. Its n_ callback turns the raw JNI handles coming from Java back into
 * managed objects, calls the virtual method, and returns the result as a fresh JNI handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Aidl {
	public partial interface IRemoteCyradexService : global::Android.OS.IInterface {

		public partial class Default : global::Java.Lang.Object, global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService {
			/// <summary>
			/// The Register attribute binds this method to the Java method endApplication with
			/// signature (I)Landroid/os/Bundle;, meaning one int parameter and a Bundle result. It
			/// also names the static getter the runtime asks for the callback delegate when a
			/// managed subclass overrides the method.
			/// </summary>
			[Register ("endApplication", "(I)Landroid/os/Bundle;", "GetEndApplication_IHandler")]
			public virtual unsafe global::Android.OS.Bundle? EndApplication (int maxTime)
			{
				// The id joins the Java name and JNI signature, and _members uses it to look up
				// the Java method. It must match the Register signature character for character,
				// or the lookup fails.
				const string __id = "endApplication.(I)Landroid/os/Bundle;";
				// One stack slot per Java parameter. The buffer lives only for this call, so no
				// heap allocation is made per invocation.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (maxTime);
				// The call is dispatched virtually on the Java side, so a Java override of
				// endApplication is the one that runs. The result arrives as a JNI local
				// reference.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef hands ownership of the local reference to the returned wrapper,
				// which releases it. Without this, each call would leave one more local reference
				// alive in the current JNI frame.
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

#pragma warning disable 0169
			/// <summary>
			/// The delegate is built only on the first request and then kept in a static field.
			/// Every instance and every later registration reuses that same delegate.
			/// </summary>
			static Delegate GetErrorReport_IHandler ()
			{
				// JNINativeWrapper.CreateDelegate wraps n_ErrorReport_I so it can be handed to JNI
				// as a native callback. The _JniMarshal_PPI_L shape matches two pointers (env,
				// this), one int, and a pointer-sized result.
				if (cb_errorReport_I is null)
					cb_errorReport_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_ErrorReport_I));
				return cb_errorReport_I;
			}

			/// <summary>
			/// Entry point Java uses when errorReport is called on an object backed by a managed
			/// subclass. native__this is the Java peer, and maxTime arrives as a plain int.
			/// </summary>
			static IntPtr n_ErrorReport_I (IntPtr jnienv, IntPtr native__this, int maxTime)
			{
				// DoNotTransfer is used because the incoming handle still belongs to the JNI
				// caller. ToLocalJniHandle creates a new local reference for the returned Bundle,
				// which the Java frame owns afterwards. A null result is passed back as a null
				// handle.
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.ErrorReport (maxTime));
			}
#pragma warning restore 0169

			/// <summary>
			/// Binds ErrorReport to errorReport, which takes one int and returns a Bundle, with
			/// GetErrorReport_IHandler as its callback source.
			/// </summary>
			[Register ("errorReport", "(I)Landroid/os/Bundle;", "GetErrorReport_IHandler")]
			public virtual unsafe global::Android.OS.Bundle? ErrorReport (int maxTime)
			{
				// Same id scheme as EndApplication: the method name, a dot, then the exact JNI
				// signature.
				const string __id = "errorReport.(I)Landroid/os/Bundle;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the callback delegate for findNearbyPoi, using the same lazy pattern as the
			/// other handler getters.
			/// </summary>
			static Delegate GetFindNearbyPoi_ILjava_lang_String_IIIHandler ()
			{
				if (cb_findNearbyPoi_ILjava_lang_String_III is null)
					cb_findNearbyPoi_ILjava_lang_String_III = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPILIII_L (n_FindNearbyPoi_ILjava_lang_String_III));
				return cb_findNearbyPoi_ILjava_lang_String_III;
			}

			/// <summary>
			/// The string parameter arrives as a raw handle, native_category, and must be turned
			/// into a managed string before the virtual method can be called.
			/// </summary>
			static IntPtr n_FindNearbyPoi_ILjava_lang_String_III (IntPtr jnienv, IntPtr native__this, int categoryId, IntPtr native_category, int x, int y, int maxTime)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The string handle belongs to the Java caller, so DoNotTransfer leaves it alone.
				// The managed string is an independent copy of its contents.
				string? category = JNIEnv.GetString (native_category, JniHandleOwnership.DoNotTransfer);
				// Dispatches through the virtual FindNearbyPoi, so a managed override is what
				// answers the Java call.
				return JNIEnv.ToLocalJniHandle (__this.FindNearbyPoi (categoryId, category, x, y, maxTime));
			}
#pragma warning restore 0169

			/// <summary>
			/// The signature (ILjava/lang/String;III)Landroid/os/Bundle; reads as int, String, int,
			/// int, int, returning a Bundle.
			/// </summary>
			[Register ("findNearbyPoi", "(ILjava/lang/String;III)Landroid/os/Bundle;", "GetFindNearbyPoi_ILjava_lang_String_IIIHandler")]
			public virtual unsafe global::Android.OS.Bundle? FindNearbyPoi (int categoryId, string? category, int x, int y, int maxTime)
			{
				const string __id = "findNearbyPoi.(ILjava/lang/String;III)Landroid/os/Bundle;";
				// Creates a Java string as a local reference that this method owns. The finally
				// block below must release it.
				IntPtr native_category = JNIEnv.NewString (category);
				// The try/finally guarantees the string reference is deleted even if the Java call
				// throws.
				try {
					// Five slots in signature order: categoryId at 0, category at 1, x at 2, y at
					// 3, maxTime at 4. Reordering them would pass values to the wrong Java
					// parameters.
					JniArgumentValue* __args = stackalloc JniArgumentValue [5];
					__args [0] = new JniArgumentValue (categoryId);
					__args [1] = new JniArgumentValue (native_category);
					__args [2] = new JniArgumentValue (x);
					__args [3] = new JniArgumentValue (y);
					__args [4] = new JniArgumentValue (maxTime);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The Java copy of the string is needed only for the duration of the call.
					JNIEnv.DeleteLocalRef (native_category);
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the callback delegate for findNearbyPoiList. The marshal shape PPILIIII_L
			/// adds one more int slot, for maxCount, compared with findNearbyPoi.
			/// </summary>
			static Delegate GetFindNearbyPoiList_ILjava_lang_String_IIIIHandler ()
			{
				if (cb_findNearbyPoiList_ILjava_lang_String_IIII is null)
					cb_findNearbyPoiList_ILjava_lang_String_IIII = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPILIIII_L (n_FindNearbyPoiList_ILjava_lang_String_IIII));
				return cb_findNearbyPoiList_ILjava_lang_String_IIII;
			}

			/// <summary>
			/// Same conversion as n_FindNearbyPoi_ILjava_lang_String_III, except that the result is
			/// a Bundle array.
			/// </summary>
			static IntPtr n_FindNearbyPoiList_ILjava_lang_String_IIII (IntPtr jnienv, IntPtr native__this, int categoryId, IntPtr native_category, int x, int y, int maxCount, int maxTime)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? category = JNIEnv.GetString (native_category, JniHandleOwnership.DoNotTransfer);
				// JNIEnv.NewArray builds a Java Bundle array from the managed array returned by
				// the override and passes its handle back to Java.
				return JNIEnv.NewArray (__this.FindNearbyPoiList (categoryId, category, x, y, maxCount, maxTime));
			}
#pragma warning restore 0169

			/// <summary>
			/// The leading [ in [Landroid/os/Bundle; marks an array return, which is why the
			/// managed return type is Bundle[]?.
			/// </summary>
			[Register ("findNearbyPoiList", "(ILjava/lang/String;IIII)[Landroid/os/Bundle;", "GetFindNearbyPoiList_ILjava_lang_String_IIIIHandler")]
			public virtual unsafe global::Android.OS.Bundle[]? FindNearbyPoiList (int categoryId, string? category, int x, int y, int maxCount, int maxTime)
			{
				const string __id = "findNearbyPoiList.(ILjava/lang/String;IIII)[Landroid/os/Bundle;";
				IntPtr native_category = JNIEnv.NewString (category);
				try {
					// Six slots, with maxCount at index 4 between y and maxTime, following the
					// IIII tail of the signature.
					JniArgumentValue* __args = stackalloc JniArgumentValue [6];
					__args [0] = new JniArgumentValue (categoryId);
					__args [1] = new JniArgumentValue (native_category);
					__args [2] = new JniArgumentValue (x);
					__args [3] = new JniArgumentValue (y);
					__args [4] = new JniArgumentValue (maxCount);
					__args [5] = new JniArgumentValue (maxTime);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// GetArray copies the Java array into a managed Bundle[] using the given
					// element type. TransferLocalRef lets it release the array reference
					// afterwards.
					return (global::Android.OS.Bundle[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Android.OS.Bundle));
				} finally {
					JNIEnv.DeleteLocalRef (native_category);
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the callback delegate for flashMessage. Here the string comes first, so the
			/// shape is PPLI_L.
			/// </summary>
			static Delegate GetFlashMessage_Ljava_lang_String_IHandler ()
			{
				if (cb_flashMessage_Ljava_lang_String_I is null)
					cb_flashMessage_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_L (n_FlashMessage_Ljava_lang_String_I));
				return cb_flashMessage_Ljava_lang_String_I;
			}

			/// <summary>
			/// message arrives as a handle in the first argument position, ahead of maxTime.
			/// </summary>
			static IntPtr n_FlashMessage_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_message, int maxTime)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? message = JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.FlashMessage (message, maxTime));
			}
#pragma warning restore 0169

			/// <summary>
			/// The signature (Ljava/lang/String;I)Landroid/os/Bundle; takes a String then an int.
			/// The slot order below follows it.
			/// </summary>
			[Register ("flashMessage", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetFlashMessage_Ljava_lang_String_IHandler")]
			public virtual unsafe global::Android.OS.Bundle? FlashMessage (string? message, int maxTime)
			{
				const string __id = "flashMessage.(Ljava/lang/String;I)Landroid/os/Bundle;";
				// The local string reference is owned here and deleted in the finally block.
				IntPtr native_message = JNIEnv.NewString (message);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_message);
					__args [1] = new JniArgumentValue (maxTime);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_message);
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the callback delegate for getActualGpsPosition. Z in the name is the JNI code
			/// for a boolean parameter.
			/// </summary>
			static Delegate GetGetActualGpsPosition_ZIHandler ()
			{
				if (cb_getActualGpsPosition_ZI is null)
					cb_getActualGpsPosition_ZI = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZI_L (n_GetActualGpsPosition_ZI));
				return cb_getActualGpsPosition_ZI;
			}

			/// <summary>
			/// satInfo is marshalled directly as a bool. No handle conversion is needed for
			/// primitive parameters.
			/// </summary>
			static IntPtr n_GetActualGpsPosition_ZI (IntPtr jnienv, IntPtr native__this, bool satInfo, int maxTime)
			{
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.GetActualGpsPosition (satInfo, maxTime));
			}
#pragma warning restore 0169

			/// <summary>
			/// The signature (ZI)Landroid/os/Bundle; is a boolean then an int, returning a Bundle.
			/// </summary>
			[Register ("getActualGpsPosition", "(ZI)Landroid/os/Bundle;", "GetGetActualGpsPosition_ZIHandler")]
			public virtual unsafe global::Android.OS.Bundle? GetActualGpsPosition (bool satInfo, int maxTime)
			{
				const string __id = "getActualGpsPosition.(ZI)Landroid/os/Bundle;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The boolean goes into slot 0 as a JNI boolean value, with maxTime in slot 1.
				__args [0] = new JniArgumentValue (satInfo);
				__args [1] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the callback delegate for getAddressList. The PPLZII_L shape covers the
			/// address handle, the postal bool, and the two ints.
			/// </summary>
			static Delegate GetGetAddressList_Ljava_lang_String_ZIIHandler ()
			{
				if (cb_getAddressList_Ljava_lang_String_ZII is null)
					cb_getAddressList_Ljava_lang_String_ZII = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLZII_L (n_GetAddressList_Ljava_lang_String_ZII));
				return cb_getAddressList_Ljava_lang_String_ZII;
			}

			/// <summary>
			/// The parameters arrive in Java order: address handle, postal, maxCount, maxTime.
			/// </summary>
			static IntPtr n_GetAddressList_Ljava_lang_String_ZII (IntPtr jnienv, IntPtr native__this, IntPtr native_address, bool postal, int maxCount, int maxTime)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? address = JNIEnv.GetString (native_address, JniHandleOwnership.DoNotTransfer);
				// Returns a new Java Bundle array built from the override's managed result.
				return JNIEnv.NewArray (__this.GetAddressList (address, postal, maxCount, maxTime));
			}
#pragma warning restore 0169

			/// <summary>
			/// String, boolean, int, int in, Bundle array out, per the signature.
			/// </summary>
			[Register ("getAddressList", "(Ljava/lang/String;ZII)[Landroid/os/Bundle;", "GetGetAddressList_Ljava_lang_String_ZIIHandler")]
			public virtual unsafe global::Android.OS.Bundle[]? GetAddressList (string? address, bool postal, int maxCount, int maxTime)
			{
				const string __id = "getAddressList.(Ljava/lang/String;ZII)[Landroid/os/Bundle;";
				// The address string reference is created here and released in the finally block,
				// whether or not the call succeeds.
				IntPtr native_address = JNIEnv.NewString (address);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [4];
					__args [0] = new JniArgumentValue (native_address);
					__args [1] = new JniArgumentValue (postal);
					__args [2] = new JniArgumentValue (maxCount);
					__args [3] = new JniArgumentValue (maxTime);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return (global::Android.OS.Bundle[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Android.OS.Bundle));
				} finally {
					JNIEnv.DeleteLocalRef (native_address);
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the callback delegate for getApplicationOptions, with the same single-int
			/// shape as errorReport.
			/// </summary>
			static Delegate GetGetApplicationOptions_IHandler ()
			{
				if (cb_getApplicationOptions_I is null)
					cb_getApplicationOptions_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_GetApplicationOptions_I));
				return cb_getApplicationOptions_I;
			}

			/// <summary>
			/// The parameter is spelled maxtime here and is passed through unchanged.
			/// </summary>
			static IntPtr n_GetApplicationOptions_I (IntPtr jnienv, IntPtr native__this, int maxtime)
			{
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.GetApplicationOptions (maxtime));
			}
#pragma warning restore 0169

			[Register ("getApplicationOptions", "(I)Landroid/os/Bundle;", "GetGetApplicationOptions_IHandler")]
			public virtual unsafe global::Android.OS.Bundle? GetApplicationOptions (int maxtime)
			{
				const string __id = "getApplicationOptions.(I)Landroid/os/Bundle;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (maxtime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the callback delegate for getApplicationVersion.
			/// </summary>
			static Delegate GetGetApplicationVersion_IHandler ()
			{
				if (cb_getApplicationVersion_I is null)
					cb_getApplicationVersion_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_GetApplicationVersion_I));
				return cb_getApplicationVersion_I;
			}

			static IntPtr n_GetApplicationVersion_I (IntPtr jnienv, IntPtr native__this, int maxTime)
			{
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.GetApplicationVersion (maxTime));
			}
#pragma warning restore 0169

			[Register ("getApplicationVersion", "(I)Landroid/os/Bundle;", "GetGetApplicationVersion_IHandler")]
			public virtual unsafe global::Android.OS.Bundle? GetApplicationVersion (int maxTime)
			{
				const string __id = "getApplicationVersion.(I)Landroid/os/Bundle;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the callback delegate for getCoordinatesFromOffset. J is the JNI code for a
			/// long, giving the PPLJI_L shape.
			/// </summary>
			static Delegate GetGetCoordinatesFromOffset_Ljava_lang_String_JIHandler ()
			{
				if (cb_getCoordinatesFromOffset_Ljava_lang_String_JI is null)
					cb_getCoordinatesFromOffset_Ljava_lang_String_JI = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLJI_L (n_GetCoordinatesFromOffset_Ljava_lang_String_JI));
				return cb_getCoordinatesFromOffset_Ljava_lang_String_JI;
			}

			/// <summary>
			/// offset arrives as a 64-bit long in its own parameter, between the iso handle and
			/// maxTime.
			/// </summary>
			static IntPtr n_GetCoordinatesFromOffset_Ljava_lang_String_JI (IntPtr jnienv, IntPtr native__this, IntPtr native_iso, long offset, int maxTime)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? iso = JNIEnv.GetString (native_iso, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.GetCoordinatesFromOffset (iso, offset, maxTime));
			}
#pragma warning restore 0169

			/// <summary>
			/// The signature (Ljava/lang/String;JI)Landroid/os/Bundle; is String, long, int. The J
			/// must stay in step with the long parameter type.
			/// </summary>
			[Register ("getCoordinatesFromOffset", "(Ljava/lang/String;JI)Landroid/os/Bundle;", "GetGetCoordinatesFromOffset_Ljava_lang_String_JIHandler")]
			public virtual unsafe global::Android.OS.Bundle? GetCoordinatesFromOffset (string? iso, long offset, int maxTime)
			{
				const string __id = "getCoordinatesFromOffset.(Ljava/lang/String;JI)Landroid/os/Bundle;";
				IntPtr native_iso = JNIEnv.NewString (iso);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [3];
					__args [0] = new JniArgumentValue (native_iso);
					// A long fits a single JniArgumentValue, so three slots cover all three
					// parameters.
					__args [1] = new JniArgumentValue (offset);
					__args [2] = new JniArgumentValue (maxTime);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_iso);
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the callback delegate for getCurrentSpeedLimit.
			/// </summary>
			static Delegate GetGetCurrentSpeedLimit_IHandler ()
			{
				if (cb_getCurrentSpeedLimit_I is null)
					cb_getCurrentSpeedLimit_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_GetCurrentSpeedLimit_I));
				return cb_getCurrentSpeedLimit_I;
			}

			static IntPtr n_GetCurrentSpeedLimit_I (IntPtr jnienv, IntPtr native__this, int maxTime)
			{
				return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.GetCurrentSpeedLimit (maxTime));
			}
#pragma warning restore 0169

			[Register ("getCurrentSpeedLimit", "(I)Landroid/os/Bundle;", "GetGetCurrentSpeedLimit_IHandler")]
			public virtual unsafe global::Android.OS.Bundle? GetCurrentSpeedLimit (int maxTime)
			{
				const string __id = "getCurrentSpeedLimit.(I)Landroid/os/Bundle;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the callback delegate for getFavoritesList, with the boolean-then-int shape
			/// PPZI_L.
			/// </summary>
			static Delegate GetGetFavoritesList_ZIHandler ()
			{
				if (cb_getFavoritesList_ZI is null)
					cb_getFavoritesList_ZI = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZI_L (n_GetFavoritesList_ZI));
				return cb_getFavoritesList_ZI;
			}

			static IntPtr n_GetFavoritesList_ZI (IntPtr jnienv, IntPtr native__this, bool searchAddress, int maxTime)
			{
				// The Bundle[] from the override becomes a new Java array through NewArray.
				return JNIEnv.NewArray (global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.GetFavoritesList (searchAddress, maxTime));
			}
#pragma warning restore 0169

			[Register ("getFavoritesList", "(ZI)[Landroid/os/Bundle;", "GetGetFavoritesList_ZIHandler")]
			public virtual unsafe global::Android.OS.Bundle[]? GetFavoritesList (bool searchAddress, int maxTime)
			{
				// The [Landroid/os/Bundle; return means the result is read back below with
				// GetArray rather than GetObject.
				const string __id = "getFavoritesList.(ZI)[Landroid/os/Bundle;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (searchAddress);
				__args [1] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return (global::Android.OS.Bundle[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Android.OS.Bundle));
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the callback delegate for getHistoryList. Its shape and conversions match
			/// getFavoritesList.
			/// </summary>
			static Delegate GetGetHistoryList_ZIHandler ()
			{
				if (cb_getHistoryList_ZI is null)
					cb_getHistoryList_ZI = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZI_L (n_GetHistoryList_ZI));
				return cb_getHistoryList_ZI;
			}

			static IntPtr n_GetHistoryList_ZI (IntPtr jnienv, IntPtr native__this, bool searchAddress, int maxTime)
			{
				return JNIEnv.NewArray (global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.GetHistoryList (searchAddress, maxTime));
			}
#pragma warning restore 0169

			[Register ("getHistoryList", "(ZI)[Landroid/os/Bundle;", "GetGetHistoryList_ZIHandler")]
			public virtual unsafe global::Android.OS.Bundle[]? GetHistoryList (bool searchAddress, int maxTime)
			{
				const string __id = "getHistoryList.(ZI)[Landroid/os/Bundle;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (searchAddress);
				__args [1] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return (global::Android.OS.Bundle[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Android.OS.Bundle));
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the callback delegate for getItineraryList, which takes a string and an int.
			/// </summary>
			static Delegate GetGetItineraryList_Ljava_lang_String_IHandler ()
			{
				if (cb_getItineraryList_Ljava_lang_String_I is null)
					cb_getItineraryList_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_L (n_GetItineraryList_Ljava_lang_String_I));
				return cb_getItineraryList_Ljava_lang_String_I;
			}

			static IntPtr n_GetItineraryList_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_name, int maxTime)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
				// The managed Bundle[] result is converted into a Java array for the caller.
				return JNIEnv.NewArray (__this.GetItineraryList (name, maxTime));
			}
#pragma warning restore 0169

			[Register ("getItineraryList", "(Ljava/lang/String;I)[Landroid/os/Bundle;", "GetGetItineraryList_Ljava_lang_String_IHandler")]
			public virtual unsafe global::Android.OS.Bundle[]? GetItineraryList (string? name, int maxTime)
			{
				const string __id = "getItineraryList.(Ljava/lang/String;I)[Landroid/os/Bundle;";
				// The name string reference is owned here and deleted in the finally block.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_name);
					__args [1] = new JniArgumentValue (maxTime);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return (global::Android.OS.Bundle[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Android.OS.Bundle));
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the callback delegate for getLocationAddressInfo. The int array travels as a
			/// handle, so the shape is PPLI_L, the same as for a string parameter.
			/// </summary>
			static Delegate GetGetLocationAddressInfo_arrayIIHandler ()
			{
				if (cb_getLocationAddressInfo_arrayII is null)
					cb_getLocationAddressInfo_arrayII = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_L (n_GetLocationAddressInfo_arrayII));
				return cb_getLocationAddressInfo_arrayII;
			}

			/// <summary>
			/// native_location is a handle to a Java int array that the Java caller still owns.
			/// </summary>
			static IntPtr n_GetLocationAddressInfo_arrayII (IntPtr jnienv, IntPtr native__this, IntPtr native_location, int maxTime)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// GetArray copies the Java ints into a new managed int[]. A change made to that
				// managed copy does not reach Java by itself.
				int[]? location = (int[]?) JNIEnv.GetArray (native_location, JniHandleOwnership.DoNotTransfer, typeof (int));
				// The result handle is produced first, so the override has finished changing
				// location before it is copied back.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetLocationAddressInfo (location, maxTime));
				// Copying the managed array back into the Java array lets in-place changes made by
				// the override reach the Java caller. This makes location an in/out parameter.
				if (location != null)
					JNIEnv.CopyArray (location, native_location);
				return __ret;
			}
#pragma warning restore 0169

			[Register ("getLocationAddressInfo", "([II)Landroid/os/Bundle;", "GetGetLocationAddressInfo_arrayIIHandler")]
			public virtual unsafe global::Android.OS.Bundle? GetLocationAddressInfo (int[]? location, int maxTime)
			{
				const string __id = "getLocationAddressInfo.([II)Landroid/os/Bundle;";
				// Creates a Java int array filled from location, and that array is what the Java
				// method receives.
				IntPtr native_location = JNIEnv.NewArray (location);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_location);
					__args [1] = new JniArgumentValue (maxTime);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// After the call, the Java array contents are copied back into location, so
					// changes the Java method made in place become visible to the managed caller.
					// The local array reference is then released.
					if (location != null) {
						JNIEnv.CopyArray (native_location, location);
						JNIEnv.DeleteLocalRef (native_location);
					}
					// Keeps location reachable until the copy back has finished.
					GC.KeepAlive (location);
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the callback delegate for getLocationRoadInfo. It uses the same
			/// int-array-handle shape as getLocationAddressInfo.
			/// </summary>
			static Delegate GetGetLocationRoadInfo_arrayIIHandler ()
			{
				if (cb_getLocationRoadInfo_arrayII is null)
					cb_getLocationRoadInfo_arrayII = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_L (n_GetLocationRoadInfo_arrayII));
				return cb_getLocationRoadInfo_arrayII;
			}

			/// <summary>
			/// Same copy-in, call, copy-back sequence as n_GetLocationAddressInfo_arrayII,
			/// dispatching to GetLocationRoadInfo instead.
			/// </summary>
			static IntPtr n_GetLocationRoadInfo_arrayII (IntPtr jnienv, IntPtr native__this, IntPtr native_location, int maxTime)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				int[]? location = (int[]?) JNIEnv.GetArray (native_location, JniHandleOwnership.DoNotTransfer, typeof (int));
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetLocationRoadInfo (location, maxTime));
				// Writes the override's changes to location back into the caller's Java array.
				if (location != null)
					JNIEnv.CopyArray (location, native_location);
				return __ret;
			}
#pragma warning restore 0169

			[Register ("getLocationRoadInfo", "([II)Landroid/os/Bundle;", "GetGetLocationRoadInfo_arrayIIHandler")]
			public virtual unsafe global::Android.OS.Bundle? GetLocationRoadInfo (int[]? location, int maxTime)
			{
				const string __id = "getLocationRoadInfo.([II)Landroid/os/Bundle;";
				// The Java copy of location is what getLocationRoadInfo reads and may change.
				IntPtr native_location = JNIEnv.NewArray (location);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_location);
					__args [1] = new JniArgumentValue (maxTime);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The copy back runs in the finally block, so location is refreshed from the
					// Java array even when the invoke throws.
					if (location != null) {
						JNIEnv.CopyArray (native_location, location);
						JNIEnv.DeleteLocalRef (native_location);
					}
					// Holds location alive until the finally block completes.
					GC.KeepAlive (location);
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Caches the callback delegate for getMapCorrectionEvents on first request, with the
			/// single-int, Bundle-result shape PPI_L.
			/// </summary>
			static Delegate GetGetMapCorrectionEvents_IHandler ()
			{
				if (cb_getMapCorrectionEvents_I is null)
					cb_getMapCorrectionEvents_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_GetMapCorrectionEvents_I));
				return cb_getMapCorrectionEvents_I;
			}
#pragma warning restore 0169
		}

	}
}
