/*
 * Binds a Java class of default implementations of a remote service interface to C#, in both
 * directions. Each Java method gets a pair of members. A public virtual method lets managed code
 * call the Java method through JNI. A static n_ method is run when Java calls into the managed
 * peer, and it forwards to that virtual method, so a managed override takes effect. A Get…Handler
 * method builds the native delegate for an n_ method once and caches it in a static field. Most
 * methods take a trailing int passed through unchanged and return a Bundle, while local references
 * are freed and managed peers kept alive until each Java call returns.
 */
using System;
using Android.Runtime;
using Android.OS;
using Java.Interop;

namespace Com.Cyradex.Sdk.Aidl {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']"
	public partial interface IRemoteCyradexService : global::Android.OS.IInterface, IJavaObject, IDisposable, Java.Interop.IJavaPeerable {

		// Java adaptor class for IRemoteCyradexService
		public partial class Default : global::Java.Lang.Object, global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService {

			/// <summary>
			/// Entry point reached from Java for onlineServicesSettings. It receives the raw JNI
			/// environment, the Java this reference and the int argument exactly as the Java side
			/// passed them.
			/// </summary>
			static IntPtr n_OnlineServicesSettings_I (IntPtr jnienv, IntPtr native__this, int maxTime)
			{
				// DoNotTransfer leaves the this reference owned by the JNI caller, so the managed
				// wrapper must not delete it. The null-forgiving operator assumes the reference
				// always resolves to a Default peer.
				var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The Bundle from the managed virtual method is handed back to Java as a new local
				// reference, which the JNI caller then owns. Because the call goes through the
				// virtual method, a subclass override runs instead of the Java body.
				return JNIEnv.ToLocalJniHandle (__this.OnlineServicesSettings (maxTime));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService$Default']/method[@name='onlineServicesSettings' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("onlineServicesSettings", "(I)Landroid/os/Bundle;", "GetOnlineServicesSettings_IHandler")]
			public virtual unsafe global::Android.OS.Bundle OnlineServicesSettings (int maxTime)
			{
				// The JNI member id is the Java method name, a dot, then its JNI signature. Here
				// (I) means one Java int parameter, and Landroid/os/Bundle; means the return type
				// is android.os.Bundle.
				const string __id = "onlineServicesSettings.(I)Landroid/os/Bundle;";
				// The stackalloc array sits on the managed stack and lives only for this call, so
				// no heap allocation or pinning is needed. Its length must match the parameter
				// count in the signature, which is one here.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// maxTime is passed as a Java int with no check or conversion, so a negative or
				// zero value reaches Java unchanged.
				__args [0] = new JniArgumentValue (maxTime);
				// Looks up the Java method by the id above and calls it on this object's Java
				// peer, getting back a raw object reference.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef gives the local reference to the returned wrapper, which
				// becomes responsible for releasing it. Reusing the handle afterwards, or deleting
				// it here as well, would free it twice.
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle?> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Lazily creates the native delegate named by the Register connector for
			/// optimizeRoute. Registration uses it to bind the Java native method to
			/// n_OptimizeRoute_I.
			/// </summary>
			static Delegate GetOptimizeRoute_IHandler ()
			{
				// The check-then-assign on the static field makes later calls return the same
				// cached delegate. It is not synchronized, so two threads could each create one,
				// and the last write wins.
				if (cb_optimizeRoute_I == null)
					cb_optimizeRoute_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_OptimizeRoute_I));
				// The delegate stays referenced by the static field, so it is not collected while
				// Java can still call through it.
				return cb_optimizeRoute_I;
			}

