/*
 * Binds the Java default implementation of the remote service interface to C# in both directions,
 * for a run of methods that return a Bundle, a Bundle array or a string. Each Java method has a
 * public virtual C# method that packs its arguments into a stack-allocated JNI argument array,
 * calls the Java method through the shared _members instance-method cache, and wraps the returned
 * local reference. String and array arguments become JNI local references first and are released
 * in a finally block. For calls coming from Java, a static handler getter lazily builds a delegate
 * and caches it in a static cb_ field. That delegate points at an n_ marshal method, which finds
 * the managed Default object for the Java this handle, converts the arguments, calls the virtual
 * method (so a C# override runs) and returns a new local reference. The Register attribute names
 * each Java method, its JNI signature and its handler getter, and the __id constant inside the
 * method must carry the same name and signature.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Aidl;

public partial interface IRemoteCyradexService : global::Android.OS.IInterface {

public partial class Default : global::Java.Lang.Object, global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService {
#pragma warning disable 0169
		/// <summary>
		/// Entered from Java with the raw JNI environment and the Java this handle; the int needs
		/// no conversion because a JNI int maps directly to a C# int.
		/// </summary>
		static IntPtr n_GetMapCorrectionEvents_I (IntPtr jnienv, IntPtr native__this, int maxTime)
		{
			// Looks up the managed peer of the Java object; DoNotTransfer leaves the handle with
			// the JNI caller, because native__this belongs to the current native frame. The ! only
			// silences the nullable warning.
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default del = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Calls the virtual method, so an override in a C# subclass runs instead of the Java
			// default; ToLocalJniHandle gives Java a new local reference to the returned Bundle,
			// and a null Bundle becomes a zero handle.
			return JNIEnv.ToLocalJniHandle (del.GetMapCorrectionEvents (maxTime));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getMapCorrectionEvents' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getMapCorrectionEvents", "(I)Landroid/os/Bundle;", "GetGetMapCorrectionEvents_IHandler")]
		public unsafe virtual global::Android.OS.Bundle? GetMapCorrectionEvents (int maxTime)
		{
			// Key into the member cache: the Java method name, a dot, then the JNI signature. It
			// must agree with the Register attribute so that the lookup resolves this Java method.
			const string __id = "getMapCorrectionEvents.(I)Landroid/os/Bundle;";
			// Arguments live on the stack only for the duration of the call; the slot count must
			// equal the parameter count in the signature, here one int.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maxTime);
			// Invokes the Java method on this object's Java peer and returns a JniObjectReference
			// holding a local reference to the result.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// TransferLocalRef hands the local reference to the wrapper, which releases it, so
			// this method needs no DeleteLocalRef; a zero handle yields null, which is why the
			// return type is a nullable Bundle.
			return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// Found by name through the Register attribute when Java needs the native callback; the
		/// delegate is built on first request and then reused from the static field.
		/// </summary>
		static Delegate GetGetMapVersion_Ljava_lang_String_IHandler ()
		{
			if (cb_getMapVersion_Ljava_lang_String_I == null)
				cb_getMapVersion_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_GetMapVersion_Ljava_lang_String_I);
			return cb_getMapVersion_Ljava_lang_String_I;
		}

		static IntPtr n_GetMapVersion_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_iso, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default del = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java string into a managed string without taking ownership of the
			// jstring; a null jstring gives a null string.
			string? iso = JNIEnv.GetString (native_iso, JniHandleOwnership.DoNotTransfer);
			// Order is kept as iso then maxTime, matching (Ljava/lang/String;I).
			return JNIEnv.ToLocalJniHandle (del.GetMapVersion (iso, maxTime));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getMapVersion' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("getMapVersion", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetGetMapVersion_Ljava_lang_String_IHandler")]
		public unsafe virtual global::Android.OS.Bundle? GetMapVersion (string? iso, int maxTime)
		{
			const string __id = "getMapVersion.(Ljava/lang/String;I)Landroid/os/Bundle;";
			// Creates a Java string local reference from iso; a null iso gives a zero handle,
			// which Java receives as null. It is created before the try so that the finally only
			// deletes a reference that exists.
			IntPtr native_iso = JNIEnv.NewString (iso);
			try {
				var __args = stackalloc JniArgumentValue [2];
				// The string travels by handle, so it must stay valid until the call returns; the
				// finally block deletes it only afterwards.
				__args [0] = new JniArgumentValue (native_iso);
				__args [1] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the string whether the call returned or threw. Without this, each call
				// would hold a local reference until the thread returns to Java, and repeated
				// calls could fill the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_iso);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Same lazy pattern as the other getters; _JniMarshal_PPI_L fits a marshal method that
		/// takes one int and returns a reference.
		/// </summary>
		static Delegate GetGetMobileData_IHandler ()
		{
			if (cb_getMobileData_I == null)
				cb_getMobileData_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetMobileData_I);
			return cb_getMobileData_I;
		}

		/// <summary>
		/// Same shape as n_GetMapCorrectionEvents_I: one int in, one Bundle handle out.
		/// </summary>
		static IntPtr n_GetMobileData_I (IntPtr jnienv, IntPtr native__this, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default del = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// A null result from the managed method reaches Java as a zero handle, that is, as a
			// null Bundle.
			return JNIEnv.ToLocalJniHandle (del.GetMobileData (maxTime));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getMobileData' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getMobileData", "(I)Landroid/os/Bundle;", "GetGetMobileData_IHandler")]
		public unsafe virtual global::Android.OS.Bundle? GetMobileData (int maxTime)
		{
			// The __id string differs from its neighbours only in the method name, because they
			// share the (I)Landroid/os/Bundle; signature.
			const string __id = "getMobileData.(I)Landroid/os/Bundle;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maxTime);
			// Only maxTime crosses to Java; the reply comes back as a Bundle local reference,
			// which is wrapped and released on the next line.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// Uses the same _JniMarshal_PPI_L delegate type as GetMobileData, because both marshal
		/// methods have the same JNI shape.
		/// </summary>
		static Delegate GetGetNextInstruction_IHandler ()
		{
			if (cb_getNextInstruction_I == null)
				cb_getNextInstruction_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetNextInstruction_I);
			return cb_getNextInstruction_I;
		}

		/// <summary>
		/// Differs from n_GetMobileData_I only in the managed method it calls.
		/// </summary>
		static IntPtr n_GetNextInstruction_I (IntPtr jnienv, IntPtr native__this, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default del = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (del.GetNextInstruction (maxTime));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getNextInstruction' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getNextInstruction", "(I)Landroid/os/Bundle;", "GetGetNextInstruction_IHandler")]
		public unsafe virtual global::Android.OS.Bundle? GetNextInstruction (int maxTime)
		{
			// Must stay identical to the signature in the Register attribute above.
			const string __id = "getNextInstruction.(I)Landroid/os/Bundle;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maxTime);
			// If the Java side throws, the exception comes back through this call and the Bundle
			// wrapper below is never created.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// The delegate type is again _JniMarshal_PPI_L: the returned Bundle array is a single L
		/// reference, just as a single Bundle would be.
		/// </summary>
		static Delegate GetGetPoiCategoryList_IHandler ()
		{
			if (cb_getPoiCategoryList_I == null)
				cb_getPoiCategoryList_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetPoiCategoryList_I);
			return cb_getPoiCategoryList_I;
		}

		/// <summary>
		/// The return value is an array here, so the reverse conversion differs from the
		/// single-Bundle members.
		/// </summary>
		static IntPtr n_GetPoiCategoryList_I (IntPtr jnienv, IntPtr native__this, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default del = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// NewArray builds a new Java Bundle[] that holds each managed Bundle's Java handle,
			// and returns it as a local reference to the JNI caller.
			return JNIEnv.NewArray (del.GetPoiCategoryList (maxTime));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getPoiCategoryList' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getPoiCategoryList", "(I)[Landroid/os/Bundle;", "GetGetPoiCategoryList_IHandler")]
		public unsafe virtual global::Android.OS.Bundle [] GetPoiCategoryList (int maxTime)
		{
			// The [ before Landroid/os/Bundle; marks an array return, which is why the result is
			// read with GetArray rather than GetObject.
			const string __id = "getPoiCategoryList.(I)[Landroid/os/Bundle;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maxTime);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// GetArray copies the Java array into a managed Bundle[] of the given element type
			// and, with TransferLocalRef, releases the Java array reference; the cast narrows the
			// object result and the ! silences the nullable warning.
			return (global::Android.OS.Bundle []?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Android.OS.Bundle))!;
		}

#pragma warning disable 0169
		static Delegate GetGetPoiList_Ljava_lang_String_ZIHandler ()
		{
			if (cb_getPoiList_Ljava_lang_String_ZI == null)
				cb_getPoiList_Ljava_lang_String_ZI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZI_L) n_GetPoiList_Ljava_lang_String_ZI);
			return cb_getPoiList_Ljava_lang_String_ZI;
		}

		/// <summary>
		/// The bool arrives already converted from a JNI boolean, so only the category string needs
		/// GetString.
		/// </summary>
		static IntPtr n_GetPoiList_Ljava_lang_String_ZI (IntPtr jnienv, IntPtr native__this, IntPtr native_category, bool searchAddress, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default del = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? category = JNIEnv.GetString (native_category, JniHandleOwnership.DoNotTransfer);
			// The managed Bundle[] is copied into a new Java array, as in n_GetPoiCategoryList_I.
			return JNIEnv.NewArray (del.GetPoiList (category, searchAddress, maxTime));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getPoiList' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean'] and parameter[3][@type='int']]"
		[Register ("getPoiList", "(Ljava/lang/String;ZI)[Landroid/os/Bundle;", "GetGetPoiList_Ljava_lang_String_ZIHandler")]
		public unsafe virtual global::Android.OS.Bundle [] GetPoiList (string? category, bool searchAddress, int maxTime)
		{
			const string __id = "getPoiList.(Ljava/lang/String;ZI)[Landroid/os/Bundle;";
			// A null category becomes a zero handle and reaches Java as null.
			IntPtr native_category = JNIEnv.NewString (category);
			try {
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_category);
				// searchAddress goes as a JNI boolean, the Z in the signature, between the string
				// and the int.
				__args [1] = new JniArgumentValue (searchAddress);
				__args [2] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The array result is copied out before the finally deletes the category string;
				// the returned array does not depend on that string handle.
				return (global::Android.OS.Bundle []?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Android.OS.Bundle))!;
			} finally {
				// Released after the call, on both the success and the exception path.
				JNIEnv.DeleteLocalRef (native_category);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPIIIII_L carries five ints after the two pointers.
		/// </summary>
		static Delegate GetGetPoiOnRoute_IIIIIHandler ()
		{
			if (cb_getPoiOnRoute_IIIII == null)
				cb_getPoiOnRoute_IIIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIIII_L) n_GetPoiOnRoute_IIIII);
			return cb_getPoiOnRoute_IIIII;
		}

		/// <summary>
		/// The five ints come in Java declaration order. Because they share a type, only their
		/// position tells them apart.
		/// </summary>
		static IntPtr n_GetPoiOnRoute_IIIII (IntPtr jnienv, IntPtr native__this, int group, int category, int minDriveTime, int maxDriveTime, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default del = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Arguments are forwarded positionally, so group stays first and maxTime stays last.
			return JNIEnv.NewArray (del.GetPoiOnRoute (group, category, minDriveTime, maxDriveTime, maxTime));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getPoiOnRoute' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
		[Register ("getPoiOnRoute", "(IIIII)[Landroid/os/Bundle;", "GetGetPoiOnRoute_IIIIIHandler")]
		public unsafe virtual global::Android.OS.Bundle [] GetPoiOnRoute (int group, int category, int minDriveTime, int maxDriveTime, int maxTime)
		{
			const string __id = "getPoiOnRoute.(IIIII)[Landroid/os/Bundle;";
			// All five slots hold ints, so a swap compiles silently: with minDriveTime 5 and
			// maxDriveTime 20 passed in reverse, Java would receive 20 as the minimum and 5 as the
			// maximum. The slot order must follow (IIIII) and the C# parameter list.
			var __args = stackalloc JniArgumentValue [5];
			__args [0] = new JniArgumentValue (group);
			__args [1] = new JniArgumentValue (category);
			__args [2] = new JniArgumentValue (minDriveTime);
			__args [3] = new JniArgumentValue (maxDriveTime);
			__args [4] = new JniArgumentValue (maxTime);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Converted to a managed Bundle[] the same way as in GetPoiCategoryList.
			return (global::Android.OS.Bundle []?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Android.OS.Bundle))!;
		}

#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPIII_L fits three ints in and one reference out.
		/// </summary>
		static Delegate GetGetRoute_IIIHandler ()
		{
			if (cb_getRoute_III == null)
				cb_getRoute_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIII_L) n_GetRoute_III);
			return cb_getRoute_III;
		}

		/// <summary>
		/// format, detail and maxTime arrive as plain ints and are passed through unchanged.
		/// </summary>
		static IntPtr n_GetRoute_III (IntPtr jnienv, IntPtr native__this, int format, int detail, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default del = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (del.GetRoute (format, detail, maxTime));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getRoute' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("getRoute", "(III)Landroid/os/Bundle;", "GetGetRoute_IIIHandler")]
		public unsafe virtual global::Android.OS.Bundle? GetRoute (int format, int detail, int maxTime)
		{
			const string __id = "getRoute.(III)Landroid/os/Bundle;";
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (format);
			__args [1] = new JniArgumentValue (detail);
			// Slot 2 is maxTime, the last parameter in the signature.
			__args [2] = new JniArgumentValue (maxTime);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPZI_L: a boolean then an int, returning a reference.
		/// </summary>
		static Delegate GetGetRouteInfo_ZIHandler ()
		{
			if (cb_getRouteInfo_ZI == null)
				cb_getRouteInfo_ZI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZI_L) n_GetRouteInfo_ZI);
			return cb_getRouteInfo_ZI;
		}

		/// <summary>
		/// The extended flag is already a C# bool when it arrives from JNI.
		/// </summary>
		static IntPtr n_GetRouteInfo_ZI (IntPtr jnienv, IntPtr native__this, bool extended, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default del = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (del.GetRouteInfo (extended, maxTime));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getRouteInfo' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='int']]"
		[Register ("getRouteInfo", "(ZI)Landroid/os/Bundle;", "GetGetRouteInfo_ZIHandler")]
		public unsafe virtual global::Android.OS.Bundle? GetRouteInfo (bool extended, int maxTime)
		{
			const string __id = "getRouteInfo.(ZI)Landroid/os/Bundle;";
			var __args = stackalloc JniArgumentValue [2];
			// extended fills slot 0 as a JNI boolean, matching the Z that comes first in (ZI).
			__args [0] = new JniArgumentValue (extended);
			__args [1] = new JniArgumentValue (maxTime);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// Same one-int delegate type as the other single-int getters.
		/// </summary>
		static Delegate GetGetRouteStatus_IHandler ()
		{
			if (cb_getRouteStatus_I == null)
				cb_getRouteStatus_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetRouteStatus_I);
			return cb_getRouteStatus_I;
		}

		/// <summary>
		/// Here the parameter is spelled maxtime; JNI matching uses only types and order, so the
		/// name has no effect on binding.
		/// </summary>
		static IntPtr n_GetRouteStatus_I (IntPtr jnienv, IntPtr native__this, int maxtime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default del = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Returns the Bundle handle to Java in the same way as the other one-int members.
			return JNIEnv.ToLocalJniHandle (del.GetRouteStatus (maxtime));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getRouteStatus' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getRouteStatus", "(I)Landroid/os/Bundle;", "GetGetRouteStatus_IHandler")]
		public unsafe virtual global::Android.OS.Bundle? GetRouteStatus (int maxtime)
		{
			// Uses the same (I)Landroid/os/Bundle; signature as GetMobileData.
			const string __id = "getRouteStatus.(I)Landroid/os/Bundle;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maxtime);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// Follows the same lazy caching as every getter here; each cb_ field is written only when
		/// it is still null.
		/// </summary>
		static Delegate GetGetUniqueDeviceId_IHandler ()
		{
			if (cb_getUniqueDeviceId_I == null)
				cb_getUniqueDeviceId_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetUniqueDeviceId_I);
			return cb_getUniqueDeviceId_I;
		}

		/// <summary>
		/// One int in, Bundle handle out, like n_GetRouteStatus_I.
		/// </summary>
		static IntPtr n_GetUniqueDeviceId_I (IntPtr jnienv, IntPtr native__this, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default del = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (del.GetUniqueDeviceId (maxTime));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getUniqueDeviceId' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getUniqueDeviceId", "(I)Landroid/os/Bundle;", "GetGetUniqueDeviceId_IHandler")]
		public unsafe virtual global::Android.OS.Bundle? GetUniqueDeviceId (int maxTime)
		{
			// The id pairs getUniqueDeviceId with its one-int signature.
			const string __id = "getUniqueDeviceId.(I)Landroid/os/Bundle;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maxTime);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// GoOnline, GetRouteInfo and GpsSwitchOn all have a boolean-then-int shape, so all three
		/// getters cast to _JniMarshal_PPZI_L.
		/// </summary>
		static Delegate GetGoOnline_ZIHandler ()
		{
			if (cb_goOnline_ZI == null)
				cb_goOnline_ZI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZI_L) n_GoOnline_ZI);
			return cb_goOnline_ZI;
		}

		/// <summary>
		/// online arrives as a C# bool and maxTime as an int.
		/// </summary>
		static IntPtr n_GoOnline_ZI (IntPtr jnienv, IntPtr native__this, bool online, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default del = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (del.GoOnline (online, maxTime));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='goOnline' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='int']]"
		[Register ("goOnline", "(ZI)Landroid/os/Bundle;", "GetGoOnline_ZIHandler")]
		public unsafe virtual global::Android.OS.Bundle? GoOnline (bool online, int maxTime)
		{
			const string __id = "goOnline.(ZI)Landroid/os/Bundle;";
			var __args = stackalloc JniArgumentValue [2];
			// online fills slot 0 and maxTime slot 1, as (ZI) requires.
			__args [0] = new JniArgumentValue (online);
			__args [1] = new JniArgumentValue (maxTime);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// Built once and then returned from the cached static field.
		/// </summary>
		static Delegate GetGpsSwitchOn_ZIHandler ()
		{
			if (cb_gpsSwitchOn_ZI == null)
				cb_gpsSwitchOn_ZI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZI_L) n_GpsSwitchOn_ZI);
			return cb_gpsSwitchOn_ZI;
		}

		/// <summary>
		/// Same marshal shape as n_GoOnline_ZI, but the call targets GpsSwitchOn.
		/// </summary>
		static IntPtr n_GpsSwitchOn_ZI (IntPtr jnienv, IntPtr native__this, bool switchOn, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default del = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (del.GpsSwitchOn (switchOn, maxTime));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='gpsSwitchOn' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='int']]"
		[Register ("gpsSwitchOn", "(ZI)Landroid/os/Bundle;", "GetGpsSwitchOn_ZIHandler")]
		public unsafe virtual global::Android.OS.Bundle? GpsSwitchOn (bool switchOn, int maxTime)
		{
			// The id must match the Register attribute's (ZI)Landroid/os/Bundle; signature.
			const string __id = "gpsSwitchOn.(ZI)Landroid/os/Bundle;";
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (switchOn);
			__args [1] = new JniArgumentValue (maxTime);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		static Delegate GetHighlightPoi_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayIIHandler ()
		{
			if (cb_highlightPoi_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayII == null)
				cb_highlightPoi_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLLI_L) n_HighlightPoi_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayII);
			return cb_highlightPoi_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayII;
		}

		/// <summary>
		/// The int array acts as an in/out argument: its elements are copied into a managed array,
		/// the managed method may change them, and the changes are written back to the Java array
		/// before returning.
		/// </summary>
		static IntPtr n_HighlightPoi_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayII (IntPtr jnienv, IntPtr native__this, IntPtr native_category, IntPtr native_name, IntPtr native_sound, IntPtr native_pos, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default del = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? category = JNIEnv.GetString (native_category, JniHandleOwnership.DoNotTransfer);
			string? name = JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			string? sound = JNIEnv.GetString (native_sound, JniHandleOwnership.DoNotTransfer);
			// GetArray copies the Java int[] into a new managed array and leaves the Java array
			// with the caller; a zero handle gives null, which skips the copy back below.
			int[]? pos = (int[]?) JNIEnv.GetArray (native_pos, JniHandleOwnership.DoNotTransfer, typeof (int));
			// The result handle is taken before the copy back, so the managed method has finished
			// with pos before its values are synchronized.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (del.HighlightPoi (category, name, sound, pos, maxTime));
			if (pos != null) {
				// Writes any edits made to pos back into the caller's Java array, so Java sees
				// values changed by a C# override.
				JNIEnv.CopyArray (pos, native_pos);
			}
			// Returned only after the array is synchronized.
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='highlightPoi' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='int[]'] and parameter[5][@type='int']]"
		[Register ("highlightPoi", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;[II)Landroid/os/Bundle;", "GetHighlightPoi_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayIIHandler")]
		public unsafe virtual global::Android.OS.Bundle? HighlightPoi (string? category, string? name, string? sound, int[]? pos, int maxTime)
		{
			const string __id = "highlightPoi.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;[II)Landroid/os/Bundle;";
			IntPtr native_category = JNIEnv.NewString (category);
			IntPtr native_name = JNIEnv.NewString (name);
			IntPtr native_sound = JNIEnv.NewString (sound);
			// Copies pos into a new Java int[] local reference; a null pos gives a zero handle.
			IntPtr native_pos = JNIEnv.NewArray (pos);
			try {
				var __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_category);
				__args [1] = new JniArgumentValue (native_name);
				__args [2] = new JniArgumentValue (native_sound);
				// The array goes by handle, so the Java method can change its elements in place.
				__args [3] = new JniArgumentValue (native_pos);
				__args [4] = new JniArgumentValue (maxTime);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The three string references are released unconditionally, whether the call
				// succeeded or threw.
				JNIEnv.DeleteLocalRef (native_category);
				JNIEnv.DeleteLocalRef (native_name);
				JNIEnv.DeleteLocalRef (native_sound);
				// Copies the Java array's elements back into pos, so changes made by Java are
				// visible to the C# caller, and then frees the array reference. This runs only
				// when pos is not null, because a null pos had no Java array.
				if (pos != null) {
					JNIEnv.CopyArray (native_pos, pos);
					JNIEnv.DeleteLocalRef (native_pos);
				}
				// Keeps pos reachable up to this point, through the copy back above.
				GC.KeepAlive (pos);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPLLZ_L: two string references and a boolean, returning a reference.
		/// </summary>
		static Delegate GetImportFile_Ljava_lang_String_Ljava_lang_String_ZHandler ()
		{
			if (cb_importFile_Ljava_lang_String_Ljava_lang_String_Z == null)
				cb_importFile_Ljava_lang_String_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLZ_L) n_ImportFile_Ljava_lang_String_Ljava_lang_String_Z);
			return cb_importFile_Ljava_lang_String_Ljava_lang_String_Z;
		}

		/// <summary>
		/// This is the only member shown that takes no maxTime and returns a string instead of a
		/// Bundle.
		/// </summary>
		static IntPtr n_ImportFile_Ljava_lang_String_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_base64Content, IntPtr native_fileName, bool append)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default del = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			string? base64Content = JNIEnv.GetString (native_base64Content, JniHandleOwnership.DoNotTransfer);
			string? fileName = JNIEnv.GetString (native_fileName, JniHandleOwnership.DoNotTransfer);
			// NewString turns the managed result into a new Java string local reference for the
			// JNI caller; a null result gives a zero handle.
			return JNIEnv.NewString (del.ImportFile (base64Content, fileName, append));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='importFile' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean']]"
		[Register ("importFile", "(Ljava/lang/String;Ljava/lang/String;Z)Ljava/lang/String;", "GetImportFile_Ljava_lang_String_Ljava_lang_String_ZHandler")]
		public unsafe virtual string? ImportFile (string? base64Content, string? fileName, bool append)
		{
			const string __id = "importFile.(Ljava/lang/String;Ljava/lang/String;Z)Ljava/lang/String;";
			// Both strings are created before the try; the finally deletes each of them once the
			// call has returned or thrown.
			IntPtr native_base64Content = JNIEnv.NewString (base64Content);
			IntPtr native_fileName = JNIEnv.NewString (fileName);
			try {
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_base64Content);
				__args [1] = new JniArgumentValue (native_fileName);
				// append goes as a JNI boolean, the Z at the end of the parameter list.
				__args [2] = new JniArgumentValue (append);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// GetString reads the returned jstring and, with TransferLocalRef, deletes it; a
				// zero handle gives null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both argument references are freed on every path out of the call.
				JNIEnv.DeleteLocalRef (native_base64Content);
				JNIEnv.DeleteLocalRef (native_fileName);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Same one-int delegate type as the other single-int getters.
		/// </summary>
		static Delegate GetIsApplicationInForeground_IHandler ()
		{
			if (cb_isApplicationInForeground_I == null)
				cb_isApplicationInForeground_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_IsApplicationInForeground_I);
			return cb_isApplicationInForeground_I;
		}

		/// <summary>
		/// Forwards maxTime to the virtual method and returns its Bundle as a local reference.
		/// </summary>
		static IntPtr n_IsApplicationInForeground_I (IntPtr jnienv, IntPtr native__this, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default del = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (del.IsApplicationInForeground (maxTime));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='isApplicationInForeground' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("isApplicationInForeground", "(I)Landroid/os/Bundle;", "GetIsApplicationInForeground_IHandler")]
		public unsafe virtual global::Android.OS.Bundle? IsApplicationInForeground (int maxTime)
		{
			// The id must agree with the (I)Landroid/os/Bundle; signature in the Register
			// attribute.
			const string __id = "isApplicationInForeground.(I)Landroid/os/Bundle;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maxTime);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// A zero handle from Java yields null rather than an empty Bundle.
			return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// The last handler getter here; like the rest, it returns the cached delegate after the
		/// first call.
		/// </summary>
		static Delegate GetIsApplicationRunning_IHandler ()
		{
			if (cb_isApplicationRunning_I == null)
				cb_isApplicationRunning_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_IsApplicationRunning_I);
			return cb_isApplicationRunning_I;
		}

		/// <summary>
		/// Finds the managed peer for native__this and forwards maxTime unchanged.
		/// </summary>
		static IntPtr n_IsApplicationRunning_I (IntPtr jnienv, IntPtr native__this, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default del = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// A null managed result reaches Java as a zero handle.
			return JNIEnv.ToLocalJniHandle (del.IsApplicationRunning (maxTime));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='isApplicationRunning' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("isApplicationRunning", "(I)Landroid/os/Bundle;", "GetIsApplicationRunning_IHandler")]
		public unsafe virtual global::Android.OS.Bundle? IsApplicationRunning (int maxTime)
		{
			// Differs from isApplicationInForeground only in the method name, because the
			// signatures match.
			const string __id = "isApplicationRunning.(I)Landroid/os/Bundle;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (maxTime);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// The wrapper owns the returned local reference and releases it, so the caller
			// receives a managed Bundle or null.
			return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
