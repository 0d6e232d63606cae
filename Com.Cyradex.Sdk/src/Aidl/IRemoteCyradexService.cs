/*
 * Lets managed code call a Java object that implements com.cyradex.sdk.aidl.IRemoteCyradexService
 * through JNI, and lets Java call back into managed implementations. The constructor checks the
 * handle against the interface's Java class, then keeps a global reference to the object's
 * concrete class. Each managed method or property uses that class to look up its Java method ID on
 * first use and caches the ID on the instance. It then converts managed arguments to JNI values,
 * makes the call, wraps the returned Bundle, and deletes the local references it created. The
 * static n_ methods handle the reverse direction, and each Get…Handler method builds and caches
 * the delegate that wraps one of them.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Aidl
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']"
	[Register ("com/cyradex/sdk/aidl/IRemoteCyradexService", DoNotGenerateAcw=true)]
	internal partial class IRemoteCyradexServiceInvoker : global::Java.Lang.Object, global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService {

		/// <summary>
		/// Global reference to the wrapped object's runtime class, not the interface class. It is
		/// set once in the constructor, serves every GetMethodID lookup and ThresholdClass, and is
		/// reset to zero by Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// The interface's Java class, read from the shared peer members; Validate uses it to test
		/// incoming handles.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Every instance of this type returns the same member table.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Reports the concrete runtime class held in class_ref, so the base Java.Lang.Object
			// works against the actual class of the wrapped object.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Pairs ThresholdClass with the managed peer type recorded in the member table.
			get { return _members.ManagedPeerType; }
		}

		public static global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			// Hands the handle and ownership flag to Java.Lang.Object.GetObject; transfer decides
			// whether the caller's JNI reference is consumed by the call.
			return global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Validate runs inside the base-constructor argument, so a handle of the wrong Java
			// type throws before the base object or class_ref is set up. The message names the
			// object's real class to help diagnose the mismatch.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException ($"Unable to convert instance of type '{JNIEnv.GetClassNameFromInstance (handle)}' to type 'com.cyradex.sdk.aidl.IRemoteCyradexService'.");
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check together with the reset on the next line makes a second Dispose skip
			// DeleteGlobalRef instead of releasing the same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			// The class reference is released before base disposal, while the instance's own state
			// is still intact.
			base.Dispose (disposing);
		}

		public IRemoteCyradexServiceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that stays valid only in the current JNI
			// frame, so it is promoted to a global reference below before being kept in a field.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// The local reference is no longer needed once the global reference exists; deleting
			// it keeps local references from piling up on threads that create many invokers.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Static, so a single wrapper delegate serves every instance; it stays null until
		/// GetIsAppRunningHandler first runs.
		/// </summary>
		static Delegate? cb_isAppRunning;
#pragma warning disable 0169
		static Delegate GetIsAppRunningHandler ()
		{
			// Lazy creation: the first call wraps n_IsAppRunning with
			// JNINativeWrapper.CreateDelegate, and later calls return the cached delegate.
			if (cb_isAppRunning is null)
				cb_isAppRunning = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAppRunning);
			return cb_isAppRunning;
		}

		static bool n_IsAppRunning (IntPtr jnienv, IntPtr native__this)
		{
			// Java-to-managed path: native__this is resolved to its managed implementation with
			// DoNotTransfer, so the caller keeps ownership of that reference and nothing is
			// released here.
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsAppRunning;
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache of the Java method ID; zero means it has not been looked up yet.
		/// </summary>
		IntPtr id_isAppRunning;
		public bool IsAppRunning {
			get {
				if (id_isAppRunning == IntPtr.Zero)
					id_isAppRunning = JNIEnv.GetMethodID (class_ref, "isAppRunning", "()Z");
				// CallBooleanMethod returns the Java boolean directly as a bool, so no reference
				// needs to be freed.
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isAppRunning);
			}
		}

		static Delegate? cb_isRunning;
#pragma warning disable 0169
		static Delegate GetIsRunningHandler ()
		{
			if (cb_isRunning is null)
				cb_isRunning = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsRunning);
			return cb_isRunning;
		}

		static bool n_IsRunning (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed IsRunning property, which corresponds to the Java method
			// isRunning rather than isAppRunning.
			return __this.IsRunning;
		}
#pragma warning restore 0169

		IntPtr id_isRunning;
		public bool IsRunning {
			get {
				if (id_isRunning == IntPtr.Zero)
					id_isRunning = JNIEnv.GetMethodID (class_ref, "isRunning", "()Z");
				return JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_isRunning);
			}
		}

		static Delegate? cb_addBitmapToMap_Ljava_lang_String_III;
#pragma warning disable 0169
		static Delegate GetAddBitmapToMap_Ljava_lang_String_IIIHandler ()
		{
			// The delegate type lists JNIEnv, this, the String handle and three ints, and returns
			// a handle for the Bundle. This order matches the Java signature
			// (Ljava/lang/String;III).
			if (cb_addBitmapToMap_Ljava_lang_String_III is null)
				cb_addBitmapToMap_Ljava_lang_String_III = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int, int, IntPtr>) n_AddBitmapToMap_Ljava_lang_String_III);
			return cb_addBitmapToMap_Ljava_lang_String_III;
		}

		static IntPtr n_AddBitmapToMap_Ljava_lang_String_III (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, int p3)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Java string is copied into a managed string without taking ownership of
			// native_p0, which still belongs to the Java caller.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed Bundle into a fresh local reference returned to
			// Java; the trailing ! only silences the nullable warning.
			return JNIEnv.ToLocalJniHandle (__this.AddBitmapToMap (p0, p1, p2, p3))!;
		}
#pragma warning restore 0169

		IntPtr id_addBitmapToMap_Ljava_lang_String_III;
		public unsafe global::Android.OS.Bundle? AddBitmapToMap (string? p0, int p1, int p2, int p3)
		{
			if (id_addBitmapToMap_Ljava_lang_String_III == IntPtr.Zero)
				id_addBitmapToMap_Ljava_lang_String_III = JNIEnv.GetMethodID (class_ref, "addBitmapToMap", "(Ljava/lang/String;III)Landroid/os/Bundle;");
			// Creates a Java string and a local reference that this method owns until the
			// DeleteLocalRef after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The array size, 4, matches the four Java parameters. Slot 0 holds the string
			// reference and slots 1 to 3 hold p1, p2 and p3 in declaration order.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			// CallObjectMethod yields a local reference to the returned Bundle. TransferLocalRef
			// hands that reference to the managed wrapper, so it is not deleted here.
			global::Android.OS.Bundle? __ret = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_addBitmapToMap_Ljava_lang_String_III, __args), JniHandleOwnership.TransferLocalRef);
			// The string is freed only after the call returns, because Java reads it during the
			// call.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static Delegate? cb_addEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_II;
#pragma warning disable 0169
		static Delegate GetAddEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_IIHandler ()
		{
			if (cb_addEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_II is null)
				cb_addEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int, int, IntPtr>) n_AddEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_II);
			return cb_addEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_II;
		}

		static IntPtr n_AddEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, int p3)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The incoming Bundle is wrapped with DoNotTransfer, so the managed object refers to
			// the caller's Java Bundle and does not take ownership of its reference.
			global::Android.OS.Bundle? p1 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The managed result becomes a new local reference for the Java caller, just as in the
			// AddBitmapToMap callback.
			return JNIEnv.ToLocalJniHandle (__this.AddEntryToItinerary (p0, p1, p2, p3))!;
		}
#pragma warning restore 0169

		IntPtr id_addEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_II;
		public unsafe global::Android.OS.Bundle? AddEntryToItinerary (string? p0, global::Android.OS.Bundle? p1, int p2, int p3)
		{
			if (id_addEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_II == IntPtr.Zero)
				id_addEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_II = JNIEnv.GetMethodID (class_ref, "addEntryToItinerary", "(Ljava/lang/String;Landroid/os/Bundle;II)Landroid/os/Bundle;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (native_p0);
			// A null Bundle is passed as IntPtr.Zero. A non-null one passes its existing Handle,
			// so no new reference is created for it and only native_p0 is deleted afterward.
			__args [1] = new JValue ((object?) p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			// The returned Bundle reference is handed to its managed wrapper in the same way as
			// AddBitmapToMap.
			global::Android.OS.Bundle? __ret = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_addEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_II, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static Delegate? cb_addItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_I;
#pragma warning disable 0169
		static Delegate GetAddItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_IHandler ()
		{
			if (cb_addItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_I is null)
				cb_addItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int, IntPtr>) n_AddItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_I);
			return cb_addItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_I;
		}

		static IntPtr n_AddItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetArray copies the Java Bundle[] into a managed array, so the managed
			// implementation works on a copy and not on the Java array itself.
			global::Android.OS.Bundle?[]? p0 = (global::Android.OS.Bundle?[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (global::Android.OS.Bundle));
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// The result handle is captured before the copy-back, so writes to the array cannot
			// affect which Bundle is returned.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.AddItinerary (p0, p1, p2))!;
			// Copies the managed array's elements back into the Java array, so element
			// replacements made by the implementation reach the Java caller. A null array skips
			// this step.
			if (p0 != null) JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_addItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_I;
		public unsafe global::Android.OS.Bundle? AddItinerary (global::Android.OS.Bundle?[]? p0, string? p1, int p2)
		{
			if (id_addItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_I == IntPtr.Zero)
				id_addItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "addItinerary", "([Landroid/os/Bundle;Ljava/lang/String;I)Landroid/os/Bundle;");
			// NewArray builds a Java array from the managed elements. With two Bundles, for
			// example, slot 0 refers to a two-element Java array.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (p2);
			// The call completes and its result is wrapped before any copy-back, so the returned
			// Bundle does not depend on the array contents afterward.
			global::Android.OS.Bundle? __ret = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_addItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_I, __args), JniHandleOwnership.TransferLocalRef);
			if (p0 != null) {
				// Changes Java made to the array elements are copied back into p0, so the caller
				// sees them in the array it passed in. Both the copy-back and the deletion of
				// native_p0 happen only when p0 is not null.
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			// The string's local reference is deleted whether or not an array was passed.
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		static Delegate? cb_addJsonItinerary_Ljava_lang_String_Ljava_lang_String_I;
#pragma warning disable 0169
		static Delegate GetAddJsonItinerary_Ljava_lang_String_Ljava_lang_String_IHandler ()
		{
			if (cb_addJsonItinerary_Ljava_lang_String_Ljava_lang_String_I is null)
				cb_addJsonItinerary_Ljava_lang_String_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int, IntPtr>) n_AddJsonItinerary_Ljava_lang_String_Ljava_lang_String_I);
			return cb_addJsonItinerary_Ljava_lang_String_Ljava_lang_String_I;
		}

		static IntPtr n_AddJsonItinerary_Ljava_lang_String_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Both strings are converted without taking ownership; the Java caller keeps both
			// references.
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AddJsonItinerary (p0, p1, p2))!;
		}
#pragma warning restore 0169

		IntPtr id_addJsonItinerary_Ljava_lang_String_Ljava_lang_String_I;
		public unsafe global::Android.OS.Bundle? AddJsonItinerary (string? p0, string? p1, int p2)
		{
			if (id_addJsonItinerary_Ljava_lang_String_Ljava_lang_String_I == IntPtr.Zero)
				id_addJsonItinerary_Ljava_lang_String_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "addJsonItinerary", "(Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (p2);
			global::Android.OS.Bundle? __ret = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_addJsonItinerary_Ljava_lang_String_Ljava_lang_String_I, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			// Both string references created above are deleted after the call, one per NewString,
			// so neither stays behind in the current JNI frame.
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		static Delegate? cb_addMapCorrectionEvents_Ljava_lang_String_I;
#pragma warning disable 0169
		static Delegate GetAddMapCorrectionEvents_Ljava_lang_String_IHandler ()
		{
			if (cb_addMapCorrectionEvents_Ljava_lang_String_I is null)
				cb_addMapCorrectionEvents_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_AddMapCorrectionEvents_Ljava_lang_String_I);
			return cb_addMapCorrectionEvents_Ljava_lang_String_I;
		}

		static IntPtr n_AddMapCorrectionEvents_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Converts the string and the managed result in the same way as the other
			// single-string callbacks above.
			return JNIEnv.ToLocalJniHandle (__this.AddMapCorrectionEvents (p0, p1))!;
		}
#pragma warning restore 0169

		IntPtr id_addMapCorrectionEvents_Ljava_lang_String_I;

		/// <summary>
		/// Each pair below follows the naming scheme of the members above: a static cb_ delegate
		/// slot and a per-instance id_ method-ID slot, where the name suffix encodes the Java
		/// parameter list. For example, _Ljava_lang_String_III above corresponds to
		/// (Ljava/lang/String;III), so a member added under a given name must use the matching JNI
		/// signature.
		/// </summary>
		static Delegate? cb_addPoi_Landroid_os_Bundle_I;
		IntPtr id_addPoi_Landroid_os_Bundle_I;
		static Delegate? cb_addPoiCategory_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I;
		IntPtr id_addPoiCategory_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I;
		static Delegate? cb_addStopOffPointToHistory_Landroid_os_Bundle_I;
		IntPtr id_addStopOffPointToHistory_Landroid_os_Bundle_I;
		static Delegate? cb_addStopOffPointsToFavorites_Landroid_os_Bundle_I;
		IntPtr id_addStopOffPointsToFavorites_Landroid_os_Bundle_I;
		static Delegate? cb_addTMCEvent_Landroid_os_Bundle_I;
		IntPtr id_addTMCEvent_Landroid_os_Bundle_I;
		static Delegate? cb_bringApplicationToBackground;
		IntPtr id_bringApplicationToBackground;
		static Delegate? cb_calculateRoute_Ljava_lang_String_I;
		IntPtr id_calculateRoute_Ljava_lang_String_I;
		static Delegate? cb_changeApplicationOptions_Landroid_os_Bundle_I;
		IntPtr id_changeApplicationOptions_Landroid_os_Bundle_I;
		static Delegate? cb_clearMapCorrectionEvents_I;
		IntPtr id_clearMapCorrectionEvents_I;
		static Delegate? cb_clearTMCTable_I;
		IntPtr id_clearTMCTable_I;
		static Delegate? cb_closeDialogs_I;
		IntPtr id_closeDialogs_I;
		static Delegate? cb_deleteEntryInItinerary_Ljava_lang_String_II;
		IntPtr id_deleteEntryInItinerary_Ljava_lang_String_II;
		static Delegate? cb_deleteItinerary_Ljava_lang_String_I;
		IntPtr id_deleteItinerary_Ljava_lang_String_I;
		static Delegate? cb_deletePoi_Landroid_os_Bundle_I;
		IntPtr id_deletePoi_Landroid_os_Bundle_I;
		static Delegate? cb_deletePoiCategory_Ljava_lang_String_Ljava_lang_String_I;
		IntPtr id_deletePoiCategory_Ljava_lang_String_Ljava_lang_String_I;
		static Delegate? cb_disableExternalGpsInput_I;
		IntPtr id_disableExternalGpsInput_I;
		static Delegate? cb_enableExternalGpsInput_I;
		IntPtr id_enableExternalGpsInput_I;
		static Delegate? cb_endApplication_I;
		IntPtr id_endApplication_I;
		static Delegate? cb_errorReport_I;
		IntPtr id_errorReport_I;
		static Delegate? cb_findNearbyPoi_ILjava_lang_String_III;
		IntPtr id_findNearbyPoi_ILjava_lang_String_III;
		static Delegate? cb_findNearbyPoiList_ILjava_lang_String_IIII;
		IntPtr id_findNearbyPoiList_ILjava_lang_String_IIII;
		static Delegate? cb_flashMessage_Ljava_lang_String_I;
		IntPtr id_flashMessage_Ljava_lang_String_I;
		static Delegate? cb_getActualGpsPosition_ZI;
		IntPtr id_getActualGpsPosition_ZI;
		static Delegate? cb_getAddressList_Ljava_lang_String_ZII;
		IntPtr id_getAddressList_Ljava_lang_String_ZII;
		static Delegate? cb_getApplicationOptions_I;
		IntPtr id_getApplicationOptions_I;
		static Delegate? cb_getApplicationVersion_I;
		IntPtr id_getApplicationVersion_I;
		static Delegate? cb_getCoordinatesFromOffset_Ljava_lang_String_JI;
		IntPtr id_getCoordinatesFromOffset_Ljava_lang_String_JI;
		static Delegate? cb_getCurrentSpeedLimit_I;
		IntPtr id_getCurrentSpeedLimit_I;
		static Delegate? cb_getFavoritesList_ZI;
		IntPtr id_getFavoritesList_ZI;
		static Delegate? cb_getHistoryList_ZI;
		IntPtr id_getHistoryList_ZI;
		static Delegate? cb_getItineraryList_Ljava_lang_String_I;
		IntPtr id_getItineraryList_Ljava_lang_String_I;
		/// <summary>
		/// Here the suffix marks an array parameter, _array, without naming its element type,
		/// unlike arrayLandroid_os_Bundle_ on AddItinerary; the element type has to come from the
		/// Java signature.
		/// </summary>
		static Delegate? cb_getLocationAddressInfo_arrayII;
		IntPtr id_getLocationAddressInfo_arrayII;
		static Delegate? cb_getLocationRoadInfo_arrayII;
		IntPtr id_getLocationRoadInfo_arrayII;
		static Delegate? cb_getMapCorrectionEvents_I;
		IntPtr id_getMapCorrectionEvents_I;
		static Delegate? cb_getMapVersion_Ljava_lang_String_I;
		IntPtr id_getMapVersion_Ljava_lang_String_I;
		static Delegate? cb_getMobileData_I;
		IntPtr id_getMobileData_I;
		static Delegate? cb_getNextInstruction_I;
		IntPtr id_getNextInstruction_I;
		static Delegate? cb_getPoiCategoryList_I;
		IntPtr id_getPoiCategoryList_I;
		static Delegate? cb_getPoiList_Ljava_lang_String_ZI;
		IntPtr id_getPoiList_Ljava_lang_String_ZI;
		static Delegate? cb_getPoiOnRoute_IIIII;
		IntPtr id_getPoiOnRoute_IIIII;
		static Delegate? cb_getRoute_III;
		IntPtr id_getRoute_III;
		static Delegate? cb_getRouteInfo_ZI;
		IntPtr id_getRouteInfo_ZI;
		static Delegate? cb_getRouteStatus_I;
		IntPtr id_getRouteStatus_I;
		static Delegate? cb_getUniqueDeviceId_I;
		IntPtr id_getUniqueDeviceId_I;
		static Delegate? cb_goOnline_ZI;
		IntPtr id_goOnline_ZI;
		static Delegate? cb_gpsSwitchOn_ZI;
		IntPtr id_gpsSwitchOn_ZI;
		static Delegate? cb_highlightPoi_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayII;
		IntPtr id_highlightPoi_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayII;
		static Delegate? cb_importFile_Ljava_lang_String_Ljava_lang_String_Z;
		IntPtr id_importFile_Ljava_lang_String_Ljava_lang_String_Z;
		static Delegate? cb_isApplicationInForeground_I;
		IntPtr id_isApplicationInForeground_I;
		static Delegate? cb_isApplicationRunning_I;
		IntPtr id_isApplicationRunning_I;
		static Delegate? cb_loadComputedRoute_Ljava_lang_String_II;
		IntPtr id_loadComputedRoute_Ljava_lang_String_II;
		static Delegate? cb_loadComputedRoute2_Ljava_lang_String_Ljava_lang_String_I;
		IntPtr id_loadComputedRoute2_Ljava_lang_String_Ljava_lang_String_I;
		static Delegate? cb_loadExternalFile_Ljava_lang_String_II;
		IntPtr id_loadExternalFile_Ljava_lang_String_II;
		static Delegate? cb_loadGFFile_Ljava_lang_String_I;
		IntPtr id_loadGFFile_Ljava_lang_String_I;
		static Delegate? cb_loadGeoFile_Ljava_lang_String_Ljava_lang_String_I;
		IntPtr id_loadGeoFile_Ljava_lang_String_Ljava_lang_String_I;
		static Delegate? cb_locationFromAddress_Ljava_lang_String_ZZI;
		IntPtr id_locationFromAddress_Ljava_lang_String_ZZI;
		static Delegate? cb_locationFromAddressEx_Ljava_lang_String_ZI;
		IntPtr id_locationFromAddressEx_Ljava_lang_String_ZI;
		static Delegate? cb_locationFromAddressEx2_Ljava_lang_String_ZZI;
		IntPtr id_locationFromAddressEx2_Ljava_lang_String_ZZI;
		static Delegate? cb_makeUserPoiVisible_ILjava_lang_String_ZI;
		IntPtr id_makeUserPoiVisible_ILjava_lang_String_ZI;
		static Delegate? cb_moveBitmap_IIII;
		IntPtr id_moveBitmap_IIII;
		static Delegate? cb_navigateToAddress_Ljava_lang_String_ZII;
		IntPtr id_navigateToAddress_Ljava_lang_String_ZII;
		static Delegate? cb_onMenuCommand_III;
		IntPtr id_onMenuCommand_III;
		static Delegate? cb_onlineServicesLogin_Ljava_lang_String_Ljava_lang_String_I;
		IntPtr id_onlineServicesLogin_Ljava_lang_String_Ljava_lang_String_I;
		static Delegate? cb_onlineServicesSettings_I;
		IntPtr id_onlineServicesSettings_I;
		static Delegate? cb_optimizeRoute_I;
		IntPtr id_optimizeRoute_I;
		static Delegate? cb_playSoundTTS_Ljava_lang_String_I;
		IntPtr id_playSoundTTS_Ljava_lang_String_I;
		/// <summary>
		/// The suffix spells a parameter of the interface type
		/// com.cyradex.sdk.aidl.IRemoteServiceCallback; the trailing underscore stands for the ';'
		/// that ends a class name in JNI signatures.
		/// </summary>
		static Delegate? cb_registerCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_;
		IntPtr id_registerCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_;
		static Delegate? cb_reloadExternalFiles_I;
		IntPtr id_reloadExternalFiles_I;
		static Delegate? cb_removeBitmap_II;
		IntPtr id_removeBitmap_II;
		static Delegate? cb_removeFavoriteFromList_Landroid_os_Bundle_I;
		IntPtr id_removeFavoriteFromList_Landroid_os_Bundle_I;
		static Delegate? cb_removeTMCEvent_II;
		IntPtr id_removeTMCEvent_II;
		static Delegate? cb_resetMobileData_I;
		IntPtr id_resetMobileData_I;
		static Delegate? cb_saveComputedRoute_Ljava_lang_String_I;
		IntPtr id_saveComputedRoute_Ljava_lang_String_I;
		static Delegate? cb_searchLocation_Ljava_lang_String_I;
		IntPtr id_searchLocation_Ljava_lang_String_I;
		static Delegate? cb_selfTest_Ljava_lang_String_I;
		IntPtr id_selfTest_Ljava_lang_String_I;
		/// <summary>
		/// The suffix shows a single String parameter with no trailing int, unlike most neighboring
		/// names.
		/// </summary>
		static Delegate? cb_sendGpsData_Ljava_lang_String_;
		IntPtr id_sendGpsData_Ljava_lang_String_;
		static Delegate? cb_setApplicationOptions_Ljava_lang_String_I;
		IntPtr id_setApplicationOptions_Ljava_lang_String_I;
		static Delegate? cb_setDefaultValues_I;
		IntPtr id_setDefaultValues_I;
		static Delegate? cb_setMobileData_Ljava_lang_String_I;
		IntPtr id_setMobileData_Ljava_lang_String_I;
		static Delegate? cb_setPoiWarning_Landroid_os_Bundle_I;
		IntPtr id_setPoiWarning_Landroid_os_Bundle_I;
		static Delegate? cb_setRoute_Ljava_lang_String_II;
		IntPtr id_setRoute_Ljava_lang_String_II;
		static Delegate? cb_showBitmap_IZI;
		IntPtr id_showBitmap_IZI;
		static Delegate? cb_showCoordinatesOnMap_arrayIII;
		IntPtr id_showCoordinatesOnMap_arrayIII;
		static Delegate? cb_showDialog_II;
		IntPtr id_showDialog_II;
		static Delegate? cb_showHierarchyDialog_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZI;
		IntPtr id_showHierarchyDialog_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZI;
		static Delegate? cb_showMessage_Ljava_lang_String_IZI;
		IntPtr id_showMessage_Ljava_lang_String_IZI;
		static Delegate? cb_showRectangleOnMap_arrayII;
		IntPtr id_showRectangleOnMap_arrayII;
		static Delegate? cb_skipNextWaypoint_I;
		IntPtr id_skipNextWaypoint_I;
		static Delegate? cb_soundMutex_Z;
		IntPtr id_soundMutex_Z;
		static Delegate? cb_startNavi_Z;
		IntPtr id_startNavi_Z;
		static Delegate? cb_startNavigation_Landroid_os_Bundle_IZI;
		IntPtr id_startNavigation_Landroid_os_Bundle_IZI;
		static Delegate? cb_stopNavigation_I;
		IntPtr id_stopNavigation_I;
		static Delegate? cb_switchMap_Ljava_lang_String_I;
		IntPtr id_switchMap_Ljava_lang_String_I;
		static Delegate? cb_tripAddUserEvent_Ljava_lang_String_II;
		IntPtr id_tripAddUserEvent_Ljava_lang_String_II;
		static Delegate? cb_tripEnd_I;
		IntPtr id_tripEnd_I;
		static Delegate? cb_tripStart_Ljava_lang_String_II;
		IntPtr id_tripStart_Ljava_lang_String_II;
		static Delegate? cb_unloadExternalFile_Ljava_lang_String_II;
		IntPtr id_unloadExternalFile_Ljava_lang_String_II;
		static Delegate? cb_unloadGFFile_Ljava_lang_String_I;
		IntPtr id_unloadGFFile_Ljava_lang_String_I;
		static Delegate? cb_unloadGeoFile_Ljava_lang_String_I;
		IntPtr id_unloadGeoFile_Ljava_lang_String_I;
		static Delegate? cb_unregisterCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_;
		IntPtr id_unregisterCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_;
		static Delegate? cb_updatePois_Ljava_lang_String_II;
		IntPtr id_updatePois_Ljava_lang_String_II;
		/// <summary>
		/// No suffix, which in this scheme means no parameters, as with isAppRunning and isRunning.
		/// </summary>
		static Delegate? cb_asBinder;
		IntPtr id_asBinder;
	}
}
