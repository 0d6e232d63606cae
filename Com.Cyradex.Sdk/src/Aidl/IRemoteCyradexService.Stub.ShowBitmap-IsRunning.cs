/*
 * Bridges the AIDL service stub between Java and managed code in both directions. The static n_
 * methods are entered from Java through JNI: each one finds the managed Stub peer behind the Java
 * this handle, turns raw handles into strings, int arrays, Bundles or callback objects, calls the
 * managed implementation, and hands any returned object back as a new local JNI reference. Each
 * Get…Handler builds its entry delegate on first request and caches it in its cb_ field.
 * StubInvoker goes the other way: it wraps a Java stub object and calls its abstract Java methods
 * through the shared _members table, staging arguments in a stack buffer and releasing temporary
 * references in finally blocks.
 */
using System;
using System.Text;
using Android.OS;
using Android.Runtime;
using Java.Interop;


namespace Com.Cyradex.Sdk.Aidl {
	public partial interface IRemoteCyradexService : global::Android.OS.IInterface {

		/// <java-name>
		/// com/cyradex/sdk/aidl/IRemoteCyradexService$Stub
		/// </java-name>
		public abstract partial class Stub : global::Android.OS.Binder, global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService {
			/// <java-name>
			/// DESCRIPTOR
			/// </java-name>
			public static class InterfaceConsts {
				/// <summary>
				/// Exposes the constant to Java under the field name DESCRIPTOR; its value is the
				/// Java-form interface name, used as the AIDL interface token.
				/// </summary>
				[global::Android.Runtime.Register ("DESCRIPTOR")]
				public const string Descriptor = "com.cyradex.sdk.aidl.IRemoteCyradexService";
			}

            /// <summary>
            /// Java enters here with the JNI environment and the Java this handle, and only
            /// primitives cross, so p0, p1 and p2 arrive unchanged. DoNotTransfer leaves the this
            /// reference owned by the JNI caller. The managed result goes back as a fresh local
            /// reference, which the Java side receives as the return object.
            /// </summary>
            static IntPtr n_ShowBitmap_IZI (IntPtr jnienv, IntPtr native__this, int p0, bool p1, int p2)
            {
                // The ! operator only silences the nullable warning; it performs no runtime check
                // on the peer lookup.
                return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.ShowBitmap (p0, p1, p2));
            }

            /// <summary>
            /// Creates the entry delegate on the first request and returns that same cached
            /// delegate afterwards. JNINativeWrapper.CreateDelegate wraps
            /// n_ShowCoordinatesOnMap_arrayIII for the native transition, and the delegate type's
            /// parameter list must match that method exactly.
            /// </summary>
            static Delegate GetShowCoordinatesOnMap_arrayIIIHandler ()
            {
                if (cb_showCoordinatesOnMap_arrayIII == null)
                    cb_showCoordinatesOnMap_arrayIII = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLII_L (n_ShowCoordinatesOnMap_arrayIII));
                return cb_showCoordinatesOnMap_arrayIII;
            }

            /// <summary>
            /// Marshals a Java int[] into a managed array, runs the managed method, then writes the
            /// array back so the Java caller sees any changes to its elements.
            /// </summary>
            static IntPtr n_ShowCoordinatesOnMap_arrayIII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
            {
                Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                // GetArray builds a managed int[] from the Java array handle; the typeof(int)
                // argument selects int element conversion.
                int[]? p0 = (int[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (int));
                IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ShowCoordinatesOnMap (p0, p1, p2));
                // The copy-back runs after the call, so it carries whatever the implementation
                // wrote. Example: Java passes {1, 2, 3} and ShowCoordinatesOnMap sets p0[0] = 9;
                // the Java array then holds {9, 2, 3}, whereas without this step the caller would
                // still see {1, 2, 3}.
                if (p0 != null)
                    JNIEnv.CopyArray (p0, native_p0);
                // The result handle was created before the copy-back, so writing back the array
                // does not change what is returned.
                return __ret;
            }