			/// <summary>
			/// Java-to-managed entry for optimizeRoute. It follows the same steps as the other n_
			/// methods: resolve the peer, call the virtual method, then return a local handle.
			/// </summary>
			static IntPtr n_OptimizeRoute_I (IntPtr jnienv, IntPtr native__this, int maxtime)
			{
				// The Java this reference is borrowed, not owned, hence DoNotTransfer.
				var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The managed Bundle result becomes a fresh local JNI reference for the caller.
				return JNIEnv.ToLocalJniHandle (__this.OptimizeRoute (maxtime));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService$Default']/method[@name='optimizeRoute' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("optimizeRoute", "(I)Landroid/os/Bundle;", "GetOptimizeRoute_IHandler")]
			public virtual unsafe global::Android.OS.Bundle OptimizeRoute (int maxtime)
			{
				// Same single-int signature as onlineServicesSettings. Only the method name in the
				// id differs, so the Java method lookup hinges on this exact string.
				const string __id = "optimizeRoute.(I)Landroid/os/Bundle;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (maxtime);
				// The raw reference returned here is wrapped on the next line, which takes
				// ownership of it.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle?> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Caches the native delegate for playSoundTTS, which takes a string and an int and
			/// returns a Bundle.
			/// </summary>
			static Delegate GetPlaySoundTTS_Ljava_lang_String_IHandler ()
			{
				// Created only on first use. Later calls reuse the delegate stored in the static
				// field.
				if (cb_playSoundTTS_Ljava_lang_String_I == null)
					cb_playSoundTTS_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_L (n_PlaySoundTTS_Ljava_lang_String_I));
				return cb_playSoundTTS_Ljava_lang_String_I;
			}

			/// <summary>
			/// Entry point from Java for playSoundTTS. native_text is a Java string reference owned
			/// by the caller.
			/// </summary>
			static IntPtr n_PlaySoundTTS_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_text, int maxTime)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Copies the Java string into a managed string without taking ownership of the
				// reference. The caller keeps the duty to release it.
				var text = JNIEnv.GetString (native_text, JniHandleOwnership.DoNotTransfer);
				// The managed method sees an ordinary C# string plus the int. Its Bundle result
				// goes back to Java as a new local reference.
				return JNIEnv.ToLocalJniHandle (__this.PlaySoundTTS (text, maxTime));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService$Default']/method[@name='playSoundTTS' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[Register ("playSoundTTS", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetPlaySoundTTS_Ljava_lang_String_IHandler")]
			public virtual unsafe global::Android.OS.Bundle PlaySoundTTS (string text, int maxTime)
			{
				const string __id = "playSoundTTS.(Ljava/lang/String;I)Landroid/os/Bundle;";
				// Creates a Java string as a local reference that this method now owns. It must be
				// released on every exit path.
				IntPtr native_text = JNIEnv.NewString (text);
				// The try block makes sure the local reference created above is deleted even if
				// the Java call throws.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					// The Java string reference goes first to match the parameter order in the
					// signature. Swapping the slots would hand Java values of the wrong types.
					__args [0] = new JniArgumentValue (native_text);
					__args [1] = new JniArgumentValue (maxTime);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// Returning from inside try still runs the finally block before the caller
					// sees the Bundle.
					return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle?> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the Java string's local reference. Without this, repeated calls could
					// fill the JNI local reference table of a long-lived thread.
					JNIEnv.DeleteLocalRef (native_text);
				}
			}

