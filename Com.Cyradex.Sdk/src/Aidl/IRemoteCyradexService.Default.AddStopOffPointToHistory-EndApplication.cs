/*
 * Bridges a Java service interface and managed code in both directions. Each Java method is served
 * by three members. A static Get…Handler lazily builds and caches a delegate over a static n_
 * callback. The Register attribute on the matching virtual method names the Java method, its JNI
 * descriptor and that getter, so the runtime can bind incoming Java calls to the callback. The n_
 * callback turns raw JNI handles into the managed peer and arguments, calls the virtual method and
 * returns its result to Java as a local reference. The virtual method goes the other way: it packs
 * arguments into a stack array, invokes the Java method through _members by its "name.descriptor"
 * key, and wraps the returned handle, freeing or keeping alive reference arguments in finally
 * blocks.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Aidl;

public partial interface IRemoteCyradexService : global::Android.OS.IInterface {

	public partial class Default : global::Java.Lang.Object, global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService {
#pragma warning disable 0169
		/// <summary>
		/// Getter named by the third argument of the Register attribute below; the runtime asks it
		/// for the delegate to bind addStopOffPointToHistory. The callback is cast to
		/// _JniMarshal_PPLI_L so JNINativeWrapper can wrap it, and the result is stored in a static
		/// field, which keeps the delegate reachable for as long as Java may call it.
		/// </summary>
		static Delegate GetAddStopOffPointToHistory_Landroid_os_Bundle_IHandler ()
		{
			// The null check means the wrapper is built on the first request only; every later
			// request returns the cached instance.
			if (cb_addStopOffPointToHistory_Landroid_os_Bundle_I == null)
				cb_addStopOffPointToHistory_Landroid_os_Bundle_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_AddStopOffPointToHistory_Landroid_os_Bundle_I);
			return cb_addStopOffPointToHistory_Landroid_os_Bundle_I;
		}

		/// <summary>
		/// Entry point for calls from Java: jnienv and native__this identify the calling
		/// environment and Java object, native_historyRecord is a Bundle handle and maxTime arrives
		/// as a plain int.
		/// </summary>
		static IntPtr n_AddStopOffPointToHistory_Landroid_os_Bundle_I (IntPtr jnienv, IntPtr native__this, IntPtr native_historyRecord, int maxTime)
		{
			// DoNotTransfer because the handle belongs to the Java caller; the wrapper must
			// neither take ownership of it nor delete it.
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.OS.Bundle? historyRecord = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_historyRecord, JniHandleOwnership.DoNotTransfer)!;
			// The Bundle returned by the virtual method is turned into a local JNI reference,
			// which Java receives as the method's return value.
			return JNIEnv.ToLocalJniHandle (__this.AddStopOffPointToHistory (historyRecord, maxTime));
		}
#pragma warning restore 0169

		/// <summary>
		/// The descriptor (Landroid/os/Bundle;I)Landroid/os/Bundle; means a Bundle and an int in
		/// and a Bundle out; the runtime binds by this name and descriptor, so both must stay
		/// identical to the Java method's.
		/// </summary>
		[global::Android.Runtime.Register ("addStopOffPointToHistory", "(Landroid/os/Bundle;I)Landroid/os/Bundle;", "GetAddStopOffPointToHistory_Landroid_os_Bundle_IHandler")]
		public virtual unsafe Android.OS.Bundle? AddStopOffPointToHistory (Android.OS.Bundle? historyRecord, int maxTime)
		{
			// try/finally so GC.KeepAlive still runs when the Java call throws.
			try {
				// One slot per Java parameter, in descriptor order; the array lives on the stack
				// only for the duration of this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null Bundle is passed as IntPtr.Zero, which Java receives as null; otherwise
				// the wrapper's own handle is passed without creating a new reference.
				__args [0] = new JniArgumentValue ((historyRecord == null) ? IntPtr.Zero : ((global::Java.Lang.Object) historyRecord).Handle);
				__args [1] = new JniArgumentValue (maxTime);
				// The key is the Java name, a dot, then the descriptor; the result is the raw
				// reference Java returned.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("addStopOffPointToHistory.(Landroid/os/Bundle;I)Landroid/os/Bundle;", this, __args);
				// TransferLocalRef hands the returned local reference to the new wrapper, which
				// becomes responsible for releasing it.
				return global::Java.Lang.Object.GetObject<Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps historyRecord reachable until the Java call has returned, so the wrapper
				// cannot be collected and its handle released while Java still reads it from
				// __args.
				global::System.GC.KeepAlive (historyRecord);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Same caching scheme as the getter for addStopOffPointToHistory, here for
		/// addStopOffPointsToFavorites.
		/// </summary>
		static Delegate GetAddStopOffPointsToFavorites_Landroid_os_Bundle_IHandler ()
		{
			if (cb_addStopOffPointsToFavorites_Landroid_os_Bundle_I == null)
				cb_addStopOffPointsToFavorites_Landroid_os_Bundle_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_AddStopOffPointsToFavorites_Landroid_os_Bundle_I);
			return cb_addStopOffPointsToFavorites_Landroid_os_Bundle_I;
		}

		/// <summary>
		/// poi is the Bundle handle from Java and maxTime the int from the same descriptor.
		/// </summary>
		static IntPtr n_AddStopOffPointsToFavorites_Landroid_os_Bundle_I (IntPtr jnienv, IntPtr native__this, IntPtr native_poi, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wrapped without taking ownership, since the Java caller still owns this reference.
			global::Android.OS.Bundle? poi = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_poi, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.AddStopOffPointsToFavorites (poi, maxTime));
		}
#pragma warning restore 0169

		/// <summary>
		/// Same Bundle-and-int descriptor as addStopOffPointToHistory, so it reuses the
		/// _JniMarshal_PPLI_L delegate shape.
		/// </summary>
		[global::Android.Runtime.Register ("addStopOffPointsToFavorites", "(Landroid/os/Bundle;I)Landroid/os/Bundle;", "GetAddStopOffPointsToFavorites_Landroid_os_Bundle_IHandler")]
		public virtual unsafe Android.OS.Bundle? AddStopOffPointsToFavorites (Android.OS.Bundle? poi, int maxTime)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Null poi becomes IntPtr.Zero; otherwise its existing handle is passed.
				__args [0] = new JniArgumentValue ((poi == null) ? IntPtr.Zero : ((global::Java.Lang.Object) poi).Handle);
				__args [1] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("addStopOffPointsToFavorites.(Landroid/os/Bundle;I)Landroid/os/Bundle;", this, __args);
				return global::Java.Lang.Object.GetObject<Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Holds poi alive across the Java call so its handle stays valid until Java
				// returns.
				global::System.GC.KeepAlive (poi);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Getter for the addTMCEvent binding, following the same create-once, reuse-after pattern.
		/// </summary>
		static Delegate GetAddTMCEvent_Landroid_os_Bundle_IHandler ()
		{
			if (cb_addTMCEvent_Landroid_os_Bundle_I == null)
				cb_addTMCEvent_Landroid_os_Bundle_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_AddTMCEvent_Landroid_os_Bundle_I);
			return cb_addTMCEvent_Landroid_os_Bundle_I;
		}

		/// <summary>
		/// The Bundle parameter is named e here; the shape matches the two Bundle-and-int callbacks
		/// above.
		/// </summary>
		static IntPtr n_AddTMCEvent_Landroid_os_Bundle_I (IntPtr jnienv, IntPtr native__this, IntPtr native_e, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.OS.Bundle? e = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_e, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.AddTMCEvent (e, maxTime));
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("addTMCEvent", "(Landroid/os/Bundle;I)Landroid/os/Bundle;", "GetAddTMCEvent_Landroid_os_Bundle_IHandler")]
		public virtual unsafe Android.OS.Bundle? AddTMCEvent (Android.OS.Bundle? e, int maxTime)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Null e is sent as IntPtr.Zero, otherwise its handle.
				__args [0] = new JniArgumentValue ((e == null) ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				__args [1] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("addTMCEvent.(Landroid/os/Bundle;I)Landroid/os/Bundle;", this, __args);
				return global::Java.Lang.Object.GetObject<Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps e alive until the Java call finishes.
				global::System.GC.KeepAlive (e);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// asBinder takes no parameters, so its callback uses the _JniMarshal_PP_L shape, with only
		/// the environment and this handles.
		/// </summary>
		static Delegate GetAsBinderHandler ()
		{
			if (cb_asBinder == null)
				cb_asBinder = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_AsBinder);
			return cb_asBinder;
		}

		/// <summary>
		/// Resolves the peer and returns the IBinder from AsBinder as a local reference for Java.
		/// </summary>
		static IntPtr n_AsBinder (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.AsBinder ());
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("asBinder", "()Landroid/os/IBinder;", "GetAsBinderHandler")]
		public virtual unsafe Android.OS.IBinder? AsBinder ()
		{
			// No arguments, so null is passed in place of an argument array; nothing is allocated,
			// so no try/finally is needed, and the returned local reference is owned by the
			// IBinder wrapper.
			return global::Java.Lang.Object.GetObject<Android.OS.IBinder> (_members.InstanceMethods.InvokeVirtualObjectMethod ("asBinder.()Landroid/os/IBinder;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// Getter for bringApplicationToBackground, whose callback uses the _JniMarshal_PP_V shape.
		/// </summary>
		static Delegate GetBringApplicationToBackgroundHandler ()
		{
			if (cb_bringApplicationToBackground == null)
				cb_bringApplicationToBackground = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_BringApplicationToBackground);
			return cb_bringApplicationToBackground;
		}

		/// <summary>
		/// Returns nothing to Java, so there is no handle to convert, unlike the other callbacks.
		/// </summary>
		static void n_BringApplicationToBackground (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.BringApplicationToBackground ();
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("bringApplicationToBackground", "()V", "GetBringApplicationToBackgroundHandler")]
		public virtual unsafe void BringApplicationToBackground ()
		{
			// The descriptor ()V means no parameters and no result, so the void invoke is used and
			// nothing is wrapped.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("bringApplicationToBackground.()V", this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Getter for calculateRoute, whose first parameter is a Java string rather than a Bundle.
		/// </summary>
		static Delegate GetCalculateRoute_Ljava_lang_String_IHandler ()
		{
			if (cb_calculateRoute_Ljava_lang_String_I == null)
				cb_calculateRoute_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_CalculateRoute_Ljava_lang_String_I);
			return cb_calculateRoute_Ljava_lang_String_I;
		}

		static IntPtr n_CalculateRoute_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_route, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetString copies the Java string into a managed string; DoNotTransfer leaves the
			// caller's reference untouched.
			string? route = JNIEnv.GetString (native_route, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CalculateRoute (route, maxTime));
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("calculateRoute", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetCalculateRoute_Ljava_lang_String_IHandler")]
		public virtual unsafe Android.OS.Bundle? CalculateRoute (string? route, int maxTime)
		{
			// Creates a new Java string holding the local reference this method owns; it is
			// created before the try, so the finally only frees a reference that exists.
			IntPtr native_route = JNIEnv.NewString (route);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The string is passed by its new local reference; no KeepAlive is needed because
				// the managed string is not what Java reads.
				__args [0] = new JniArgumentValue (native_route);
				__args [1] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("calculateRoute.(Ljava/lang/String;I)Landroid/os/Bundle;", this, __args);
				return global::Java.Lang.Object.GetObject<Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the string's local reference; the JNI local reference table has a limited
				// size, so repeated calls from one native frame would otherwise accumulate
				// references.
				JNIEnv.DeleteLocalRef (native_route);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Getter for changeApplicationOptions, another Bundle-and-int method.
		/// </summary>
		static Delegate GetChangeApplicationOptions_Landroid_os_Bundle_IHandler ()
		{
			if (cb_changeApplicationOptions_Landroid_os_Bundle_I == null)
				cb_changeApplicationOptions_Landroid_os_Bundle_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_ChangeApplicationOptions_Landroid_os_Bundle_I);
			return cb_changeApplicationOptions_Landroid_os_Bundle_I;
		}

		static IntPtr n_ChangeApplicationOptions_Landroid_os_Bundle_I (IntPtr jnienv, IntPtr native__this, IntPtr native_options, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// options is wrapped without taking ownership of the caller's reference.
			global::Android.OS.Bundle? options = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_options, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.ChangeApplicationOptions (options, maxTime));
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("changeApplicationOptions", "(Landroid/os/Bundle;I)Landroid/os/Bundle;", "GetChangeApplicationOptions_Landroid_os_Bundle_IHandler")]
		public virtual unsafe Android.OS.Bundle? ChangeApplicationOptions (Android.OS.Bundle? options, int maxTime)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Null options travels to Java as IntPtr.Zero.
				__args [0] = new JniArgumentValue ((options == null) ? IntPtr.Zero : ((global::Java.Lang.Object) options).Handle);
				__args [1] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("changeApplicationOptions.(Landroid/os/Bundle;I)Landroid/os/Bundle;", this, __args);
				return global::Java.Lang.Object.GetObject<Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps options alive until Java has returned.
				global::System.GC.KeepAlive (options);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// clearMapCorrectionEvents takes only an int, so its callback uses the _JniMarshal_PPI_L
		/// shape.
		/// </summary>
		static Delegate GetClearMapCorrectionEvents_IHandler ()
		{
			if (cb_clearMapCorrectionEvents_I == null)
				cb_clearMapCorrectionEvents_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_ClearMapCorrectionEvents_I);
			return cb_clearMapCorrectionEvents_I;
		}

		/// <summary>
		/// maxTime is the only argument besides the environment and this handles.
		/// </summary>
		static IntPtr n_ClearMapCorrectionEvents_I (IntPtr jnienv, IntPtr native__this, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.ClearMapCorrectionEvents (maxTime));
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("clearMapCorrectionEvents", "(I)Landroid/os/Bundle;", "GetClearMapCorrectionEvents_IHandler")]
		public virtual unsafe Android.OS.Bundle? ClearMapCorrectionEvents (int maxTime)
		{
			// A single slot is enough, and an int needs no release, so there is no try/finally.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maxTime);
			// The returned Bundle reference is handed to its wrapper with TransferLocalRef.
			return global::Java.Lang.Object.GetObject<Android.OS.Bundle> (_members.InstanceMethods.InvokeVirtualObjectMethod ("clearMapCorrectionEvents.(I)Landroid/os/Bundle;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// Getter for clearTMCTable, sharing the int-only delegate shape.
		/// </summary>
		static Delegate GetClearTMCTable_IHandler ()
		{
			if (cb_clearTMCTable_I == null)
				cb_clearTMCTable_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_ClearTMCTable_I);
			return cb_clearTMCTable_I;
		}

		static IntPtr n_ClearTMCTable_I (IntPtr jnienv, IntPtr native__this, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.ClearTMCTable (maxTime));
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("clearTMCTable", "(I)Landroid/os/Bundle;", "GetClearTMCTable_IHandler")]
		public virtual unsafe Android.OS.Bundle? ClearTMCTable (int maxTime)
		{
			// A one-slot argument array holding maxTime, as for clearMapCorrectionEvents.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maxTime);
			return global::Java.Lang.Object.GetObject<Android.OS.Bundle> (_members.InstanceMethods.InvokeVirtualObjectMethod ("clearTMCTable.(I)Landroid/os/Bundle;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// Getter for closeDialogs, also int-only.
		/// </summary>
		static Delegate GetCloseDialogs_IHandler ()
		{
			if (cb_closeDialogs_I == null)
				cb_closeDialogs_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_CloseDialogs_I);
			return cb_closeDialogs_I;
		}

		static IntPtr n_CloseDialogs_I (IntPtr jnienv, IntPtr native__this, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.CloseDialogs (maxTime));
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("closeDialogs", "(I)Landroid/os/Bundle;", "GetCloseDialogs_IHandler")]
		public virtual unsafe Android.OS.Bundle? CloseDialogs (int maxTime)
		{
			// maxTime is the only value sent to Java.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maxTime);
			return global::Java.Lang.Object.GetObject<Android.OS.Bundle> (_members.InstanceMethods.InvokeVirtualObjectMethod ("closeDialogs.(I)Landroid/os/Bundle;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// deleteEntryInItinerary takes a string and two ints, hence the _JniMarshal_PPLII_L shape.
		/// </summary>
		static Delegate GetDeleteEntryInItinerary_Ljava_lang_String_IIHandler ()
		{
			if (cb_deleteEntryInItinerary_Ljava_lang_String_II == null)
				cb_deleteEntryInItinerary_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_L) n_DeleteEntryInItinerary_Ljava_lang_String_II);
			return cb_deleteEntryInItinerary_Ljava_lang_String_II;
		}

		static IntPtr n_DeleteEntryInItinerary_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_name, int index, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The item name is copied into a managed string; index and maxTime pass through
			// unchanged.
			string? name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DeleteEntryInItinerary (name, index, maxTime));
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("deleteEntryInItinerary", "(Ljava/lang/String;II)Landroid/os/Bundle;", "GetDeleteEntryInItinerary_Ljava_lang_String_IIHandler")]
		public virtual unsafe Android.OS.Bundle? DeleteEntryInItinerary (string? name, int index, int maxTime)
		{
			// Local Java string owned by this call and freed in the finally.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				// Three slots in descriptor order (Ljava/lang/String;II): name, index, maxTime;
				// reordering them would pass index as maxTime.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_name);
				__args [1] = new JniArgumentValue (index);
				__args [2] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("deleteEntryInItinerary.(Ljava/lang/String;II)Landroid/os/Bundle;", this, __args);
				return global::Java.Lang.Object.GetObject<Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the name reference whether the Java call returned or threw.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Getter for deleteItinerary, a string-and-int method like calculateRoute.
		/// </summary>
		static Delegate GetDeleteItinerary_Ljava_lang_String_IHandler ()
		{
			if (cb_deleteItinerary_Ljava_lang_String_I == null)
				cb_deleteItinerary_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_DeleteItinerary_Ljava_lang_String_I);
			return cb_deleteItinerary_Ljava_lang_String_I;
		}

		static IntPtr n_DeleteItinerary_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_name, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DeleteItinerary (name, maxTime));
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("deleteItinerary", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetDeleteItinerary_Ljava_lang_String_IHandler")]
		public virtual unsafe Android.OS.Bundle? DeleteItinerary (string? name, int maxTime)
		{
			// The name is converted to a Java string before the try, so the finally always has a
			// reference to free.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_name);
				__args [1] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("deleteItinerary.(Ljava/lang/String;I)Landroid/os/Bundle;", this, __args);
				return global::Java.Lang.Object.GetObject<Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the local reference created for name.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Getter for deletePoi, a Bundle-and-int method.
		/// </summary>
		static Delegate GetDeletePoi_Landroid_os_Bundle_IHandler ()
		{
			if (cb_deletePoi_Landroid_os_Bundle_I == null)
				cb_deletePoi_Landroid_os_Bundle_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_DeletePoi_Landroid_os_Bundle_I);
			return cb_deletePoi_Landroid_os_Bundle_I;
		}

		static IntPtr n_DeletePoi_Landroid_os_Bundle_I (IntPtr jnienv, IntPtr native__this, IntPtr native_poi, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.OS.Bundle? poi = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_poi, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.DeletePoi (poi, maxTime));
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("deletePoi", "(Landroid/os/Bundle;I)Landroid/os/Bundle;", "GetDeletePoi_Landroid_os_Bundle_IHandler")]
		public virtual unsafe Android.OS.Bundle? DeletePoi (Android.OS.Bundle? poi, int maxTime)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Null poi is sent as IntPtr.Zero.
				__args [0] = new JniArgumentValue ((poi == null) ? IntPtr.Zero : ((global::Java.Lang.Object) poi).Handle);
				__args [1] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("deletePoi.(Landroid/os/Bundle;I)Landroid/os/Bundle;", this, __args);
				return global::Java.Lang.Object.GetObject<Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps poi reachable until the Java call has returned.
				global::System.GC.KeepAlive (poi);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// deletePoiCategory takes two strings and an int, hence the _JniMarshal_PPLLI_L shape.
		/// </summary>
		static Delegate GetDeletePoiCategory_Ljava_lang_String_Ljava_lang_String_IHandler ()
		{
			if (cb_deletePoiCategory_Ljava_lang_String_Ljava_lang_String_I == null)
				cb_deletePoiCategory_Ljava_lang_String_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLI_L) n_DeletePoiCategory_Ljava_lang_String_Ljava_lang_String_I);
			return cb_deletePoiCategory_Ljava_lang_String_Ljava_lang_String_I;
		}

		static IntPtr n_DeletePoiCategory_Ljava_lang_String_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_category, IntPtr native_iso, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Both strings are copied into managed strings before the virtual method is called.
			string? category = JNIEnv.GetString (native_category, JniHandleOwnership.DoNotTransfer);
			string? iso = JNIEnv.GetString (native_iso, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.DeletePoiCategory (category, iso, maxTime));
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("deletePoiCategory", "(Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", "GetDeletePoiCategory_Ljava_lang_String_Ljava_lang_String_IHandler")]
		public virtual unsafe Android.OS.Bundle? DeletePoiCategory (string? category, string? iso, int maxTime)
		{
			// Each string gets its own local reference; both are freed in the finally below.
			IntPtr native_category = JNIEnv.NewString (category);
			IntPtr native_iso = JNIEnv.NewString (iso);
			try {
				// Three slots in descriptor order: category, iso, maxTime.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_category);
				__args [1] = new JniArgumentValue (native_iso);
				__args [2] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("deletePoiCategory.(Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", this, __args);
				return global::Java.Lang.Object.GetObject<Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both local references are deleted, in creation order, after the Java call.
				JNIEnv.DeleteLocalRef (native_category);
				JNIEnv.DeleteLocalRef (native_iso);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Getter for disableExternalGpsInput, an int-only method.
		/// </summary>
		static Delegate GetDisableExternalGpsInput_IHandler ()
		{
			if (cb_disableExternalGpsInput_I == null)
				cb_disableExternalGpsInput_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_DisableExternalGpsInput_I);
			return cb_disableExternalGpsInput_I;
		}

		static IntPtr n_DisableExternalGpsInput_I (IntPtr jnienv, IntPtr native__this, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.DisableExternalGpsInput (maxTime));
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("disableExternalGpsInput", "(I)Landroid/os/Bundle;", "GetDisableExternalGpsInput_IHandler")]
		public virtual unsafe Android.OS.Bundle? DisableExternalGpsInput (int maxTime)
		{
			// maxTime is the sole argument; there is nothing to free afterwards.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maxTime);
			return global::Java.Lang.Object.GetObject<Android.OS.Bundle> (_members.InstanceMethods.InvokeVirtualObjectMethod ("disableExternalGpsInput.(I)Landroid/os/Bundle;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// Getter for enableExternalGpsInput, the counterpart of disableExternalGpsInput with the
		/// same shape.
		/// </summary>
		static Delegate GetEnableExternalGpsInput_IHandler ()
		{
			if (cb_enableExternalGpsInput_I == null)
				cb_enableExternalGpsInput_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_EnableExternalGpsInput_I);
			return cb_enableExternalGpsInput_I;
		}

		static IntPtr n_EnableExternalGpsInput_I (IntPtr jnienv, IntPtr native__this, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.EnableExternalGpsInput (maxTime));
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("enableExternalGpsInput", "(I)Landroid/os/Bundle;", "GetEnableExternalGpsInput_IHandler")]
		public virtual unsafe Android.OS.Bundle? EnableExternalGpsInput (int maxTime)
		{
			// One int argument, so no try/finally is needed.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maxTime);
			return global::Java.Lang.Object.GetObject<Android.OS.Bundle> (_members.InstanceMethods.InvokeVirtualObjectMethod ("enableExternalGpsInput.(I)Landroid/os/Bundle;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// Getter for endApplication, whose callback uses the int-only _JniMarshal_PPI_L shape.
		/// </summary>
		static Delegate GetEndApplication_IHandler ()
		{
			if (cb_endApplication_I == null)
				cb_endApplication_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_EndApplication_I);
			return cb_endApplication_I;
		}

		/// <summary>
		/// Resolves the peer, calls EndApplication with maxTime and returns its result to Java as a
		/// local reference.
		/// </summary>
		static IntPtr n_EndApplication_I (IntPtr jnienv, IntPtr native__this, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.EndApplication (maxTime));
		}
#pragma warning restore 0169

	}
}
