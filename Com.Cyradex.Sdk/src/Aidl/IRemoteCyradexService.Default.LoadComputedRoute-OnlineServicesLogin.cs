/*
 * Lets managed code call a Java object's Bundle-returning methods, and lets Java call back into
 * managed overrides of those methods. Each Java method has three cooperating members. A static
 * handler getter builds a marshalling delegate on first request and caches it in a cb_ field. A
 * static n_ callback turns incoming JNI handles into managed values and invokes the virtual
 * managed method, which packs its arguments into a stack buffer and invokes the Java method by
 * name and JNI signature through _members. Strings become JNI local references that are released
 * in a finally block, and returned Bundles take over their local reference; the pieces are linked
 * only by the Register attribute's strings, so names and signatures must stay in step.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Aidl;

public partial interface IRemoteCyradexService : global::Android.OS.IInterface {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService.Default']"
	public partial class Default : global::Java.Lang.Object, global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService {

		/// <summary>
		/// Returns the delegate that backs the Java method named in the matching Register
		/// attribute, building it once and storing it in the cb_ field so later requests reuse it.
		/// The cast fixes the native calling shape, which must match the parameter list of the n_
		/// method it wraps.
		/// </summary>
		static Delegate GetLoadComputedRoute_Ljava_lang_String_IIHandler ()
		{
			// The null check takes no lock, so two threads can each build a delegate on first use;
			// both wrap the same static method, so the later assignment only replaces an
			// equivalent value.
			if (cb_loadComputedRoute_Ljava_lang_String_II is null)
				cb_loadComputedRoute_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_L) n_LoadComputedRoute_Ljava_lang_String_II);
			return cb_loadComputedRoute_Ljava_lang_String_II;
		}

		/// <summary>
		/// Entry point when Java invokes loadComputedRoute. The jnienv and native__this pointers
		/// come first, then one value per Java parameter in signature order. It resolves the
		/// managed peer, converts the string and forwards to the virtual method, so a managed
		/// subclass override is what runs.
		/// </summary>
		static IntPtr n_LoadComputedRoute_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_routePath, int wpId, int maxTime)
		{
			// DoNotTransfer leaves the incoming reference owned by the JNI caller, so the wrapper
			// must not release it. The null-forgiving operator assumes the handle always maps to a
			// managed instance.
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Java string is copied into a managed string, and its handle stays with the
			// caller for the same ownership reason.
			string? routePath = Android.Runtime.JNIEnv.GetString (native_routePath, JniHandleOwnership.DoNotTransfer);
			// The managed Bundle goes back to Java as a fresh local reference, which the JNI
			// return path then owns.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.LoadComputedRoute (routePath, wpId, maxTime));
		}

		/// <summary>
		/// The signature reads String, int, int returning Bundle, and the third argument names the
		/// handler getter above. If either string drifts from the Java declaration, lookup by name
		/// and signature no longer matches.
		/// </summary>
		[global::Android.Runtime.Register ("loadComputedRoute", "(Ljava/lang/String;II)Landroid/os/Bundle;", "GetLoadComputedRoute_Ljava_lang_String_IIHandler")]
		public virtual unsafe global::Android.OS.Bundle? LoadComputedRoute (string? routePath, int wpId, int maxTime)
		{
			// The managed string becomes a JNI local reference owned by this method, which is why
			// the finally block deletes it.
			IntPtr native_routePath = JNIEnv.NewString (routePath);
			try {
				// stackalloc keeps the argument buffer on the stack for this call only. Its length
				// equals the Java parameter count (three here), and entries must follow signature
				// order.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_routePath);
				__args [1] = new JniArgumentValue (wpId);
				__args [2] = new JniArgumentValue (maxTime);
				// The key is the Java method name joined to its JNI signature with a dot. _members
				// resolves the method and invokes it on this object's Java peer.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("loadComputedRoute.(Ljava/lang/String;II)Landroid/os/Bundle;", this, __args);
				// TransferLocalRef hands the result's local reference to the new Bundle wrapper,
				// so no separate delete is needed here.
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// This runs even when the Java call throws, so every call frees the string
				// reference it created and repeated calls on one thread do not pile up local
				// references.
				JNIEnv.DeleteLocalRef (native_routePath);
			}
		}

		/// <summary>
		/// Same caching pattern for loadComputedRoute2. The delegate type differs because this
		/// callback receives two object handles and one int, not one object handle and two ints.
		/// </summary>
		static Delegate GetLoadComputedRoute2_Ljava_lang_String_Ljava_lang_String_IHandler ()
		{
			if (cb_loadComputedRoute2_Ljava_lang_String_Ljava_lang_String_I is null)
				cb_loadComputedRoute2_Ljava_lang_String_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLI_L) n_LoadComputedRoute2_Ljava_lang_String_Ljava_lang_String_I);
			return cb_loadComputedRoute2_Ljava_lang_String_Ljava_lang_String_I;
		}

		/// <summary>
		/// Java-side entry for loadComputedRoute2. Both string handles are converted before the
		/// managed call, matching the two nullable string parameters.
		/// </summary>
		static IntPtr n_LoadComputedRoute2_Ljava_lang_String_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_routePath, IntPtr native_jsonParams, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? routePath = Android.Runtime.JNIEnv.GetString (native_routePath, JniHandleOwnership.DoNotTransfer);
			// The second string is converted independently, and the caller keeps ownership of its
			// handle as well.
			string? jsonParams = Android.Runtime.JNIEnv.GetString (native_jsonParams, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.LoadComputedRoute2 (routePath, jsonParams, maxTime));
		}

		[global::Android.Runtime.Register ("loadComputedRoute2", "(Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", "GetLoadComputedRoute2_Ljava_lang_String_Ljava_lang_String_IHandler")]
		public virtual unsafe global::Android.OS.Bundle? LoadComputedRoute2 (string? routePath, string? jsonParams, int maxTime)
		{
			// Two local references are created here, and both are deleted in the finally block.
			// Adding another string parameter means adding a matching NewString and DeleteLocalRef
			// pair.
			IntPtr native_routePath = JNIEnv.NewString (routePath);
			IntPtr native_jsonParams = JNIEnv.NewString (jsonParams);
			try {
				// Three entries: route path at index 0, JSON text at 1 and maxTime at 2, matching
				// (String, String, int).
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_routePath);
				__args [1] = new JniArgumentValue (native_jsonParams);
				__args [2] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("loadComputedRoute2.(Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_routePath);
				JNIEnv.DeleteLocalRef (native_jsonParams);
			}
		}

		/// <summary>
		/// Handler getter for loadExternalFile. It uses the same delegate type as the
		/// loadComputedRoute getter because both callbacks take one string handle and two ints.
		/// </summary>
		static Delegate GetLoadExternalFile_Ljava_lang_String_IIHandler ()
		{
			if (cb_loadExternalFile_Ljava_lang_String_II is null)
				cb_loadExternalFile_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_L) n_LoadExternalFile_Ljava_lang_String_II);
			return cb_loadExternalFile_Ljava_lang_String_II;
		}

		/// <summary>
		/// Java-side entry for loadExternalFile. The type and maxtime ints pass through unchanged,
		/// and only the path needs conversion.
		/// </summary>
		static IntPtr n_LoadExternalFile_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_path, int type, int maxtime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? path = Android.Runtime.JNIEnv.GetString (native_path, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.LoadExternalFile (path, type, maxtime));
		}

		[global::Android.Runtime.Register ("loadExternalFile", "(Ljava/lang/String;II)Landroid/os/Bundle;", "GetLoadExternalFile_Ljava_lang_String_IIHandler")]
		public virtual unsafe global::Android.OS.Bundle? LoadExternalFile (string? path, int type, int maxtime)
		{
			// This is the one reference created by this method, and it is released in the finally
			// block whether or not the call succeeds.
			IntPtr native_path = JNIEnv.NewString (path);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_path);
				__args [1] = new JniArgumentValue (type);
				__args [2] = new JniArgumentValue (maxtime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("loadExternalFile.(Ljava/lang/String;II)Landroid/os/Bundle;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_path);
			}
		}

		/// <summary>
		/// Handler getter for loadGFFile, whose callback takes only a string handle and one int.
		/// </summary>
		static Delegate GetLoadGFFile_Ljava_lang_String_IHandler ()
		{
			if (cb_loadGFFile_Ljava_lang_String_I is null)
				cb_loadGFFile_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_LoadGFFile_Ljava_lang_String_I);
			return cb_loadGFFile_Ljava_lang_String_I;
		}

		/// <summary>
		/// Java-side entry for loadGFFile. It converts the path and forwards it with maxTime to the
		/// virtual method.
		/// </summary>
		static IntPtr n_LoadGFFile_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_path, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? path = Android.Runtime.JNIEnv.GetString (native_path, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.LoadGFFile (path, maxTime));
		}

		[global::Android.Runtime.Register ("loadGFFile", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetLoadGFFile_Ljava_lang_String_IHandler")]
		public virtual unsafe global::Android.OS.Bundle? LoadGFFile (string? path, int maxTime)
		{
			IntPtr native_path = JNIEnv.NewString (path);
			try {
				// Two entries: path at index 0 and maxTime at 1, matching (String, int).
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_path);
				__args [1] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("loadGFFile.(Ljava/lang/String;I)Landroid/os/Bundle;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_path);
			}
		}

		/// <summary>
		/// Handler getter for loadGeoFile. It shares its delegate type with loadComputedRoute2,
		/// since both callbacks take two string handles and one int.
		/// </summary>
		static Delegate GetLoadGeoFile_Ljava_lang_String_Ljava_lang_String_IHandler ()
		{
			if (cb_loadGeoFile_Ljava_lang_String_Ljava_lang_String_I is null)
				cb_loadGeoFile_Ljava_lang_String_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLI_L) n_LoadGeoFile_Ljava_lang_String_Ljava_lang_String_I);
			return cb_loadGeoFile_Ljava_lang_String_Ljava_lang_String_I;
		}

		/// <summary>
		/// name and json are converted separately, and each handle stays owned by the Java caller.
		/// </summary>
		static IntPtr n_LoadGeoFile_Ljava_lang_String_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_name, IntPtr native_json, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? name = Android.Runtime.JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			string? json = Android.Runtime.JNIEnv.GetString (native_json, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.LoadGeoFile (name, json, maxTime));
		}

		[global::Android.Runtime.Register ("loadGeoFile", "(Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", "GetLoadGeoFile_Ljava_lang_String_Ljava_lang_String_IHandler")]
		public virtual unsafe global::Android.OS.Bundle? LoadGeoFile (string? name, string? json, int maxTime)
		{
			IntPtr native_name = JNIEnv.NewString (name);
			// Both strings become local references, and the finally block deletes both once the
			// call returns or throws.
			IntPtr native_json = JNIEnv.NewString (json);
			try {
				// Three entries: name at 0, json at 1 and maxTime at 2, matching (String, String,
				// int).
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_name);
				__args [1] = new JniArgumentValue (native_json);
				__args [2] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("loadGeoFile.(Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
				JNIEnv.DeleteLocalRef (native_json);
			}
		}

		/// <summary>
		/// Handler getter for locationFromAddress, whose callback takes a string handle, two
		/// booleans and an int.
		/// </summary>
		static Delegate GetLocationFromAddress_Ljava_lang_String_ZZIHandler ()
		{
			if (cb_locationFromAddress_Ljava_lang_String_ZZI is null)
				cb_locationFromAddress_Ljava_lang_String_ZZI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZZI_L) n_LocationFromAddress_Ljava_lang_String_ZZI);
			return cb_locationFromAddress_Ljava_lang_String_ZZI;
		}

		/// <summary>
		/// The two bool parameters arrive already converted from JNI booleans, so only the address
		/// needs marshalling.
		/// </summary>
		static IntPtr n_LocationFromAddress_Ljava_lang_String_ZZI (IntPtr jnienv, IntPtr native__this, IntPtr native_address, bool postal, bool valueMatch, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? address = Android.Runtime.JNIEnv.GetString (native_address, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.LocationFromAddress (address, postal, valueMatch, maxTime));
		}

		[global::Android.Runtime.Register ("locationFromAddress", "(Ljava/lang/String;ZZI)Landroid/os/Bundle;", "GetLocationFromAddress_Ljava_lang_String_ZZIHandler")]
		public virtual unsafe global::Android.OS.Bundle? LocationFromAddress (string? address, bool postal, bool valueMatch, int maxTime)
		{
			IntPtr native_address = JNIEnv.NewString (address);
			try {
				// Four entries for (String, boolean, boolean, int): address at 0, postal at 1,
				// valueMatch at 2 and maxTime at 3.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_address);
				__args [1] = new JniArgumentValue (postal);
				__args [2] = new JniArgumentValue (valueMatch);
				__args [3] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("locationFromAddress.(Ljava/lang/String;ZZI)Landroid/os/Bundle;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_address);
			}
		}

		/// <summary>
		/// Handler getter for locationFromAddressEx, which differs from the others by returning an
		/// array.
		/// </summary>
		static Delegate GetLocationFromAddressEx_Ljava_lang_String_ZIHandler ()
		{
			if (cb_locationFromAddressEx_Ljava_lang_String_ZI is null)
				cb_locationFromAddressEx_Ljava_lang_String_ZI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZI_L) n_LocationFromAddressEx_Ljava_lang_String_ZI);
			return cb_locationFromAddressEx_Ljava_lang_String_ZI;
		}

		/// <summary>
		/// Unlike the single-Bundle callbacks, this one hands Java an array of results.
		/// </summary>
		static IntPtr n_LocationFromAddressEx_Ljava_lang_String_ZI (IntPtr jnienv, IntPtr native__this, IntPtr native_address, bool postal, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? address = Android.Runtime.JNIEnv.GetString (native_address, JniHandleOwnership.DoNotTransfer);
			// NewArray builds a Java Bundle array from the managed array and returns its handle to
			// the caller.
			return global::Android.Runtime.JNIEnv.NewArray (__this.LocationFromAddressEx (address, postal, maxTime));
		}

		/// <summary>
		/// The signature ends in [Landroid/os/Bundle;, an array of Bundle, which is why the managed
		/// return type is an array of nullable Bundles.
		/// </summary>
		[global::Android.Runtime.Register ("locationFromAddressEx", "(Ljava/lang/String;ZI)[Landroid/os/Bundle;", "GetLocationFromAddressEx_Ljava_lang_String_ZIHandler")]
		public virtual unsafe global::Android.OS.Bundle?[]? LocationFromAddressEx (string? address, bool postal, int maxTime)
		{
			IntPtr native_address = JNIEnv.NewString (address);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_address);
				__args [1] = new JniArgumentValue (postal);
				__args [2] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("locationFromAddressEx.(Ljava/lang/String;ZI)[Landroid/os/Bundle;", this, __args);
				// GetArray copies the Java array into a managed Bundle array and takes over the
				// returned local reference. The cast is needed because GetArray returns a general
				// array type.
				return (global::Android.OS.Bundle?[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Android.OS.Bundle));
			} finally {
				JNIEnv.DeleteLocalRef (native_address);
			}
		}

		/// <summary>
		/// Handler getter for locationFromAddressEx2, which adds a second boolean to the Ex form.
		/// </summary>
		static Delegate GetLocationFromAddressEx2_Ljava_lang_String_ZZIHandler ()
		{
			if (cb_locationFromAddressEx2_Ljava_lang_String_ZZI is null)
				cb_locationFromAddressEx2_Ljava_lang_String_ZZI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZZI_L) n_LocationFromAddressEx2_Ljava_lang_String_ZZI);
			return cb_locationFromAddressEx2_Ljava_lang_String_ZZI;
		}

		/// <summary>
		/// Same as the Ex callback with an extra fuzzySearch flag. The result again goes back as a
		/// Java array.
		/// </summary>
		static IntPtr n_LocationFromAddressEx2_Ljava_lang_String_ZZI (IntPtr jnienv, IntPtr native__this, IntPtr native_address, bool postal, bool fuzzySearch, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? address = Android.Runtime.JNIEnv.GetString (native_address, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.NewArray (__this.LocationFromAddressEx2 (address, postal, fuzzySearch, maxTime));
		}

		[global::Android.Runtime.Register ("locationFromAddressEx2", "(Ljava/lang/String;ZZI)[Landroid/os/Bundle;", "GetLocationFromAddressEx2_Ljava_lang_String_ZZIHandler")]
		public virtual unsafe global::Android.OS.Bundle?[]? LocationFromAddressEx2 (string? address, bool postal, bool fuzzySearch, int maxTime)
		{
			IntPtr native_address = JNIEnv.NewString (address);
			try {
				// Four entries in (String, boolean, boolean, int) order, with fuzzySearch at index
				// 2.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_address);
				__args [1] = new JniArgumentValue (postal);
				__args [2] = new JniArgumentValue (fuzzySearch);
				__args [3] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("locationFromAddressEx2.(Ljava/lang/String;ZZI)[Landroid/os/Bundle;", this, __args);
				return (global::Android.OS.Bundle?[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Android.OS.Bundle));
			} finally {
				JNIEnv.DeleteLocalRef (native_address);
			}
		}

		/// <summary>
		/// Handler getter for makeUserPoiVisible, where an int precedes the string in the parameter
		/// list.
		/// </summary>
		static Delegate GetMakeUserPoiVisible_ILjava_lang_String_ZIHandler ()
		{
			if (cb_makeUserPoiVisible_ILjava_lang_String_ZI is null)
				cb_makeUserPoiVisible_ILjava_lang_String_ZI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILZI_L) n_MakeUserPoiVisible_ILjava_lang_String_ZI);
			return cb_makeUserPoiVisible_ILjava_lang_String_ZI;
		}

		/// <summary>
		/// The string is the second Java parameter, so categoryId comes before native_category in
		/// this callback's parameters.
		/// </summary>
		static IntPtr n_MakeUserPoiVisible_ILjava_lang_String_ZI (IntPtr jnienv, IntPtr native__this, int categoryId, IntPtr native_category, bool show, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? category = Android.Runtime.JNIEnv.GetString (native_category, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.MakeUserPoiVisible (categoryId, category, show, maxTime));
		}

		[global::Android.Runtime.Register ("makeUserPoiVisible", "(ILjava/lang/String;ZI)Landroid/os/Bundle;", "GetMakeUserPoiVisible_ILjava_lang_String_ZIHandler")]
		public virtual unsafe global::Android.OS.Bundle? MakeUserPoiVisible (int categoryId, string? category, bool show, int maxTime)
		{
			IntPtr native_category = JNIEnv.NewString (category);
			try {
				// The int categoryId goes first at index 0 and the string reference at 1. Swapping
				// them would no longer match (ILjava/lang/String;ZI).
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (categoryId);
				__args [1] = new JniArgumentValue (native_category);
				__args [2] = new JniArgumentValue (show);
				__args [3] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("makeUserPoiVisible.(ILjava/lang/String;ZI)Landroid/os/Bundle;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_category);
			}
		}

		/// <summary>
		/// Handler getter for moveBitmap, whose callback takes four ints.
		/// </summary>
		static Delegate GetMoveBitmap_IIIIHandler ()
		{
			if (cb_moveBitmap_IIII is null)
				cb_moveBitmap_IIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIII_L) n_MoveBitmap_IIII);
			return cb_moveBitmap_IIII;
		}

		/// <summary>
		/// All four arguments are ints, so the only conversion needed is the peer lookup.
		/// </summary>
		static IntPtr n_MoveBitmap_IIII (IntPtr jnienv, IntPtr native__this, int bitmapId, int x, int y, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.MoveBitmap (bitmapId, x, y, maxTime));
		}

		[global::Android.Runtime.Register ("moveBitmap", "(IIII)Landroid/os/Bundle;", "GetMoveBitmap_IIIIHandler")]
		public virtual unsafe global::Android.OS.Bundle? MoveBitmap (int bitmapId, int x, int y, int maxTime)
		{
			// There is no try/finally here: every argument is a primitive copied into the buffer,
			// so there are no local references to free.
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (bitmapId);
			__args [1] = new JniArgumentValue (x);
			__args [2] = new JniArgumentValue (y);
			__args [3] = new JniArgumentValue (maxTime);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("moveBitmap.(IIII)Landroid/os/Bundle;", this, __args);
			return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Handler getter for navigateToAddress, whose callback takes a string handle, a boolean
		/// and two ints.
		/// </summary>
		static Delegate GetNavigateToAddress_Ljava_lang_String_ZIIHandler ()
		{
			if (cb_navigateToAddress_Ljava_lang_String_ZII is null)
				cb_navigateToAddress_Ljava_lang_String_ZII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZII_L) n_NavigateToAddress_Ljava_lang_String_ZII);
			return cb_navigateToAddress_Ljava_lang_String_ZII;
		}

		/// <summary>
		/// Java-side entry for navigateToAddress. Only the address is converted; postal, flags and
		/// maxTime pass straight through.
		/// </summary>
		static IntPtr n_NavigateToAddress_Ljava_lang_String_ZII (IntPtr jnienv, IntPtr native__this, IntPtr native_address, bool postal, int flags, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? address = Android.Runtime.JNIEnv.GetString (native_address, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.NavigateToAddress (address, postal, flags, maxTime));
		}

		[global::Android.Runtime.Register ("navigateToAddress", "(Ljava/lang/String;ZII)Landroid/os/Bundle;", "GetNavigateToAddress_Ljava_lang_String_ZIIHandler")]
		public virtual unsafe global::Android.OS.Bundle? NavigateToAddress (string? address, bool postal, int flags, int maxTime)
		{
			IntPtr native_address = JNIEnv.NewString (address);
			try {
				// Four entries for (String, boolean, int, int), with flags at index 2 as a plain
				// int.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_address);
				__args [1] = new JniArgumentValue (postal);
				__args [2] = new JniArgumentValue (flags);
				__args [3] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("navigateToAddress.(Ljava/lang/String;ZII)Landroid/os/Bundle;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_address);
			}
		}

		/// <summary>
		/// Handler getter for onMenuCommand, whose callback takes three ints.
		/// </summary>
		static Delegate GetOnMenuCommand_IIIHandler ()
		{
			if (cb_onMenuCommand_III is null)
				cb_onMenuCommand_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIII_L) n_OnMenuCommand_III);
			return cb_onMenuCommand_III;
		}

		/// <summary>
		/// Ints only: id, subId and maxTime pass straight through to the virtual method.
		/// </summary>
		static IntPtr n_OnMenuCommand_III (IntPtr jnienv, IntPtr native__this, int id, int subId, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.OnMenuCommand (id, subId, maxTime));
		}

		[global::Android.Runtime.Register ("onMenuCommand", "(III)Landroid/os/Bundle;", "GetOnMenuCommand_IIIHandler")]
		public virtual unsafe global::Android.OS.Bundle? OnMenuCommand (int id, int subId, int maxTime)
		{
			// As in MoveBitmap, only primitives are passed, so no reference cleanup is needed.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (id);
			__args [1] = new JniArgumentValue (subId);
			__args [2] = new JniArgumentValue (maxTime);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("onMenuCommand.(III)Landroid/os/Bundle;", this, __args);
			return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Handler getter for onlineServicesLogin. It shares its delegate type with the other
		/// two-string, one-int callbacks.
		/// </summary>
		static Delegate GetOnlineServicesLogin_Ljava_lang_String_Ljava_lang_String_IHandler ()
		{
			if (cb_onlineServicesLogin_Ljava_lang_String_Ljava_lang_String_I is null)
				cb_onlineServicesLogin_Ljava_lang_String_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLI_L) n_OnlineServicesLogin_Ljava_lang_String_Ljava_lang_String_I);
			return cb_onlineServicesLogin_Ljava_lang_String_Ljava_lang_String_I;
		}

		/// <summary>
		/// Both username and password are copied into managed strings before the virtual call, and
		/// the caller keeps ownership of both handles.
		/// </summary>
		static IntPtr n_OnlineServicesLogin_Ljava_lang_String_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_username, IntPtr native_password, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? username = Android.Runtime.JNIEnv.GetString (native_username, JniHandleOwnership.DoNotTransfer);
			string? password = Android.Runtime.JNIEnv.GetString (native_password, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.OnlineServicesLogin (username, password, maxTime));
		}

		[global::Android.Runtime.Register ("onlineServicesLogin", "(Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", "GetOnlineServicesLogin_Ljava_lang_String_Ljava_lang_String_IHandler")]
		public virtual unsafe global::Android.OS.Bundle? OnlineServicesLogin (string? username, string? password, int maxTime)
		{
			// Each credential string gets its own local reference, and both are released in the
			// finally block after the Java call.
			IntPtr native_username = JNIEnv.NewString (username);
			IntPtr native_password = JNIEnv.NewString (password);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_username);
				__args [1] = new JniArgumentValue (native_password);
				__args [2] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("onlineServicesLogin.(Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_username);
				JNIEnv.DeleteLocalRef (native_password);
			}
		}

		/// <summary>
		/// Builds the delegate for n_OnlineServicesSettings_I on first call and returns the cached
		/// one afterwards, like the other handler getters.
		/// </summary>
		static Delegate GetOnlineServicesSettings_IHandler ()
		{
			if (cb_onlineServicesSettings_I is null)
				cb_onlineServicesSettings_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_OnlineServicesSettings_I);
			return cb_onlineServicesSettings_I;
		}
	}
}
