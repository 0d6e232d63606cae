/*
 * Connects managed code and the Java IRemoteCyradexService$Default class over JNI in both
 * directions. Each public virtual method packs its arguments into a stack buffer, calls the Java
 * method of the same name by its "name.(signature)" key through the shared _members table, and
 * wraps any returned Bundle as a managed object. The static n_ methods run the other way: Java
 * calls them with raw handles, they find the managed peer and convert the arguments, then call the
 * virtual managed method, so a subclass override takes effect. The Get…Handler methods named in
 * the Register attributes build the delegate for their n_ method on first use and return that
 * cached delegate afterwards.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Aidl {
	public partial interface IRemoteCyradexService : global::Android.OS.IInterface, IJavaObject {

		public partial class Default : global::Java.Lang.Object, global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService {
			/// <summary>
			/// Binds this managed type to the Java class name. Every InvokeVirtual… call below
			/// finds its Java method by the key string passed in, so a key that does not match a
			/// real Java method fails at run time, not at compile time.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/aidl/IRemoteCyradexService$Default", typeof (global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default));

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='unregisterCallback' and count(parameter)=1 and parameter[1][@type='com.cyradex.sdk.aidl.IRemoteServiceCallback']]"
			[global::Android.Runtime.Register ("unregisterCallback", "(Lcom/cyradex/sdk/aidl/IRemoteServiceCallback;)V", "GetUnregisterCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_Handler")]
			public virtual unsafe void UnregisterCallback (global::Com.Cyradex.Sdk.Aidl.IRemoteServiceCallback? cb)
			{
				try {
					// The buffer lives only in this call frame, and its single slot matches the
					// one parameter in the signature.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null callback becomes a zero handle, so Java receives null. The cast to
					// Java.Lang.Object requires cb to be a Java peer; any other implementation of
					// the interface throws InvalidCastException here.
					__args [0] = new JniArgumentValue ((cb == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cb).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("unregisterCallback.(Lcom/cyradex/sdk/aidl/IRemoteServiceCallback;)V", this, __args);
				} finally {
					// Keeps cb reachable until the Java call has returned, so the raw handle
					// stored in __args stays valid throughout the call.
					GC.KeepAlive (cb);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='unloadExternalFile' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
			[global::Android.Runtime.Register ("unloadExternalFile", "(Ljava/lang/String;II)Landroid/os/Bundle;", "GetUnloadExternalFile_Ljava_lang_String_IIHandler")]
			public virtual unsafe global::Android.OS.Bundle? UnloadExternalFile (string? path, int type, int maxtime)
			{
				// Creates a JNI local reference to a Java copy of the string. It has to be
				// released, which the finally block does even when the call throws.
				var native_path = JNIEnv.NewString (path);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [3];
					__args [0] = new JniArgumentValue (native_path);
					// Slot order must follow "(Ljava/lang/String;II)": path goes in slot 0, type
					// in 1 and maxtime in 2. Swapping the two ints still compiles but sends the
					// values to the wrong Java parameters.
					__args [1] = new JniArgumentValue (type);
					__args [2] = new JniArgumentValue (maxtime);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("unloadExternalFile.(Ljava/lang/String;II)Landroid/os/Bundle;", this, __args);
					// TransferLocalRef gives the returned local reference to the managed Bundle
					// wrapper, so no separate DeleteLocalRef is needed for the result.
					return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Only the argument's local reference is freed here. The result's reference
					// already belongs to the wrapper.
					JNIEnv.DeleteLocalRef (native_path);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='unloadGFFile' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[global::Android.Runtime.Register ("unloadGFFile", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetUnloadGFFile_Ljava_lang_String_IHandler")]
			public virtual unsafe global::Android.OS.Bundle? UnloadGFFile (string? path, int maxTime)
			{
				// Follows the same pattern as UnloadExternalFile but with two arguments, so the
				// buffer has two slots to match "(Ljava/lang/String;I)".
				var native_path = JNIEnv.NewString (path);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_path);
					__args [1] = new JniArgumentValue (maxTime);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("unloadGFFile.(Ljava/lang/String;I)Landroid/os/Bundle;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_path);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='unloadGeoFile' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[global::Android.Runtime.Register ("unloadGeoFile", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetUnloadGeoFile_Ljava_lang_String_IHandler")]
			public virtual unsafe global::Android.OS.Bundle? UnloadGeoFile (string? name, int maxTime)
			{
				// The string handle is freed in the finally block, so it is not left behind if the
				// Java call throws.
				var native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_name);
					__args [1] = new JniArgumentValue (maxTime);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("unloadGeoFile.(Ljava/lang/String;I)Landroid/os/Bundle;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='updatePois' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
			[global::Android.Runtime.Register ("updatePois", "(Ljava/lang/String;II)Landroid/os/Bundle;", "GetUpdatePois_Ljava_lang_String_IIHandler")]
			public virtual unsafe global::Android.OS.Bundle? UpdatePois (string? text, int format, int maxTime)
			{
				// Text, format and maxTime fill slots 0, 1 and 2 in the order the signature
				// "(Ljava/lang/String;II)" lists them.
				var native_text = JNIEnv.NewString (text);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [3];
					__args [0] = new JniArgumentValue (native_text);
					__args [1] = new JniArgumentValue (format);
					__args [2] = new JniArgumentValue (maxTime);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("updatePois.(Ljava/lang/String;II)Landroid/os/Bundle;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_text);
				}
			}

			/// <summary>
			/// The Register attribute maps Descriptor onto the Java DESCRIPTOR field.
			/// </summary>
			public static class InterfaceConsts {
				[global::Android.Runtime.Register ("DESCRIPTOR")]
				public const string Descriptor = "com.cyradex.sdk.aidl.IRemoteCyradexService";
			}

#pragma warning disable 0169
			/// <summary>
			/// Java calls into this entry point. It receives raw handles plus primitive ints and
			/// must return a raw handle.
			/// </summary>
			static IntPtr n_TripStart_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_name, int mode, int maxTime)
			{
				// DoNotTransfer is used because the JNI caller still owns native__this. The
				// null-forgiving operator assumes a managed peer exists for that handle.
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Copies the Java string into a managed string without taking ownership of the
				// caller's reference.
				string? name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
				// Virtual dispatch, so an override in a subclass handles the call instead of the
				// Java-forwarding TripStart.
				var __ret = __this.TripStart (name, mode, maxTime);
				// Turns the managed Bundle into a fresh local reference for the Java caller to
				// receive.
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='tripStart' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
			[global::Android.Runtime.Register ("tripStart", "(Ljava/lang/String;II)Landroid/os/Bundle;", "GetTripStart_Ljava_lang_String_IIHandler")]
			public virtual unsafe global::Android.OS.Bundle? TripStart (string? name, int mode, int maxTime)
			{
				// Same outgoing pattern as the other Bundle-returning methods: the name, mode and
				// maxTime map to slots 0 to 2.
				var native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [3];
					__args [0] = new JniArgumentValue (native_name);
					__args [1] = new JniArgumentValue (mode);
					__args [2] = new JniArgumentValue (maxTime);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("tripStart.(Ljava/lang/String;II)Landroid/os/Bundle;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Resolves the handler named in UnloadExternalFile's Register attribute.
			/// </summary>
			static Delegate GetUnloadExternalFile_Ljava_lang_String_IIHandler ()
			{
				// The delegate is built only while the cached field is null and is then reused on
				// later lookups.
				if (cb_unloadExternalFile_Ljava_lang_String_II == null)
					cb_unloadExternalFile_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLII_L (n_UnloadExternalFile_Ljava_lang_String_II));
				return cb_unloadExternalFile_Ljava_lang_String_II;
			}

			/// <summary>
			/// Mirrors the outgoing UnloadExternalFile: the handles are converted here, and the
			/// managed result goes back to Java as a local reference.
			/// </summary>
			static IntPtr n_UnloadExternalFile_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_path, int type, int maxtime)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? path = JNIEnv.GetString (native_path, JniHandleOwnership.DoNotTransfer);
				var __ret = __this.UnloadExternalFile (path, type, maxtime);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Shares the _JniMarshal_PPLI_L delegate type with the UnloadGeoFile handler, because
			/// both Java methods have the shape (String, int) returning Bundle.
			/// </summary>
			static Delegate GetUnloadGFFile_Ljava_lang_String_IHandler ()
			{
				if (cb_unloadGFFile_Ljava_lang_String_I == null)
					cb_unloadGFFile_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_L (n_UnloadGFFile_Ljava_lang_String_I));
				return cb_unloadGFFile_Ljava_lang_String_I;
			}

			/// <summary>
			/// Receives a path handle and one int, calls the virtual UnloadGFFile, and returns its
			/// Bundle as a local handle.
			/// </summary>
			static IntPtr n_UnloadGFFile_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_path, int maxTime)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? path = JNIEnv.GetString (native_path, JniHandleOwnership.DoNotTransfer);
				var __ret = __this.UnloadGFFile (path, maxTime);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// The cache check keeps repeated lookups from building more than one wrapper delegate
			/// for this method.
			/// </summary>
			static Delegate GetUnloadGeoFile_Ljava_lang_String_IHandler ()
			{
				if (cb_unloadGeoFile_Ljava_lang_String_I == null)
					cb_unloadGeoFile_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_L (n_UnloadGeoFile_Ljava_lang_String_I));
				return cb_unloadGeoFile_Ljava_lang_String_I;
			}

			/// <summary>
			/// The name string is copied with DoNotTransfer, so the Java caller keeps ownership of
			/// its reference.
			/// </summary>
			static IntPtr n_UnloadGeoFile_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_name, int maxTime)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
				var __ret = __this.UnloadGeoFile (name, maxTime);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Uses _JniMarshal_PPL_V because unregisterCallback takes one object and returns void.
			/// </summary>
			static Delegate GetUnregisterCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_Handler ()
			{
				if (cb_unregisterCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_ == null)
					cb_unregisterCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_UnregisterCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_));
				return cb_unregisterCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_;
			}

			/// <summary>
			/// Returns void, so no result handle is created on the way back to Java.
			/// </summary>
			static void n_UnregisterCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cb)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Unlike __this, there is no null-forgiving operator here, so cb can be null and
				// is passed on that way.
				var cb = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteServiceCallback> (native_cb, JniHandleOwnership.DoNotTransfer);
				__this.UnregisterCallback (cb);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Shares _JniMarshal_PPLII_L with the UnloadExternalFile handler, because both Java
			/// methods have the shape (String, int, int) returning Bundle.
			/// </summary>
			static Delegate GetUpdatePois_Ljava_lang_String_IIHandler ()
			{
				if (cb_updatePois_Ljava_lang_String_II == null)
					cb_updatePois_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLII_L (n_UpdatePois_Ljava_lang_String_II));
				return cb_updatePois_Ljava_lang_String_II;
			}

			/// <summary>
			/// Converts the text handle, passes format and maxTime through unchanged, and returns
			/// the Bundle from the virtual UpdatePois as a local handle.
			/// </summary>
			static IntPtr n_UpdatePois_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_text, int format, int maxTime)
			{
				global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? text = JNIEnv.GetString (native_text, JniHandleOwnership.DoNotTransfer);
				var __ret = __this.UpdatePois (text, format, maxTime);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169
		}
	}
}
