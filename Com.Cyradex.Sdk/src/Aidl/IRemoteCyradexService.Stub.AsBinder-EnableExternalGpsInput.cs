/*
 * Binds a Java Binder stub for a remote service interface to C#: Stub subclasses
 * Android.OS.Binder, its virtual methods call the Java implementations through JNI, and its static
 * n_ methods bring calls from Java back into managed overrides. Each Get...Handler builds its
 * marshaling delegate on first use and caches it in a static cb_ field. The matching n_ method
 * finds the managed Stub for the Java this reference, converts JNI handles to strings, Bundles,
 * Parcels or arrays, calls the virtual managed method, and returns the result as a new local JNI
 * reference. Every member uses the shared _members table to find the Java class and its methods.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Aidl;

public partial interface IRemoteCyradexService : global::Android.OS.IInterface {

	public abstract partial class Stub : global::Android.OS.Binder, global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService {

		/// <summary>
		/// Returns the JNI class handle held by _members. The new modifier hides Binder's
		/// class_ref, so code in this type resolves to the stub's Java class rather than to
		/// Binder's.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Exposes the same _members table to the base Java.Lang.Object machinery, so its method
		/// and field lookups use this class's Java type and member IDs instead of Binder's.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "It is never safe to trim Activation & the JNI Marshaler code")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The Java class and managed type returned here let the base Java.Lang.Object logic tell
		/// whether an instance is exactly this bound type or a managed subclass of it. Both come
		/// from _members, so they stay consistent with class_ref and JniPeerMembers.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists rather than creating one. transfer says whether
		/// the new wrapper takes over javaReference (and later releases it) or only borrows it. The
		/// runtime uses this path when Java hands it an instance that has no managed peer yet.
		/// </summary>
		protected Stub (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.Xml XPath constructor reference: path="/api/package[@name='com.cyradex.sdk.aidl']/class[@name='IRemoteCyradexService.Stub']/constructor[@name='IRemoteCyradexService.Stub' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "It is never safe to trim Activation & the JNI Marshaler code")]
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Stub () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes IntPtr.Zero, so the handle is normally still zero here. It is
			// already set when this instance is being activated for a Java object that exists
			// already, and creating a second Java object would leave the first one without its
			// peer.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// "()V" is the JNI descriptor of a constructor with no parameters, and the same id is
			// passed to both creation steps.
			const string __id = "()V";
			// Passing the runtime type instead of Stub lets a managed subclass get its own Java
			// class created, not the plain stub class.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// TransferLocalRef hands the local reference from StartCreateInstance to this wrapper,
			// which keeps its own reference and releases the local one. The handle is attached
			// before FinishCreateInstance, so a Java callback made during construction can already
			// find this managed object.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on AsBinder; the runtime calls it by that name
		/// to get the function it registers for Java's asBinder. The cast to _JniMarshal_PP_L fixes
		/// the shape: two pointers (JNI environment and this) and an object reference as the
		/// result. CreateDelegate wraps n_AsBinder so a managed exception is passed back to Java
		/// and does not cross the native boundary.
		/// </summary>
		static Delegate GetAsBinderHandler ()
		{
			// The delegate is built only on the first request and reused after that, so every
			// registration gets the same delegate instance.
			if (cb_asBinder is null)
				cb_asBinder = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_AsBinder);
			return cb_asBinder;
		}

		/// <summary>
		/// Runs when Java calls asBinder on an object whose managed peer is a Stub. DoNotTransfer
		/// leaves the incoming this reference owned by JNI for the duration of the call. The
		/// null-forgiving operator relies on the runtime calling this only for an object that has a
		/// managed peer.
		/// </summary>
		static IntPtr n_AsBinder (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle creates a new local reference that Java receives as the return
			// value; a null IBinder goes back as a zero handle, which is null in Java.
			return JNIEnv.ToLocalJniHandle (__this.AsBinder ());
		}
#pragma warning restore 0169

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "It is never safe to trim Activation & the JNI Marshaler code")]
		[global::Android.Runtime.Register ("asBinder", "()Landroid/os/IBinder;", "GetAsBinderHandler")]
		public virtual unsafe global::Android.OS.IBinder? AsBinder ()
		{
			// JniPeerMembers keys and caches method IDs by this "name.descriptor" string.
			// "()Landroid/os/IBinder;" means no arguments and an IBinder result.
			const string __id = "asBinder.()Landroid/os/IBinder;";
			// Calls Java's asBinder. The virtual call helper compares this object's type with the
			// threshold type and calls the Java method nonvirtually for a managed subclass, so a
			// C# override that calls the base method does not come back into itself.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// TransferLocalRef lets the returned wrapper take over the local reference from the
			// call. A null Java result gives a null IBinder.
			return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.Xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/class[@name='IRemoteCyradexService.Stub']/method[@name='asInterface' and count(parameter)=1 and parameter[1][@type='android.os.IBinder']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "It is never safe to trim Activation & the JNI Marshaler code")]
		[global::Android.Runtime.Register ("asInterface", "(Landroid/os/IBinder;)Lcom/cyradex/sdk/aidl/IRemoteCyradexService;", "")]
		public static unsafe global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService? AsInterface (global::Android.OS.IBinder? obj)
		{
			// Static call into the Java asInterface with one IBinder argument; the descriptor's
			// result type is the service interface.
			const string __id = "asInterface.(Landroid/os/IBinder;)Lcom/cyradex/sdk/aidl/IRemoteCyradexService;";
			try {
				// One stack slot for the single argument. It is freed when the method returns, so
				// nothing is allocated on the heap.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null obj is sent as a zero handle, which Java receives as null. Otherwise the
				// raw handle of the wrapper is used.
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetObject finds or creates a managed peer for the returned reference and takes
				// over its local reference; a null Java result gives null.
				return global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService?> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the obj wrapper reachable until the native call has finished, so its raw
				// handle stays valid while Java is using it.
				global::System.GC.KeepAlive (obj);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for onTransact. _JniMarshal_PPILLI_Z reads as environment, this, int,
		/// reference, reference, int, returning a boolean, matching the descriptor
		/// "(ILandroid/os/Parcel;Landroid/os/Parcel;I)Z".
		/// </summary>
		static Delegate GetOnTransact_ILandroid_os_Parcel_Landroid_os_Parcel_IHandler ()
		{
			if (cb_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I is null)
				cb_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILLI_Z) n_OnTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I);
			return cb_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I;
		}

		/// <summary>
		/// Java-to-managed entry for incoming transactions. Both parcels are wrapped with
		/// DoNotTransfer because the caller still owns the data and reply references. A null
		/// reference becomes a null Parcel.
		/// </summary>
		static bool n_OnTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, int code, IntPtr native_data, IntPtr native_reply, int flags)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.OS.Parcel? p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_data, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Parcel? p1 = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_reply, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual OnTransact, so a C# subclass that overrides it handles the
			// transaction. Otherwise the base method below sends the call on to the Java
			// implementation. The bool goes straight back to JNI.
			return __this.OnTransact (code, p0, p1, flags);
		}
#pragma warning restore 0169

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "It is never safe to trim Activation & the JNI Marshaler code")]
		[global::Android.Runtime.Register ("onTransact", "(ILandroid/os/Parcel;Landroid/os/Parcel;I)Z", "GetOnTransact_ILandroid_os_Parcel_Landroid_os_Parcel_IHandler")]
		public virtual unsafe bool OnTransact (int code, global::Android.OS.Parcel? data, global::Android.OS.Parcel? reply, int flags)
		{
			const string __id = "onTransact.(ILandroid/os/Parcel;Landroid/os/Parcel;I)Z";
			try {
				// Four slots in the descriptor's order: code, data, reply, flags. Reordering them
				// would pass values to the wrong Java parameters.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (code);
				// Null parcels become zero handles, so Java sees null rather than an invalid
				// reference.
				__args [1] = new JniArgumentValue ((data == null) ? IntPtr.Zero : ((global::Java.Lang.Object) data).Handle);
				__args [2] = new JniArgumentValue ((reply == null) ? IntPtr.Zero : ((global::Java.Lang.Object) reply).Handle);
				__args [3] = new JniArgumentValue (flags);
				// The boolean result needs no conversion and is returned as is. The helper chooses
				// a virtual or nonvirtual Java call the same way as in AsBinder.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Both parcel wrappers are kept alive until the Java call returns, because only
				// their raw handles were placed in the argument array.
				global::System.GC.KeepAlive (data);
				global::System.GC.KeepAlive (reply);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for addBitmapToMap. _JniMarshal_PPLIII_L means environment, this, one object
		/// reference, three ints, and an object reference result, which matches the parameters of
		/// n_AddBitmapToMap_Ljava_lang_String_III.
		/// </summary>
		static Delegate GetAddBitmapToMap_Ljava_lang_String_IIIHandler ()
		{
			if (cb_addBitmapToMap_Ljava_lang_String_III is null)
				cb_addBitmapToMap_Ljava_lang_String_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIII_L) n_AddBitmapToMap_Ljava_lang_String_III);
			return cb_addBitmapToMap_Ljava_lang_String_III;
		}

		/// <summary>
		/// Converts the Java string argument and passes the three ints through unchanged to the
		/// managed AddBitmapToMap.
		/// </summary>
		static IntPtr n_AddBitmapToMap_Ljava_lang_String_III (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, int p3)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetString copies the Java string into a managed string and leaves the JNI reference
			// with the caller; a zero handle gives null.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed result goes back to Java as a new local reference, the same way as in
			// every other object-returning n_ method.
			return JNIEnv.ToLocalJniHandle (__this.AddBitmapToMap (p0, p1, p2, p3));
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for addEntryToItinerary. _JniMarshal_PPLLII_L is two references (a string and
		/// a Bundle) followed by two ints, with an object reference as the result.
		/// </summary>
		static Delegate GetAddEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_IIHandler ()
		{
			if (cb_addEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_II is null)
				cb_addEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLII_L) n_AddEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_II);
			return cb_addEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_II;
		}

		static IntPtr n_AddEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, int p3)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The Bundle is wrapped without taking ownership. A null Java argument gives a null
			// Bundle, which is passed on to the managed method.
			global::Android.OS.Bundle? p1 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AddEntryToItinerary (p0, p1, p2, p3));
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for addItinerary, whose first argument is a Java array of Bundles. That is why
		/// the handler and callback names contain "array".
		/// </summary>
		static Delegate GetAddItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_IHandler ()
		{
			if (cb_addItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_I is null)
				cb_addItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLI_L) n_AddItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_I);
			return cb_addItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_I;
		}

		static IntPtr n_AddItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetArray builds a managed Bundle array from the Java array. A null Java array gives
			// null.
			global::Android.OS.Bundle?[]? p0 = (global::Android.OS.Bundle?[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (global::Android.OS.Bundle));
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// The managed call runs, and its result is converted, before the copy-back below, so
			// the copy-back sees every change the call made to the array.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.AddItinerary (p0, p1, p2));
			// CopyArray writes the managed elements back into the Java array, so slots that
			// AddItinerary replaces are seen by the Java caller. With a null array there is
			// nothing to copy, so the step is skipped.
			if (p0 is not null)
				JNIEnv.CopyArray<global::Android.OS.Bundle> (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for addJsonItinerary. It uses the same _JniMarshal_PPLLI_L shape as
		/// addItinerary, because an array and a string are both passed to JNI as object references.
		/// </summary>
		static Delegate GetAddJsonItinerary_Ljava_lang_String_Ljava_lang_String_IHandler ()
		{
			if (cb_addJsonItinerary_Ljava_lang_String_Ljava_lang_String_I is null)
				cb_addJsonItinerary_Ljava_lang_String_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLI_L) n_AddJsonItinerary_Ljava_lang_String_Ljava_lang_String_I);
			return cb_addJsonItinerary_Ljava_lang_String_Ljava_lang_String_I;
		}

		/// <summary>
		/// Both string arguments are copied into managed strings before the call. Either may be
		/// null if Java passed null.
		/// </summary>
		static IntPtr n_AddJsonItinerary_Ljava_lang_String_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AddJsonItinerary (p0, p1, p2));
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for addMapCorrectionEvents. _JniMarshal_PPLI_L is one object reference and one
		/// int, which several of the following callbacks share whether the reference is a string or
		/// a Bundle.
		/// </summary>
		static Delegate GetAddMapCorrectionEvents_Ljava_lang_String_IHandler ()
		{
			if (cb_addMapCorrectionEvents_Ljava_lang_String_I is null)
				cb_addMapCorrectionEvents_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_AddMapCorrectionEvents_Ljava_lang_String_I);
			return cb_addMapCorrectionEvents_Ljava_lang_String_I;
		}

		static IntPtr n_AddMapCorrectionEvents_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AddMapCorrectionEvents (p0, p1));
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for addPoi. It has the same delegate shape as addMapCorrectionEvents, but the
		/// reference is unwrapped as a Bundle instead of a string.
		/// </summary>
		static Delegate GetAddPoi_Landroid_os_Bundle_IHandler ()
		{
			if (cb_addPoi_Landroid_os_Bundle_I is null)
				cb_addPoi_Landroid_os_Bundle_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_AddPoi_Landroid_os_Bundle_I);
			return cb_addPoi_Landroid_os_Bundle_I;
		}

		static IntPtr n_AddPoi_Landroid_os_Bundle_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.OS.Bundle? p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AddPoi (p0, p1));
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetAddPoiCategory_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_IHandler ()
		{
			if (cb_addPoiCategory_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I is null)
				cb_addPoiCategory_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLI_L) n_AddPoiCategory_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I);
			return cb_addPoiCategory_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I;
		}

		/// <summary>
		/// Three Java strings and one int are converted and passed in the same order to the managed
		/// AddPoiCategory.
		/// </summary>
		static IntPtr n_AddPoiCategory_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, int p3)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string? p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AddPoiCategory (p0, p1, p2, p3));
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for addStopOffPointToHistory: one Bundle and one int.
		/// </summary>
		static Delegate GetAddStopOffPointToHistory_Landroid_os_Bundle_IHandler ()
		{
			if (cb_addStopOffPointToHistory_Landroid_os_Bundle_I is null)
				cb_addStopOffPointToHistory_Landroid_os_Bundle_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_AddStopOffPointToHistory_Landroid_os_Bundle_I);
			return cb_addStopOffPointToHistory_Landroid_os_Bundle_I;
		}

		static IntPtr n_AddStopOffPointToHistory_Landroid_os_Bundle_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.OS.Bundle? p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AddStopOffPointToHistory (p0, p1));
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for addStopOffPointsToFavorites. It is marshaled exactly like
		/// addStopOffPointToHistory, differing only in the managed method it calls.
		/// </summary>
		static Delegate GetAddStopOffPointsToFavorites_Landroid_os_Bundle_IHandler ()
		{
			if (cb_addStopOffPointsToFavorites_Landroid_os_Bundle_I is null)
				cb_addStopOffPointsToFavorites_Landroid_os_Bundle_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_AddStopOffPointsToFavorites_Landroid_os_Bundle_I);
			return cb_addStopOffPointsToFavorites_Landroid_os_Bundle_I;
		}

		static IntPtr n_AddStopOffPointsToFavorites_Landroid_os_Bundle_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.OS.Bundle? p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AddStopOffPointsToFavorites (p0, p1));
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for addTMCEvent: one Bundle and one int.
		/// </summary>
		static Delegate GetAddTMCEvent_Landroid_os_Bundle_IHandler ()
		{
			if (cb_addTMCEvent_Landroid_os_Bundle_I is null)
				cb_addTMCEvent_Landroid_os_Bundle_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_AddTMCEvent_Landroid_os_Bundle_I);
			return cb_addTMCEvent_Landroid_os_Bundle_I;
		}

		static IntPtr n_AddTMCEvent_Landroid_os_Bundle_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.OS.Bundle? p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AddTMCEvent (p0, p1));
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for a method with no arguments and no result. _JniMarshal_PP_V takes only the
		/// environment and this, and returns void.
		/// </summary>
		static Delegate GetBringApplicationToBackgroundHandler ()
		{
			if (cb_bringApplicationToBackground is null)
				cb_bringApplicationToBackground = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_BringApplicationToBackground);
			return cb_bringApplicationToBackground;
		}

		/// <summary>
		/// There is no result to convert, so the callback just finds the peer and calls the managed
		/// method.
		/// </summary>
		static void n_BringApplicationToBackground (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.BringApplicationToBackground ();
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for calculateRoute: one string and one int.
		/// </summary>
		static Delegate GetCalculateRoute_Ljava_lang_String_IHandler ()
		{
			if (cb_calculateRoute_Ljava_lang_String_I is null)
				cb_calculateRoute_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_CalculateRoute_Ljava_lang_String_I);
			return cb_calculateRoute_Ljava_lang_String_I;
		}

		static IntPtr n_CalculateRoute_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CalculateRoute (p0, p1));
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for changeApplicationOptions: one Bundle and one int.
		/// </summary>
		static Delegate GetChangeApplicationOptions_Landroid_os_Bundle_IHandler ()
		{
			if (cb_changeApplicationOptions_Landroid_os_Bundle_I is null)
				cb_changeApplicationOptions_Landroid_os_Bundle_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_ChangeApplicationOptions_Landroid_os_Bundle_I);
			return cb_changeApplicationOptions_Landroid_os_Bundle_I;
		}

		static IntPtr n_ChangeApplicationOptions_Landroid_os_Bundle_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.OS.Bundle? p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ChangeApplicationOptions (p0, p1));
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for clearMapCorrectionEvents. _JniMarshal_PPI_L takes a single int besides the
		/// environment and this, and returns an object reference.
		/// </summary>
		static Delegate GetClearMapCorrectionEvents_IHandler ()
		{
			if (cb_clearMapCorrectionEvents_I is null)
				cb_clearMapCorrectionEvents_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_ClearMapCorrectionEvents_I);
			return cb_clearMapCorrectionEvents_I;
		}

		/// <summary>
		/// The int needs no conversion. Only the this reference is resolved before the managed
		/// call.
		/// </summary>
		static IntPtr n_ClearMapCorrectionEvents_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.ClearMapCorrectionEvents (p0));
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for clearTMCTable. It uses the same single-int shape as
		/// clearMapCorrectionEvents.
		/// </summary>
		static Delegate GetClearTMCTable_IHandler ()
		{
			if (cb_clearTMCTable_I is null)
				cb_clearTMCTable_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_ClearTMCTable_I);
			return cb_clearTMCTable_I;
		}

		static IntPtr n_ClearTMCTable_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.ClearTMCTable (p0));
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for closeDialogs, also with a single int.
		/// </summary>
		static Delegate GetCloseDialogs_IHandler ()
		{
			if (cb_closeDialogs_I is null)
				cb_closeDialogs_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_CloseDialogs_I);
			return cb_closeDialogs_I;
		}

		static IntPtr n_CloseDialogs_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.CloseDialogs (p0));
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for deleteEntryInItinerary. _JniMarshal_PPLII_L is one string reference and
		/// two ints.
		/// </summary>
		static Delegate GetDeleteEntryInItinerary_Ljava_lang_String_IIHandler ()
		{
			if (cb_deleteEntryInItinerary_Ljava_lang_String_II is null)
				cb_deleteEntryInItinerary_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_L) n_DeleteEntryInItinerary_Ljava_lang_String_II);
			return cb_deleteEntryInItinerary_Ljava_lang_String_II;
		}

		static IntPtr n_DeleteEntryInItinerary_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DeleteEntryInItinerary (p0, p1, p2));
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for deleteItinerary: one string and one int.
		/// </summary>
		static Delegate GetDeleteItinerary_Ljava_lang_String_IHandler ()
		{
			if (cb_deleteItinerary_Ljava_lang_String_I is null)
				cb_deleteItinerary_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_DeleteItinerary_Ljava_lang_String_I);
			return cb_deleteItinerary_Ljava_lang_String_I;
		}

		static IntPtr n_DeleteItinerary_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DeleteItinerary (p0, p1));
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for deletePoi: one Bundle and one int.
		/// </summary>
		static Delegate GetDeletePoi_Landroid_os_Bundle_IHandler ()
		{
			if (cb_deletePoi_Landroid_os_Bundle_I is null)
				cb_deletePoi_Landroid_os_Bundle_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_DeletePoi_Landroid_os_Bundle_I);
			return cb_deletePoi_Landroid_os_Bundle_I;
		}

		static IntPtr n_DeletePoi_Landroid_os_Bundle_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.OS.Bundle? p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DeletePoi (p0, p1));
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for deletePoiCategory: two strings and one int, the same shape as
		/// addJsonItinerary.
		/// </summary>
		static Delegate GetDeletePoiCategory_Ljava_lang_String_Ljava_lang_String_IHandler ()
		{
			if (cb_deletePoiCategory_Ljava_lang_String_Ljava_lang_String_I is null)
				cb_deletePoiCategory_Ljava_lang_String_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLI_L) n_DeletePoiCategory_Ljava_lang_String_Ljava_lang_String_I);
			return cb_deletePoiCategory_Ljava_lang_String_Ljava_lang_String_I;
		}

		static IntPtr n_DeletePoiCategory_Ljava_lang_String_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DeletePoiCategory (p0, p1, p2));
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for disableExternalGpsInput, with a single int.
		/// </summary>
		static Delegate GetDisableExternalGpsInput_IHandler ()
		{
			if (cb_disableExternalGpsInput_I is null)
				cb_disableExternalGpsInput_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_DisableExternalGpsInput_I);
			return cb_disableExternalGpsInput_I;
		}

		static IntPtr n_DisableExternalGpsInput_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.DisableExternalGpsInput (p0));
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for enableExternalGpsInput. It has the same single-int shape as
		/// disableExternalGpsInput and uses its own cached delegate.
		/// </summary>
		static Delegate GetEnableExternalGpsInput_IHandler ()
		{
			if (cb_enableExternalGpsInput_I is null)
				cb_enableExternalGpsInput_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_EnableExternalGpsInput_I);
			return cb_enableExternalGpsInput_I;
		}

		static IntPtr n_EnableExternalGpsInput_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.EnableExternalGpsInput (p0));
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Connector for endApplication, with a single int, using the same lazy caching as every
		/// other handler.
		/// </summary>
		static Delegate GetEndApplication_IHandler ()
		{
			if (cb_endApplication_I is null)
				cb_endApplication_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_EndApplication_I);
			return cb_endApplication_I;
		}
#pragma warning restore 0169
	}
}