			/// <summary>
			/// Caches the native delegate for registerCallback, the only method here that returns
			/// nothing to Java.
			/// </summary>
			static Delegate GetRegisterCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_Handler ()
			{
				// Built once and then reused from the static field, like the other handlers.
				if (cb_registerCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_ == null)
					cb_registerCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_RegisterCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_));
				return cb_registerCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_;
			}

			/// <summary>
			/// Java-to-managed entry for registerCallback, with a void return, so nothing is handed
			/// back to the JNI caller.
			/// </summary>
			static void n_RegisterCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cb)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Wraps the incoming callback reference as the managed IRemoteServiceCallback
				// interface, borrowing rather than owning it.
				var cb = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteServiceCallback> (native_cb, JniHandleOwnership.DoNotTransfer);
				// Passes the callback to the virtual method, so a managed override receives it and
				// may keep it.
				__this.RegisterCallback (cb);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService$Default']/method[@name='registerCallback' and count(parameter)=1 and parameter[1][@type='com.cyradex.sdk.aidl.IRemoteServiceCallback']]"
			[Register ("registerCallback", "(Lcom/cyradex/sdk/aidl/IRemoteServiceCallback;)V", "GetRegisterCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_Handler")]
			public virtual unsafe void RegisterCallback (global::Com.Cyradex.Sdk.Aidl.IRemoteServiceCallback? cb)
			{
				// V at the end of the signature marks a void Java method, which is why the void
				// invoker is used below.
				const string __id = "registerCallback.(Lcom/cyradex/sdk/aidl/IRemoteServiceCallback;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null callback becomes IntPtr.Zero, which Java sees as null. Otherwise the
					// handle of the callback's Java peer is passed. The cast assumes every
					// non-null callback is a Java.Lang.Object.
					__args [0] = new JniArgumentValue ((cb == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cb).Handle);
					// Calls the Java method for its side effect only, so no result needs wrapping
					// or releasing.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the managed callback reachable until the Java call has returned.
					// Otherwise the collector could finalize it and release its handle while Java
					// is still using it.
					GC.KeepAlive (cb);
				}
			}

			/// <summary>
			/// Caches the native delegate for reloadExternalFiles, another single-int method that
			/// returns a Bundle.
			/// </summary>
			static Delegate GetReloadExternalFiles_IHandler ()
			{
				if (cb_reloadExternalFiles_I == null)
					cb_reloadExternalFiles_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_ReloadExternalFiles_I));
				return cb_reloadExternalFiles_I;
			}

			/// <summary>
			/// Entry from Java for reloadExternalFiles. The int maxtime arrives unchanged and is
			/// forwarded as is.
			/// </summary>
			static IntPtr n_ReloadExternalFiles_I (IntPtr jnienv, IntPtr native__this, int maxtime)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.ReloadExternalFiles (maxtime));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService$Default']/method[@name='reloadExternalFiles' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("reloadExternalFiles", "(I)Landroid/os/Bundle;", "GetReloadExternalFiles_IHandler")]
			public virtual unsafe global::Android.OS.Bundle ReloadExternalFiles (int maxtime)
			{
				// Signature (I)Landroid/os/Bundle; means one int in and a Bundle out, the same
				// shape as optimizeRoute.
				const string __id = "reloadExternalFiles.(I)Landroid/os/Bundle;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (maxtime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle?> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Caches the native delegate for removeBitmap, which takes two ints.
			/// </summary>
			static Delegate GetRemoveBitmap_IIHandler ()
			{
				if (cb_removeBitmap_II == null)
					cb_removeBitmap_II = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPII_L (n_RemoveBitmap_II));
				return cb_removeBitmap_II;
			}

			/// <summary>
			/// Java-to-managed entry for removeBitmap. Both ints are forwarded in order, bitmapId
			/// first and maxTime second.
			/// </summary>
			static IntPtr n_RemoveBitmap_II (IntPtr jnienv, IntPtr native__this, int bitmapId, int maxTime)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.RemoveBitmap (bitmapId, maxTime));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService$Default']/method[@name='removeBitmap' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
			[Register ("removeBitmap", "(II)Landroid/os/Bundle;", "GetRemoveBitmap_IIHandler")]
			public virtual unsafe global::Android.OS.Bundle RemoveBitmap (int bitmapId, int maxTime)
			{
				// (II) means two consecutive Java int parameters. For example, RemoveBitmap(7,
				// 3000) fills slot 0 with 7 and slot 1 with 3000.
				const string __id = "removeBitmap.(II)Landroid/os/Bundle;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The order of the slots must follow the signature. Swapping them would swap the
				// meaning of the two ints on the Java side with no type error.
				__args [0] = new JniArgumentValue (bitmapId);
				__args [1] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle?> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Caches the native delegate for removeFavoriteFromList, whose first parameter is a
			/// Bundle.
			/// </summary>
			static Delegate GetRemoveFavoriteFromList_Landroid_os_Bundle_IHandler ()
			{
				if (cb_removeFavoriteFromList_Landroid_os_Bundle_I == null)
					cb_removeFavoriteFromList_Landroid_os_Bundle_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_L (n_RemoveFavoriteFromList_Landroid_os_Bundle_I));
				return cb_removeFavoriteFromList_Landroid_os_Bundle_I;
			}

			/// <summary>
			/// Entry from Java for removeFavoriteFromList. native_poi is a Bundle reference owned
			/// by the caller.
			/// </summary>
			static IntPtr n_RemoveFavoriteFromList_Landroid_os_Bundle_I (IntPtr jnienv, IntPtr native__this, IntPtr native_poi, int maxTime)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Resolves the Bundle reference to a managed Bundle without taking ownership of
				// the JNI reference.
				var poi = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_poi, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.RemoveFavoriteFromList (poi, maxTime));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService$Default']/method[@name='removeFavoriteFromList' and count(parameter)=2 and parameter[1][@type='android.os.Bundle'] and parameter[2][@type='int']]"
			[Register ("removeFavoriteFromList", "(Landroid/os/Bundle;I)Landroid/os/Bundle;", "GetRemoveFavoriteFromList_Landroid_os_Bundle_IHandler")]
			public virtual unsafe global::Android.OS.Bundle RemoveFavoriteFromList (global::Android.OS.Bundle? poi, int maxTime)
			{
				// The Bundle argument is encoded as Landroid/os/Bundle; ahead of the int in the
				// signature.
				const string __id = "removeFavoriteFromList.(Landroid/os/Bundle;I)Landroid/os/Bundle;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					// A null poi is sent as IntPtr.Zero, so Java receives null. A non-null one
					// passes its existing peer handle, and no new local reference is created.
					__args [0] = new JniArgumentValue ((poi == null) ? IntPtr.Zero : ((global::Java.Lang.Object) poi).Handle);
					__args [1] = new JniArgumentValue (maxTime);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle?> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// No local reference was created for poi, so nothing is deleted here. Instead
					// the managed Bundle is kept alive so its handle stays valid for the whole
					// call.
					GC.KeepAlive (poi);
				}
			}

			/// <summary>
			/// Caches the native delegate for removeTMCEvent, which takes two ints.
			/// </summary>
			static Delegate GetRemoveTMCEvent_IIHandler ()
			{
				if (cb_removeTMCEvent_II == null)
					cb_removeTMCEvent_II = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPII_L (n_RemoveTMCEvent_II));
				return cb_removeTMCEvent_II;
			}

			/// <summary>
			/// Java-to-managed entry for removeTMCEvent, forwarding eventId and then maxTime.
			/// </summary>
			static IntPtr n_RemoveTMCEvent_II (IntPtr jnienv, IntPtr native__this, int eventId, int maxTime)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.RemoveTMCEvent (eventId, maxTime));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService$Default']/method[@name='removeTMCEvent' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
			[Register ("removeTMCEvent", "(II)Landroid/os/Bundle;", "GetRemoveTMCEvent_IIHandler")]
			public virtual unsafe global::Android.OS.Bundle RemoveTMCEvent (int eventId, int maxTime)
			{
				// Two int parameters and a Bundle return, the same shape as removeBitmap but bound
				// to a different Java method name.
				const string __id = "removeTMCEvent.(II)Landroid/os/Bundle;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (eventId);
				__args [1] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle?> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Caches the native delegate for resetMobileData.
			/// </summary>
			static Delegate GetResetMobileData_IHandler ()
			{
				if (cb_resetMobileData_I == null)
					cb_resetMobileData_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_ResetMobileData_I));
				return cb_resetMobileData_I;
			}

			/// <summary>
			/// Entry from Java for resetMobileData. It forwards the int and returns the managed
			/// Bundle as a local reference.
			/// </summary>
			static IntPtr n_ResetMobileData_I (IntPtr jnienv, IntPtr native__this, int maxTime)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.ResetMobileData (maxTime));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService$Default']/method[@name='resetMobileData' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("resetMobileData", "(I)Landroid/os/Bundle;", "GetResetMobileData_IHandler")]
			public virtual unsafe global::Android.OS.Bundle ResetMobileData (int maxTime)
			{
				// Single-int signature. The id string alone picks which Java method is called.
				const string __id = "resetMobileData.(I)Landroid/os/Bundle;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle?> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Caches the native delegate for saveComputedRoute, which takes a string and an int.
			/// </summary>
			static Delegate GetSaveComputedRoute_Ljava_lang_String_IHandler ()
			{
				if (cb_saveComputedRoute_Ljava_lang_String_I == null)
					cb_saveComputedRoute_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_L (n_SaveComputedRoute_Ljava_lang_String_I));
				return cb_saveComputedRoute_Ljava_lang_String_I;
			}

			/// <summary>
			/// Java-to-managed entry for saveComputedRoute. native_routePath is a caller-owned Java
			/// string.
			/// </summary>
			static IntPtr n_SaveComputedRoute_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_routePath, int maxTime)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Copies the Java string into a managed string and leaves the reference with the
				// caller.
				var routePath = JNIEnv.GetString (native_routePath, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SaveComputedRoute (routePath, maxTime));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService$Default']/method[@name='saveComputedRoute' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[Register ("saveComputedRoute", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetSaveComputedRoute_Ljava_lang_String_IHandler")]
			public virtual unsafe global::Android.OS.Bundle SaveComputedRoute (string routePath, int maxTime)
			{
				// The string parameter comes first and the int second, as in every string-taking
				// method here.
				const string __id = "saveComputedRoute.(Ljava/lang/String;I)Landroid/os/Bundle;";
				// A new local reference that this method owns and must delete.
				IntPtr native_routePath = JNIEnv.NewString (routePath);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_routePath);
					__args [1] = new JniArgumentValue (maxTime);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle?> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Always releases the path string's local reference, whether the Java call
					// returned or threw.
					JNIEnv.DeleteLocalRef (native_routePath);
				}
			}

			/// <summary>
			/// Caches the native delegate for searchLocation.
			/// </summary>
			static Delegate GetSearchLocation_Ljava_lang_String_IHandler ()
			{
				if (cb_searchLocation_Ljava_lang_String_I == null)
					cb_searchLocation_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_L (n_SearchLocation_Ljava_lang_String_I));
				return cb_searchLocation_Ljava_lang_String_I;
			}

			/// <summary>
			/// Entry from Java for searchLocation. The text reference stays owned by the caller.
			/// </summary>
			static IntPtr n_SearchLocation_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_text, int maxTime)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var text = JNIEnv.GetString (native_text, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SearchLocation (text, maxTime));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService$Default']/method[@name='searchLocation' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[Register ("searchLocation", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetSearchLocation_Ljava_lang_String_IHandler")]
			public virtual unsafe global::Android.OS.Bundle SearchLocation (string text, int maxTime)
			{
				// Same string-then-int pattern as playSoundTTS. The local string reference is
				// created and freed around the call.
				const string __id = "searchLocation.(Ljava/lang/String;I)Landroid/os/Bundle;";
				IntPtr native_text = JNIEnv.NewString (text);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_text);
					__args [1] = new JniArgumentValue (maxTime);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle?> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_text);
				}
			}

			/// <summary>
			/// Caches the native delegate for selfTest.
			/// </summary>
			static Delegate GetSelfTest_Ljava_lang_String_IHandler ()
			{
				if (cb_selfTest_Ljava_lang_String_I == null)
					cb_selfTest_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_L (n_SelfTest_Ljava_lang_String_I));
				return cb_selfTest_Ljava_lang_String_I;
			}

			/// <summary>
			/// Java-to-managed entry for selfTest. The string argument is named json, but it is
			/// passed along as plain text with no parsing here.
			/// </summary>
			static IntPtr n_SelfTest_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_json, int maxTime)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// The managed side receives an ordinary string. No JSON validation takes place in
				// this method.
				var json = JNIEnv.GetString (native_json, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SelfTest (json, maxTime));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService$Default']/method[@name='selfTest' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[Register ("selfTest", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetSelfTest_Ljava_lang_String_IHandler")]
			public virtual unsafe global::Android.OS.Bundle SelfTest (string json, int maxTime)
			{
				// The string is copied into a Java string as is. Any parsing is left to the Java
				// method.
				const string __id = "selfTest.(Ljava/lang/String;I)Landroid/os/Bundle;";
				IntPtr native_json = JNIEnv.NewString (json);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_json);
					__args [1] = new JniArgumentValue (maxTime);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle?> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_json);
				}
			}

			/// <summary>
			/// Caches the native delegate for sendGpsData, the only method here with an int return
			/// and no int parameter.
			/// </summary>
			static Delegate GetSendGpsData_Ljava_lang_String_Handler ()
			{
				if (cb_sendGpsData_Ljava_lang_String_ == null)
					cb_sendGpsData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_I (n_SendGpsData_Ljava_lang_String_));
				return cb_sendGpsData_Ljava_lang_String_;
			}

			/// <summary>
			/// Returns an int directly rather than an IntPtr, because a primitive result needs no
			/// JNI reference.
			/// </summary>
			static int n_SendGpsData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_data)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var data = JNIEnv.GetString (native_data, JniHandleOwnership.DoNotTransfer);
				// The managed int result goes straight back to Java with no handle conversion.
				return __this.SendGpsData (data);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService$Default']/method[@name='sendGpsData' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("sendGpsData", "(Ljava/lang/String;)I", "GetSendGpsData_Ljava_lang_String_Handler")]
			public virtual unsafe int SendGpsData (string data)
			{
				const string __id = "sendGpsData.(Ljava/lang/String;)I";
				IntPtr native_data = JNIEnv.NewString (data);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_data);
					// Uses the Int32 invoker, so the result is a plain value and there is no
					// reference to wrap or release.
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				} finally {
					// The only cleanup needed is deleting the string argument's local reference.
					JNIEnv.DeleteLocalRef (native_data);
				}
			}

			/// <summary>
			/// Caches the native delegate for setApplicationOptions.
			/// </summary>
			static Delegate GetSetApplicationOptions_Ljava_lang_String_IHandler ()
			{
				if (cb_setApplicationOptions_Ljava_lang_String_I == null)
					cb_setApplicationOptions_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_L (n_SetApplicationOptions_Ljava_lang_String_I));
				return cb_setApplicationOptions_Ljava_lang_String_I;
			}

			/// <summary>
			/// Entry from Java for setApplicationOptions. It forwards the copied string and the int
			/// maxtime.
			/// </summary>
			static IntPtr n_SetApplicationOptions_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_json, int maxtime)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var json = JNIEnv.GetString (native_json, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetApplicationOptions (json, maxtime));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService$Default']/method[@name='setApplicationOptions' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[Register ("setApplicationOptions", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetSetApplicationOptions_Ljava_lang_String_IHandler")]
			public virtual unsafe global::Android.OS.Bundle SetApplicationOptions (string json, int maxtime)
			{
				// String then int, with a Bundle returned. The json text is passed through
				// unparsed.
				const string __id = "setApplicationOptions.(Ljava/lang/String;I)Landroid/os/Bundle;";
				IntPtr native_json = JNIEnv.NewString (json);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_json);
					__args [1] = new JniArgumentValue (maxtime);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle?> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_json);
				}
			}

			/// <summary>
			/// Caches the native delegate for setDefaultValues.
			/// </summary>
			static Delegate GetSetDefaultValues_IHandler ()
			{
				if (cb_setDefaultValues_I == null)
					cb_setDefaultValues_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_SetDefaultValues_I));
				return cb_setDefaultValues_I;
			}

			/// <summary>
			/// Java-to-managed entry for setDefaultValues, which takes a single int.
			/// </summary>
			static IntPtr n_SetDefaultValues_I (IntPtr jnienv, IntPtr native__this, int maxTime)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.SetDefaultValues (maxTime));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService$Default']/method[@name='setDefaultValues' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setDefaultValues", "(I)Landroid/os/Bundle;", "GetSetDefaultValues_IHandler")]
			public virtual unsafe global::Android.OS.Bundle SetDefaultValues (int maxTime)
			{
				// One int in and a Bundle out. The int is the only argument.
				const string __id = "setDefaultValues.(I)Landroid/os/Bundle;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle?> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Caches the native delegate for setMobileData.
			/// </summary>
			static Delegate GetSetMobileData_Ljava_lang_String_IHandler ()
			{
				if (cb_setMobileData_Ljava_lang_String_I == null)
					cb_setMobileData_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_L (n_SetMobileData_Ljava_lang_String_I));
				return cb_setMobileData_Ljava_lang_String_I;
			}

			/// <summary>
			/// Entry from Java for setMobileData. The json reference is borrowed from the caller.
			/// </summary>
			static IntPtr n_SetMobileData_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_json, int maxTime)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var json = JNIEnv.GetString (native_json, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetMobileData (json, maxTime));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService$Default']/method[@name='setMobileData' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[Register ("setMobileData", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetSetMobileData_Ljava_lang_String_IHandler")]
			public virtual unsafe global::Android.OS.Bundle SetMobileData (string json, int maxTime)
			{
				// Same string-then-int form. A local string reference is created before the call
				// and deleted after it.
				const string __id = "setMobileData.(Ljava/lang/String;I)Landroid/os/Bundle;";
				IntPtr native_json = JNIEnv.NewString (json);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_json);
					__args [1] = new JniArgumentValue (maxTime);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle?> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_json);
				}
			}

			/// <summary>
			/// Caches the native delegate for setPoiWarning, which takes a Bundle and an int.
			/// </summary>
			static Delegate GetSetPoiWarning_Landroid_os_Bundle_IHandler ()
			{
				if (cb_setPoiWarning_Landroid_os_Bundle_I == null)
					cb_setPoiWarning_Landroid_os_Bundle_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_L (n_SetPoiWarning_Landroid_os_Bundle_I));
				return cb_setPoiWarning_Landroid_os_Bundle_I;
			}

			/// <summary>
			/// Java-to-managed entry for setPoiWarning. native_poiCategory is a caller-owned Bundle
			/// reference.
			/// </summary>
			static IntPtr n_SetPoiWarning_Landroid_os_Bundle_I (IntPtr jnienv, IntPtr native__this, IntPtr native_poiCategory, int maxTime)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Wraps the category Bundle without taking ownership, as removeFavoriteFromList
				// does.
				var poiCategory = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_poiCategory, JniHandleOwnership.DoNotTransfer);
				// Forwards to the managed SetPoiWarning and returns its Bundle result to Java as a
				// new local reference.
				return JNIEnv.ToLocalJniHandle (__this.SetPoiWarning (poiCategory, maxTime));
			}
		}
	}
}