            /// <summary>
            /// Same lazy, cached creation as the other handler getters, here for the two-int
            /// showDialog entry point.
            /// </summary>
            static Delegate GetShowDialog_IIHandler ()
            {
                if (cb_showDialog_II == null)
                    cb_showDialog_II = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPII_L (n_ShowDialog_II));
                return cb_showDialog_II;
            }

            /// <summary>
            /// No conversion is needed for two ints: a Java call with (2, 7) reaches ShowDialog as
            /// p0 = 2, p1 = 7.
            /// </summary>
            static IntPtr n_ShowDialog_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
            {
                return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.ShowDialog (p0, p1));
            }

            /// <summary>
            /// Caches one delegate for the entry point that takes three strings, a boolean and an
            /// int.
            /// </summary>
            static Delegate GetShowHierarchyDialog_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZIHandler ()
            {
                if (cb_showHierarchyDialog_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZI == null)
                    cb_showHierarchyDialog_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZI = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLLZI_L (n_ShowHierarchyDialog_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZI));
                return cb_showHierarchyDialog_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZI;
            }

            /// <summary>
            /// The three string handles are converted in parameter order before the managed call.
            /// Each GetString makes a managed string from a Java string handle, and DoNotTransfer
            /// leaves those references with the caller.
            /// </summary>
            static IntPtr n_ShowHierarchyDialog_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, bool p3, int p4)
            {
                Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
                string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
                string? p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
                // The ! marks only suppress nullable warnings, so ShowHierarchyDialog receives
                // exactly what GetString produced for each handle.
                return JNIEnv.ToLocalJniHandle (__this.ShowHierarchyDialog (p0!, p1!, p2!, p3, p4));
            }

            /// <summary>
            /// Caches the delegate for the entry point that takes a string followed by int, boolean
            /// and int arguments.
            /// </summary>
            static Delegate GetShowMessage_Ljava_lang_String_IZIHandler ()
            {
                if (cb_showMessage_Ljava_lang_String_IZI == null)
                    cb_showMessage_Ljava_lang_String_IZI = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLIZI_L (n_ShowMessage_Ljava_lang_String_IZI));
                return cb_showMessage_Ljava_lang_String_IZI;
            }

            /// <summary>
            /// Converts the single string handle, then forwards the remaining primitive arguments
            /// unchanged to ShowMessage.
            /// </summary>
            static IntPtr n_ShowMessage_Ljava_lang_String_IZI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, bool p2, int p3)
            {
                Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.ShowMessage (p0!, p1, p2, p3));
            }

            /// <summary>
            /// Caches the delegate for the entry point that takes an int array and one int.
            /// </summary>
            static Delegate GetShowRectangleOnMap_arrayIIHandler ()
            {
                if (cb_showRectangleOnMap_arrayII == null)
                    cb_showRectangleOnMap_arrayII = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_L (n_ShowRectangleOnMap_arrayII));
                return cb_showRectangleOnMap_arrayII;
            }

            /// <summary>
            /// Follows the same copy-in, call, copy-back sequence as
            /// n_ShowCoordinatesOnMap_arrayIII, with one trailing int instead of two.
            /// </summary>
            static IntPtr n_ShowRectangleOnMap_arrayII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
            {
                Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                int[]? p0 = (int[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (int));
                IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ShowRectangleOnMap (p0, p1));
                // Skipped when no managed array was produced, so CopyArray is only reached with a
                // non-null managed array.
                if (p0 != null)
                    JNIEnv.CopyArray (p0, native_p0);
                return __ret;
            }

            /// <summary>
            /// Caches the delegate for the single-int skipNextWaypoint entry point.
            /// </summary>
            static Delegate GetSkipNextWaypoint_IHandler ()
            {
                if (cb_skipNextWaypoint_I == null)
                    cb_skipNextWaypoint_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_SkipNextWaypoint_I));
                return cb_skipNextWaypoint_I;
            }

            /// <summary>
            /// Forwards the int unchanged and wraps the managed result as a new local reference for
            /// Java.
            /// </summary>
            static IntPtr n_SkipNextWaypoint_I (IntPtr jnienv, IntPtr native__this, int p0)
            {
                return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SkipNextWaypoint (p0));
            }

            /// <summary>
            /// This delegate type returns nothing, matching n_SoundMutex_Z, which has no result to
            /// convert.
            /// </summary>
            static Delegate GetSoundMutex_ZHandler ()
            {
                if (cb_soundMutex_Z == null)
                    cb_soundMutex_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SoundMutex_Z));
                return cb_soundMutex_Z;
            }

            /// <summary>
            /// The JNI boolean arrives as a C# bool and is passed straight to SoundMutex; nothing
            /// is returned to Java.
            /// </summary>
            static void n_SoundMutex_Z (IntPtr jnienv, IntPtr native__this, bool p0)
            {
                Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SoundMutex (p0);
            }

            /// <summary>
            /// Caches the delegate for startNavi, which shares the boolean-in, void-out shape of
            /// soundMutex.
            /// </summary>
            static Delegate GetStartNavi_ZHandler ()
            {
                if (cb_startNavi_Z == null)
                    cb_startNavi_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_StartNavi_Z));
                return cb_startNavi_Z;
            }

            /// <summary>
            /// Nothing is returned, so there is no local reference to create.
            /// </summary>
            static void n_StartNavi_Z (IntPtr jnienv, IntPtr native__this, bool p0)
            {
                Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.StartNavi (p0);
            }

            /// <summary>
            /// Caches the delegate for the entry point that takes a Bundle followed by int, boolean
            /// and int.
            /// </summary>
            static Delegate GetStartNavigation_Landroid_os_Bundle_IZIHandler ()
            {
                if (cb_startNavigation_Landroid_os_Bundle_IZI == null)
                    cb_startNavigation_Landroid_os_Bundle_IZI = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLIZI_L (n_StartNavigation_Landroid_os_Bundle_IZI));
                return cb_startNavigation_Landroid_os_Bundle_IZI;
            }

            /// <summary>
            /// Resolves the Bundle handle to a managed Bundle before the call; the primitive
            /// arguments pass through unchanged.
            /// </summary>
            static IntPtr n_StartNavigation_Landroid_os_Bundle_IZI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, bool p2, int p3)
            {
                Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                // GetObject returns a managed Bundle wrapper for the handle. DoNotTransfer means
                // the wrapper does not take over the caller's reference.
                global::Android.OS.Bundle? p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.StartNavigation (p0!, p1, p2, p3));
            }

            /// <summary>
            /// Caches the delegate for the single-int stopNavigation entry point.
            /// </summary>
            static Delegate GetStopNavigation_IHandler ()
            {
                if (cb_stopNavigation_I == null)
                    cb_stopNavigation_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_StopNavigation_I));
                return cb_stopNavigation_I;
            }

            /// <summary>
            /// Forwards the int to StopNavigation and returns its result as a new local reference.
            /// </summary>
            static IntPtr n_StopNavigation_I (IntPtr jnienv, IntPtr native__this, int p0)
            {
                return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.StopNavigation (p0));
            }

            /// <summary>
            /// Caches the delegate for switchMap, which takes a string and an int.
            /// </summary>
            static Delegate GetSwitchMap_Ljava_lang_String_IHandler ()
            {
                if (cb_switchMap_Ljava_lang_String_I == null)
                    cb_switchMap_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_L (n_SwitchMap_Ljava_lang_String_I));
                return cb_switchMap_Ljava_lang_String_I;
            }

            /// <summary>
            /// Converts the string handle and forwards it with the int to SwitchMap.
            /// </summary>
            static IntPtr n_SwitchMap_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
            {
                Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.SwitchMap (p0!, p1));
            }

            /// <summary>
            /// Caches the delegate for tripAddUserEvent, which takes a string and two ints.
            /// </summary>
            static Delegate GetTripAddUserEvent_Ljava_lang_String_IIHandler ()
            {
                if (cb_tripAddUserEvent_Ljava_lang_String_II == null)
                    cb_tripAddUserEvent_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLII_L (n_TripAddUserEvent_Ljava_lang_String_II));
                return cb_tripAddUserEvent_Ljava_lang_String_II;
            }

            /// <summary>
            /// Converts the string handle, then forwards it with the two ints to TripAddUserEvent.
            /// </summary>
            static IntPtr n_TripAddUserEvent_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
            {
                Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.TripAddUserEvent (p0!, p1, p2));
            }

            /// <summary>
            /// Caches the delegate for the single-int tripEnd entry point.
            /// </summary>
            static Delegate GetTripEnd_IHandler ()
            {
                if (cb_tripEnd_I == null)
                    cb_tripEnd_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_TripEnd_I));
                return cb_tripEnd_I;
            }

            /// <summary>
            /// Forwards the int to TripEnd and returns its result as a new local reference.
            /// </summary>
            static IntPtr n_TripEnd_I (IntPtr jnienv, IntPtr native__this, int p0)
            {
                return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.TripEnd (p0));
            }

            /// <summary>
            /// Caches the delegate for tripStart, which takes a string and two ints.
            /// </summary>
            static Delegate GetTripStart_Ljava_lang_String_IIHandler ()
            {
                if (cb_tripStart_Ljava_lang_String_II == null)
                    cb_tripStart_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLII_L (n_TripStart_Ljava_lang_String_II));
                return cb_tripStart_Ljava_lang_String_II;
            }

            /// <summary>
            /// Converts the string handle, then forwards it with the two ints to TripStart.
            /// </summary>
            static IntPtr n_TripStart_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
            {
                Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.TripStart (p0!, p1, p2));
            }

            /// <summary>
            /// Caches the delegate for unloadExternalFile, which takes a string and two ints.
            /// </summary>
            static Delegate GetUnloadExternalFile_Ljava_lang_String_IIHandler ()
            {
                if (cb_unloadExternalFile_Ljava_lang_String_II == null)
                    cb_unloadExternalFile_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLII_L (n_UnloadExternalFile_Ljava_lang_String_II));
                return cb_unloadExternalFile_Ljava_lang_String_II;
            }

            /// <summary>
            /// Converts the string handle, then forwards it with the two ints to
            /// UnloadExternalFile.
            /// </summary>
            static IntPtr n_UnloadExternalFile_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
            {
                Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.UnloadExternalFile (p0!, p1, p2));
            }

            /// <summary>
            /// Caches the delegate for UnloadGFFile, which takes a string and an int.
            /// </summary>
            static Delegate GetUnloadGFFile_Ljava_lang_String_IHandler ()
            {
                if (cb_unloadGFFile_Ljava_lang_String_I == null)
                    cb_unloadGFFile_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_L (n_UnloadGFFile_Ljava_lang_String_I));
                return cb_unloadGFFile_Ljava_lang_String_I;
            }

            /// <summary>
            /// Converts the string handle and forwards it with the int to UnloadGFFile.
            /// </summary>
            static IntPtr n_UnloadGFFile_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
            {
                Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.UnloadGFFile (p0!, p1));
            }

            /// <summary>
            /// Caches the delegate for unloadGeoFile, which takes a string and an int.
            /// </summary>
            static Delegate GetUnloadGeoFile_Ljava_lang_String_IHandler ()
            {
                if (cb_unloadGeoFile_Ljava_lang_String_I == null)
                    cb_unloadGeoFile_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_L (n_UnloadGeoFile_Ljava_lang_String_I));
                return cb_unloadGeoFile_Ljava_lang_String_I;
            }

            /// <summary>
            /// Converts the string handle and forwards it with the int to UnloadGeoFile.
            /// </summary>
            static IntPtr n_UnloadGeoFile_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
            {
                Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.UnloadGeoFile (p0!, p1));
            }

            /// <summary>
            /// Caches the delegate for unregisterCallback, which takes one object and returns
            /// nothing.
            /// </summary>
            static Delegate GetUnregisterCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_Handler ()
            {
                if (cb_unregisterCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_ == null)
                    cb_unregisterCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_UnregisterCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_));
                return cb_unregisterCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_;
            }

            /// <summary>
            /// Resolves the callback handle and passes it to UnregisterCallback; nothing is
            /// returned to Java.
            /// </summary>
            static void n_UnregisterCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                // Requesting the interface type makes GetObject yield an object that implements
                // IRemoteServiceCallback for the Java handle, and DoNotTransfer leaves the
                // reference with the caller.
                global::Com.Cyradex.Sdk.Aidl.IRemoteServiceCallback? p0 = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteServiceCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
                __this.UnregisterCallback (p0!);
            }

            /// <summary>
            /// Caches the delegate for updatePois, which takes a string and two ints.
            /// </summary>
            static Delegate GetUpdatePois_Ljava_lang_String_IIHandler ()
            {
                if (cb_updatePois_Ljava_lang_String_II == null)
                    cb_updatePois_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLII_L (n_UpdatePois_Ljava_lang_String_II));
                return cb_updatePois_Ljava_lang_String_II;
            }

            /// <summary>
            /// Converts the string handle, then forwards it with the two ints to UpdatePois.
            /// </summary>
            static IntPtr n_UpdatePois_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
            {
                Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub __this = global::Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
                string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.UpdatePois (p0!, p1, p2));
            }

            /// <summary>
            /// Caches the delegate for the parameterless, boolean-returning isAppRunning entry
            /// point.
            /// </summary>
            static Delegate GetIsAppRunningHandler ()
            {
                if (cb_isAppRunning == null)
                    cb_isAppRunning = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsAppRunning));
                return cb_isAppRunning;
            }

            /// <summary>
            /// A boolean result goes back directly as a JNI boolean, so no handle is created. The
            /// property getter is read on the peer found for the Java this handle.
            /// </summary>
            static bool n_IsAppRunning (IntPtr jnienv, IntPtr native__this)
            {
                return Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.IsAppRunning;
            }

            /// <summary>
            /// Caches the delegate for the parameterless, boolean-returning isRunning entry point.
            /// </summary>
            static Delegate GetIsRunningHandler ()
            {
                if (cb_isRunning == null)
                    cb_isRunning = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsRunning));
                return cb_isRunning;
            }

            /// <summary>
            /// Reads IsRunning on the resolved peer and returns the bool unchanged.
            /// </summary>
            static bool n_IsRunning (IntPtr jnienv, IntPtr native__this)
            {
                return Java.Lang.Object.GetObject<Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.IsRunning;
            }

            /// <summary>
            /// Maps the Java stub class to the managed Stub type. StubInvoker's overrides and every
            /// Invoke call below look up Java method IDs through this table.
            /// </summary>
            internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/cyradex/sdk/aidl/IRemoteCyradexService$Stub", typeof (Stub));
		}

		[global::Android.Runtime.Register ("com/cyradex/sdk/aidl/IRemoteCyradexService$Stub", DoNotGenerateAcw=true)]
		internal partial class StubInvoker : global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Stub {

			/// <summary>
			/// Wraps an existing Java object handle; transfer tells the base class whether it takes
			/// over that reference.
			/// </summary>
			public StubInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
			{
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Returns the Stub's table, so method lookups for the invoker resolve against the
				// Java stub class.
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				// Reports the managed Stub type from the shared table as the binding's threshold
				// type.
				get { return _members.ManagedPeerType; }
			}

            public override unsafe bool IsAppRunning {
                // The Register attribute pairs the Java name and signature with
                // GetIsAppRunningHandler, which links Java calls of isAppRunning to
                // n_IsAppRunning.
                [Register ("isAppRunning", "()Z", "GetIsAppRunningHandler")]
                get {
                    const string __id = "isAppRunning.()Z";
                    // Passes a null argument pointer because the Java method takes no parameters.
                    // Because the method is invoked as abstract, the call dispatches to the Java
                    // object's own implementation.
                    return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
                }
            }

            public override unsafe bool IsRunning {
                [Register ("isRunning", "()Z", "GetIsRunningHandler")]
                get {
                    const string __id = "isRunning.()Z";
                    // Uses the same pattern as IsAppRunning. The __id string joins the Java name
                    // and JNI signature with a dot, and that string is the key used to find the
                    // method.
                    return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
                }
            }

            /// <summary>
            /// Calls the Java addBitmapToMap method with a string and three ints and wraps the
            /// returned Bundle.
            /// </summary>
            [global::Android.Runtime.Register ("addBitmapToMap", "(Ljava/lang/String;III)Landroid/os/Bundle;", "GetAddBitmapToMap_Ljava_lang_String_IIIHandler")]
            public override unsafe global::Android.OS.Bundle AddBitmapToMap (string p0, int p1, int p2, int p3)
            {
                const string __id = "addBitmapToMap.(Ljava/lang/String;III)Landroid/os/Bundle;";
                // Creates a local Java string reference that must be released; the finally block
                // below does this whether the call returns or throws.
                IntPtr native_p0 = JNIEnv.NewString (p0);
                try {
                    // A four-slot stack buffer holds the arguments in the order of the JNI
                    // signature: string handle first, then the three ints.
                    JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                    __args [0] = new JniArgumentValue (native_p0);
                    __args [1] = new JniArgumentValue (p1);
                    __args [2] = new JniArgumentValue (p2);
                    __args [3] = new JniArgumentValue (p3);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
                    // TransferLocalRef hands the returned local reference to the wrapper, so it is
                    // not deleted separately here.
                    return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
                } finally {
                    // Deletes only the temporary string reference; the returned Bundle's reference
                    // is now owned by its wrapper.
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            /// <summary>
            /// Calls addEntryToItinerary with a string, a Bundle and two ints, releasing the string
            /// reference afterwards.
            /// </summary>
            [global::Android.Runtime.Register ("addEntryToItinerary", "(Ljava/lang/String;Landroid/os/Bundle;II)Landroid/os/Bundle;", "GetAddEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_IIHandler")]
            public override unsafe global::Android.OS.Bundle AddEntryToItinerary (string p0, global::Android.OS.Bundle p1, int p2, int p3)
            {
                const string __id = "addEntryToItinerary.(Ljava/lang/String;Landroid/os/Bundle;II)Landroid/os/Bundle;";
                IntPtr native_p0 = JNIEnv.NewString (p0);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                    __args [0] = new JniArgumentValue (native_p0);
                    // A null Bundle is passed as IntPtr.Zero, which Java receives as null;
                    // otherwise the Bundle's existing handle is passed without a new reference.
                    __args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                    __args [2] = new JniArgumentValue (p2);
                    __args [3] = new JniArgumentValue (p3);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
                } finally {
                    JNIEnv.DeleteLocalRef (native_p0);
                    // Keeps the Bundle wrapper reachable until the Java call has finished, so its
                    // handle stays valid for the whole call.
                    GC.KeepAlive (p1);
                }
            }

            /// <summary>
            /// Calls addItinerary with a Bundle array, a string and an int, and copies the Java
            /// array back into the managed array afterwards.
            /// </summary>
            [global::Android.Runtime.Register ("addItinerary", "([Landroid/os/Bundle;Ljava/lang/String;I)Landroid/os/Bundle;", "GetAddItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_IHandler")]
            public override unsafe global::Android.OS.Bundle AddItinerary (global::Android.OS.Bundle[] p0, string p1, int p2)
            {
                const string __id = "addItinerary.([Landroid/os/Bundle;Ljava/lang/String;I)Landroid/os/Bundle;";
                // Builds a new Java Bundle[] from the managed array's element handles; this local
                // array reference is released in the finally block.
                IntPtr native_p0 = JNIEnv.NewArray<global::Android.OS.Bundle> (p0);
                IntPtr native_p1 = JNIEnv.NewString (p1);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                    __args [0] = new JniArgumentValue (native_p0);
                    __args [1] = new JniArgumentValue (native_p1);
                    __args [2] = new JniArgumentValue (p2);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
                } finally {
                    // The copy-back and delete run only for a non-null managed array. Elements
                    // that the Java side replaced in its array are written back into p0, so the
                    // caller sees them.
                    if (p0 != null) {
                        JNIEnv.CopyArray<global::Android.OS.Bundle> (native_p0, p0);
                        JNIEnv.DeleteLocalRef (native_p0);
                    }
                    JNIEnv.DeleteLocalRef (native_p1);
                    // Keeps the managed array and its Bundle elements reachable until after the
                    // copy-back.
                    GC.KeepAlive (p0);
                }
            }

            /// <summary>
            /// Calls addJsonItinerary with two strings and an int; both temporary string references
            /// are deleted in finally.
            /// </summary>
            [global::Android.Runtime.Register ("addJsonItinerary", "(Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", "GetAddJsonItinerary_Ljava_lang_String_Ljava_lang_String_IHandler")]
            public override unsafe global::Android.OS.Bundle AddJsonItinerary (string p0, string p1, int p2)
            {
                const string __id = "addJsonItinerary.(Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;";
                IntPtr native_p0 = JNIEnv.NewString (p0);
                // The second string reference is created before the try block, so the finally
                // block covers both strings once the call is made.
                IntPtr native_p1 = JNIEnv.NewString (p1);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                    __args [0] = new JniArgumentValue (native_p0);
                    __args [1] = new JniArgumentValue (native_p1);
                    __args [2] = new JniArgumentValue (p2);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
                } finally {
                    JNIEnv.DeleteLocalRef (native_p0);
                    JNIEnv.DeleteLocalRef (native_p1);
                }
            }

            /// <summary>
            /// Calls addMapCorrectionEvents with one string and an int, following the same create,
            /// invoke and delete-in-finally pattern as AddBitmapToMap.
            /// </summary>
            [global::Android.Runtime.Register ("addMapCorrectionEvents", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetAddMapCorrectionEvents_Ljava_lang_String_IHandler")]
            public override unsafe global::Android.OS.Bundle AddMapCorrectionEvents (string p0, int p1)
            {
                const string __id = "addMapCorrectionEvents.(Ljava/lang/String;I)Landroid/os/Bundle;";
                IntPtr native_p0 = JNIEnv.NewString (p0);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                    __args [0] = new JniArgumentValue (native_p0);
                    __args [1] = new JniArgumentValue (p1);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
                } finally {
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            /// <summary>
            /// Calls addPoi with a Bundle and an int. No new JNI reference is created, so the
            /// finally block only has to keep the Bundle alive.
            /// </summary>
            [global::Android.Runtime.Register ("addPoi", "(Landroid/os/Bundle;I)Landroid/os/Bundle;", "GetAddPoi_Landroid_os_Bundle_IHandler")]
            public override unsafe global::Android.OS.Bundle AddPoi (global::Android.OS.Bundle p0, int p1)
            {
                const string __id = "addPoi.(Landroid/os/Bundle;I)Landroid/os/Bundle;";
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                    // Passes the Bundle's existing handle, or IntPtr.Zero for null, without
                    // creating a new reference.
                    __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                    __args [1] = new JniArgumentValue (p1);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
                } finally {
                    // Keeps the Bundle wrapper reachable until the Java call returns or throws.
                    GC.KeepAlive (p0);
                }
            }
		}
	}
}
