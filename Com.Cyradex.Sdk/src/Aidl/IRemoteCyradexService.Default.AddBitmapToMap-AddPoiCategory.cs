/*
 * Lets .NET and Java call each other for part of the Java class IRemoteCyradexService$Default: two
 * boolean properties and six methods that return a Bundle. Each Java method has two halves. A
 * public virtual C# member calls into Java through the class's JniPeerMembers table, using a
 * name-plus-JNI-signature id. A static n_ callback lets Java call into .NET: it finds the managed
 * peer and invokes that virtual member, so a C# override answers. The Register attribute ties each
 * Java name and signature to a getter that creates its callback delegate once and caches it in a
 * static field. Arguments become JNI local references before each call and are released in finally
 * blocks, while each returned Bundle takes ownership of its own local reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Aidl
{
	public partial interface IRemoteCyradexService : global::Android.OS.IInterface
	{

	[global::Android.Runtime.Register ("com/cyradex/sdk/aidl/IRemoteCyradexService$Default", DoNotGenerateAcw=true)]
	public partial class Default : global::Java.Lang.Object, global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService {

		/// <summary>
		/// These static fields, 14 through 113, each hold a marshaling delegate for one interface
		/// method; each name is the Java method name followed by its JNI parameter codes, for
		/// example _Landroid_os_Bundle_I for a Bundle and an int, or _ZI for a boolean and an int.
		/// </summary>
		static Delegate? cb_addStopOffPointToHistory_Landroid_os_Bundle_I;
		static Delegate? cb_addStopOffPointsToFavorites_Landroid_os_Bundle_I;
		static Delegate? cb_addTMCEvent_Landroid_os_Bundle_I;
		static Delegate? cb_asBinder;
		static Delegate? cb_bringApplicationToBackground;
		static Delegate? cb_calculateRoute_Ljava_lang_String_I;
		static Delegate? cb_changeApplicationOptions_Landroid_os_Bundle_I;
		static Delegate? cb_clearMapCorrectionEvents_I;
		static Delegate? cb_clearTMCTable_I;
		static Delegate? cb_closeDialogs_I;
		static Delegate? cb_deleteEntryInItinerary_Ljava_lang_String_II;
		static Delegate? cb_deleteItinerary_Ljava_lang_String_I;
		static Delegate? cb_deletePoi_Landroid_os_Bundle_I;
		static Delegate? cb_deletePoiCategory_Ljava_lang_String_Ljava_lang_String_I;
		static Delegate? cb_disableExternalGpsInput_I;
		static Delegate? cb_enableExternalGpsInput_I;
		static Delegate? cb_endApplication_I;
		static Delegate? cb_errorReport_I;
		static Delegate? cb_findNearbyPoi_ILjava_lang_String_III;
		static Delegate? cb_findNearbyPoiList_ILjava_lang_String_IIII;
		static Delegate? cb_flashMessage_Ljava_lang_String_I;
		static Delegate? cb_getActualGpsPosition_ZI;
		static Delegate? cb_getAddressList_Ljava_lang_String_ZII;
		static Delegate? cb_getApplicationOptions_I;
		static Delegate? cb_getApplicationVersion_I;
		static Delegate? cb_getCoordinatesFromOffset_Ljava_lang_String_JI;
		static Delegate? cb_getCurrentSpeedLimit_I;
		static Delegate? cb_getFavoritesList_ZI;
		static Delegate? cb_getHistoryList_ZI;
		static Delegate? cb_getItineraryList_Ljava_lang_String_I;
		static Delegate? cb_getLocationAddressInfo_arrayII;
		static Delegate? cb_getLocationRoadInfo_arrayII;
		static Delegate? cb_getMapCorrectionEvents_I;
		static Delegate? cb_getMapVersion_Ljava_lang_String_I;
		static Delegate? cb_getMobileData_I;
		static Delegate? cb_getNextInstruction_I;
		static Delegate? cb_getPoiCategoryList_I;
		static Delegate? cb_getPoiList_Ljava_lang_String_ZI;
		static Delegate? cb_getPoiOnRoute_IIIII;
		static Delegate? cb_getRoute_III;
		static Delegate? cb_getRouteInfo_ZI;
		static Delegate? cb_getRouteStatus_I;
		static Delegate? cb_getUniqueDeviceId_I;
		static Delegate? cb_goOnline_ZI;
		static Delegate? cb_gpsSwitchOn_ZI;
		static Delegate? cb_highlightPoi_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayII;
		static Delegate? cb_importFile_Ljava_lang_String_Ljava_lang_String_Z;
		static Delegate? cb_isApplicationInForeground_I;
		static Delegate? cb_isApplicationRunning_I;
		static Delegate? cb_loadComputedRoute_Ljava_lang_String_II;
		static Delegate? cb_loadComputedRoute2_Ljava_lang_String_Ljava_lang_String_I;
		static Delegate? cb_loadExternalFile_Ljava_lang_String_II;
		static Delegate? cb_loadGFFile_Ljava_lang_String_I;
		static Delegate? cb_loadGeoFile_Ljava_lang_String_Ljava_lang_String_I;
		static Delegate? cb_locationFromAddress_Ljava_lang_String_ZZI;
		static Delegate? cb_locationFromAddressEx_Ljava_lang_String_ZI;
		static Delegate? cb_locationFromAddressEx2_Ljava_lang_String_ZZI;
		static Delegate? cb_makeUserPoiVisible_ILjava_lang_String_ZI;
		static Delegate? cb_moveBitmap_IIII;
		static Delegate? cb_navigateToAddress_Ljava_lang_String_ZII;
		static Delegate? cb_onMenuCommand_III;
		static Delegate? cb_onlineServicesLogin_Ljava_lang_String_Ljava_lang_String_I;
		static Delegate? cb_onlineServicesSettings_I;
		static Delegate? cb_optimizeRoute_I;
		static Delegate? cb_playSoundTTS_Ljava_lang_String_I;
		static Delegate? cb_registerCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_;
		static Delegate? cb_reloadExternalFiles_I;
		static Delegate? cb_removeBitmap_II;
		static Delegate? cb_removeFavoriteFromList_Landroid_os_Bundle_I;
		static Delegate? cb_removeTMCEvent_II;
		static Delegate? cb_resetMobileData_I;
		static Delegate? cb_saveComputedRoute_Ljava_lang_String_I;
		static Delegate? cb_searchLocation_Ljava_lang_String_I;
		static Delegate? cb_selfTest_Ljava_lang_String_I;
		static Delegate? cb_sendGpsData_Ljava_lang_String_;
		static Delegate? cb_setApplicationOptions_Ljava_lang_String_I;
		static Delegate? cb_setDefaultValues_I;
		static Delegate? cb_setMobileData_Ljava_lang_String_I;
		static Delegate? cb_setPoiWarning_Landroid_os_Bundle_I;
		static Delegate? cb_setRoute_Ljava_lang_String_II;
		static Delegate? cb_showBitmap_IZI;
		static Delegate? cb_showCoordinatesOnMap_arrayIII;
		static Delegate? cb_showDialog_II;
		static Delegate? cb_showHierarchyDialog_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZI;
		static Delegate? cb_showMessage_Ljava_lang_String_IZI;
		static Delegate? cb_showRectangleOnMap_arrayII;
		static Delegate? cb_skipNextWaypoint_I;
		static Delegate? cb_soundMutex_Z;
		static Delegate? cb_startNavi_Z;
		static Delegate? cb_startNavigation_Landroid_os_Bundle_IZI;
		static Delegate? cb_stopNavigation_I;
		static Delegate? cb_switchMap_Ljava_lang_String_I;
		static Delegate? cb_tripAddUserEvent_Ljava_lang_String_II;
		static Delegate? cb_tripEnd_I;
		static Delegate? cb_tripStart_Ljava_lang_String_II;
		static Delegate? cb_unloadExternalFile_Ljava_lang_String_II;
		static Delegate? cb_unloadGFFile_Ljava_lang_String_I;
		static Delegate? cb_unloadGeoFile_Ljava_lang_String_I;
		static Delegate? cb_unregisterCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_;
		static Delegate? cb_updatePois_Ljava_lang_String_II;

		/// <summary>
		/// This is the Java class handle of IRemoteCyradexService$Default. It comes from the
		/// shared member table, so it is not looked up again for each call.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// PeerReference.Handle is the JNI class reference held by the member table, so
				// reading this property allocates no new reference and the caller must not delete
				// it.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning the shared table lets base Java.Lang.Object code resolve method ids against
		/// IRemoteCyradexService$Default rather than a parent class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Gives the same Java class handle as class_ref; together with ThresholdType it marks
			// which Java class and managed type this binding's members were resolved against.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// ManagedPeerType is the .NET type registered with the member table, which is Default
			// itself even when the instance is a subclass.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether this wrapper adopts and
		/// later releases the given JNI reference or leaves it with the caller.
		/// </summary>
		protected Default (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/class[@name='IRemoteCyradexService.Default']/constructor[@name='IRemoteCyradexService.Default' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe Default () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when Java created the object first and then activated this
			// managed peer; creating a second Java instance here would orphan one of them.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// StartCreateInstance runs the Java no-argument constructor for GetType(), so a C#
			// subclass gets an instance of its own Java wrapper class rather than the base class.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// TransferLocalRef makes this object adopt the local reference and turn it into its
			// long-lived handle; it has to happen before FinishCreateInstance, which works on this
			// object's handle.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			 _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Caches the isAppRunning callback once it is created; the static reference also keeps the
		/// delegate from being garbage collected while native code still holds a pointer to it.
		/// </summary>
		static Delegate? cb_isAppRunning;
#pragma warning disable 0169
		static Delegate GetIsAppRunningHandler ()
		{
			// Creates the delegate lazily on first request; _JniMarshal_PP_Z is the shape JNIEnv
			// pointer, this pointer, boolean return, matching the ()Z signature.
			if (cb_isAppRunning == null)
				cb_isAppRunning = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsAppRunning);
			return cb_isAppRunning;
		}

		static bool n_IsAppRunning (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the incoming this reference belongs to the JNI caller; the
			// null-forgiving operator assumes a managed peer exists for it.
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default? __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reading the virtual property here routes a Java-side call to whatever C# override
			// the peer's runtime type provides.
			return __this.IsAppRunning;
		}
#pragma warning restore 0169

		/// <summary>
		/// The base getter simply asks Java; a subclass that overrides it changes what both C#
		/// callers and Java callers through n_IsAppRunning see.
		/// </summary>
		public virtual unsafe bool IsAppRunning {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/class[@name='IRemoteCyradexService.Default']/method[@name='isAppRunning' and count(parameter)=0]"
			[Register ("isAppRunning", "()Z", "GetIsAppRunningHandler")]
			get {
				// The id is the Java method name, a dot, then its JNI descriptor; ()Z means no
				// parameters and a boolean result, and it must match the Java method exactly or
				// the lookup fails.
				const string __id = "isAppRunning.()Z";
				// A null argument pointer is fine because the signature takes no parameters.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		static Delegate? cb_isRunning;
#pragma warning disable 0169
		static Delegate GetIsRunningHandler ()
		{
			if (cb_isRunning == null)
				cb_isRunning = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsRunning);
			return cb_isRunning;
		}

		/// <summary>
		/// Same path as n_IsAppRunning: resolve the peer without taking ownership, then read the
		/// virtual IsRunning property.
		/// </summary>
		static bool n_IsRunning (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default? __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsRunning;
		}
#pragma warning restore 0169

		public virtual unsafe bool IsRunning {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/class[@name='IRemoteCyradexService.Default']/method[@name='isRunning' and count(parameter)=0]"
			[Register ("isRunning", "()Z", "GetIsRunningHandler")]
			get {
				// The descriptor ()Z must stay identical to the one in the Register attribute
				// above.
				const string __id = "isRunning.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		static Delegate? cb_addBitmapToMap_Ljava_lang_String_III;
#pragma warning disable 0169
		static Delegate GetAddBitmapToMap_Ljava_lang_String_IIIHandler ()
		{
			// _JniMarshal_PPLIII_L describes one object argument, three ints and an object result,
			// matching (Ljava/lang/String;III)Landroid/os/Bundle;.
			if (cb_addBitmapToMap_Ljava_lang_String_III == null)
				cb_addBitmapToMap_Ljava_lang_String_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIII_L) n_AddBitmapToMap_Ljava_lang_String_III);
			return cb_addBitmapToMap_Ljava_lang_String_III;
		}

		static IntPtr n_AddBitmapToMap_Ljava_lang_String_III (IntPtr jnienv, IntPtr native__this, IntPtr native_bitmapPath, int x, int y, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default? __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java string into a managed string; a null Java reference gives null, and
			// DoNotTransfer leaves the caller's reference alone.
			string? bitmapPath = Android.Runtime.JNIEnv.GetString (native_bitmapPath, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle hands Java a fresh local reference to the returned Bundle, which
			// the Java side then owns; a null result becomes a zero handle.
			return JNIEnv.ToLocalJniHandle (__this.AddBitmapToMap (bitmapPath, x, y, maxTime));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/class[@name='IRemoteCyradexService.Default']/method[@name='addBitmapToMap' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("addBitmapToMap", "(Ljava/lang/String;III)Landroid/os/Bundle;", "GetAddBitmapToMap_Ljava_lang_String_IIIHandler")]
		public virtual unsafe global::Android.OS.Bundle? AddBitmapToMap (string? bitmapPath, int x, int y, int maxTime)
		{
			// NewString makes a JNI local reference; it is made before the try so the finally
			// block only deletes a reference that exists.
			IntPtr native_bitmapPath = JNIEnv.NewString (bitmapPath);
			try {
				// Four slots on the stack, filled in the same order as the descriptor's
				// parameters: path, x, y, maxTime; a wrong order or count would pass values to the
				// wrong Java parameters.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_bitmapPath);
				__args [1] = new JniArgumentValue (x);
				__args [2] = new JniArgumentValue (y);
				__args [3] = new JniArgumentValue (maxTime);
				const string __id = "addBitmapToMap.(Ljava/lang/String;III)Landroid/os/Bundle;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef lets the returned Bundle wrapper adopt the result's local
				// reference; a null Java result gives null.
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even when the Java call throws, so the local-reference table does not fill
				// up with leaked strings over repeated calls.
				JNIEnv.DeleteLocalRef (native_bitmapPath);
			}
		}

		static Delegate? cb_addEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_II;
#pragma warning disable 0169
		static Delegate GetAddEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_IIHandler ()
		{
			if (cb_addEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_II == null)
				cb_addEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLII_L) n_AddEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_II);
			return cb_addEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_II;
		}

		static IntPtr n_AddEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_II (IntPtr jnienv, IntPtr native__this, IntPtr native_name, IntPtr native_sop, int nIndex, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default? __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? name = Android.Runtime.JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			// Returns the existing managed wrapper for this Bundle, or creates one; a null
			// reference gives null, which is then passed on with the null-forgiving operator.
			global::Android.OS.Bundle? sop = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_sop, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AddEntryToItinerary (name, sop!, nIndex, maxTime));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/class[@name='IRemoteCyradexService.Default']/method[@name='addEntryToItinerary' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.os.Bundle'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("addEntryToItinerary", "(Ljava/lang/String;Landroid/os/Bundle;II)Landroid/os/Bundle;", "GetAddEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_IIHandler")]
		public virtual unsafe global::Android.OS.Bundle? AddEntryToItinerary (string? name, global::Android.OS.Bundle? sop, int nIndex, int maxTime)
		{
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_name);
				// A Bundle is passed by its existing handle, with no new reference made, so there
				// is nothing to delete for it; null becomes a zero handle.
				__args [1] = new JniArgumentValue (sop == null ? IntPtr.Zero : ((global::Java.Lang.Object) sop).Handle);
				__args [2] = new JniArgumentValue (nIndex);
				__args [3] = new JniArgumentValue (maxTime);
				const string __id = "addEntryToItinerary.(Ljava/lang/String;Landroid/os/Bundle;II)Landroid/os/Bundle;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
				// Keeps sop reachable until after the Java call, so its handle cannot be released
				// by the collector while Java is still using it.
				GC.KeepAlive (sop);
			}
		}

		static Delegate? cb_addItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_I;
#pragma warning disable 0169
		static Delegate GetAddItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_IHandler ()
		{
			if (cb_addItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_I == null)
				cb_addItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLI_L) n_AddItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_I);
			return cb_addItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_I;
		}

		static IntPtr n_AddItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_pointArr, IntPtr native_name, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default? __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetArray copies the Java Bundle[] into a new managed array; a null Java array gives
			// null.
			global::Android.OS.Bundle[]? pointArr = (global::Android.OS.Bundle[]?) JNIEnv.GetArray (native_pointArr, JniHandleOwnership.DoNotTransfer, typeof (global::Android.OS.Bundle));
			string? name = Android.Runtime.JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			// The override runs before the copy-back, so any element it swaps in the managed array
			// is written into the Java array the caller passed.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.AddItinerary (pointArr, name, maxTime));
			// Copying back makes the array act as an in-out parameter: if the override replaces
			// pointArr[1], the Java caller's array slot 1 now holds that Bundle.
			if (pointArr != null)
				JNIEnv.CopyArray (pointArr, native_pointArr);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/class[@name='IRemoteCyradexService.Default']/method[@name='addItinerary' and count(parameter)=3 and parameter[1][@type='android.os.Bundle[]'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
		[Register ("addItinerary", "([Landroid/os/Bundle;Ljava/lang/String;I)Landroid/os/Bundle;", "GetAddItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_IHandler")]
		public virtual unsafe global::Android.OS.Bundle? AddItinerary (global::Android.OS.Bundle[]? pointArr, string? name, int maxTime)
		{
			// NewArray builds a Java array holding the same Bundle handles as pointArr; three
			// elements in the managed array give a Java array of length three.
			IntPtr native_pointArr = JNIEnv.NewArray (pointArr);
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_pointArr);
				__args [1] = new JniArgumentValue (native_name);
				__args [2] = new JniArgumentValue (maxTime);
				const string __id = "addItinerary.([Landroid/os/Bundle;Ljava/lang/String;I)Landroid/os/Bundle;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only a non-null array made a Java copy; CopyArray must run before
				// DeleteLocalRef, because once the reference is deleted the Java array can no
				// longer be read.
				if (pointArr != null) {
					// Brings element changes made on the Java side back into the caller's managed
					// array, mirroring the copy-back in n_AddItinerary.
					JNIEnv.CopyArray (native_pointArr, pointArr);
					JNIEnv.DeleteLocalRef (native_pointArr);
				}
				JNIEnv.DeleteLocalRef (native_name);
				// Keeps the managed array and its Bundle wrappers alive until the Java call and
				// the copy-back have finished.
				GC.KeepAlive (pointArr);
			}
		}

		static Delegate? cb_addJsonItinerary_Ljava_lang_String_Ljava_lang_String_I;
#pragma warning disable 0169
		static Delegate GetAddJsonItinerary_Ljava_lang_String_Ljava_lang_String_IHandler ()
		{
			if (cb_addJsonItinerary_Ljava_lang_String_Ljava_lang_String_I == null)
				cb_addJsonItinerary_Ljava_lang_String_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLI_L) n_AddJsonItinerary_Ljava_lang_String_Ljava_lang_String_I);
			return cb_addJsonItinerary_Ljava_lang_String_Ljava_lang_String_I;
		}

		static IntPtr n_AddJsonItinerary_Ljava_lang_String_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_json, IntPtr native_name, int maxtime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default? __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Both strings are converted the same way: null stays null, and the caller keeps
			// ownership of the Java references.
			string? json = Android.Runtime.JNIEnv.GetString (native_json, JniHandleOwnership.DoNotTransfer);
			string? name = Android.Runtime.JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AddJsonItinerary (json, name, maxtime));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/class[@name='IRemoteCyradexService.Default']/method[@name='addJsonItinerary' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
		[Register ("addJsonItinerary", "(Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", "GetAddJsonItinerary_Ljava_lang_String_Ljava_lang_String_IHandler")]
		public virtual unsafe global::Android.OS.Bundle? AddJsonItinerary (string? json, string? name, int maxtime)
		{
			// Two string references are made before the try, and both are deleted in the finally
			// block no matter how the call ends.
			IntPtr native_json = JNIEnv.NewString (json);
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				// Three slots in descriptor order: json, name, then the int maxtime.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_json);
				__args [1] = new JniArgumentValue (native_name);
				__args [2] = new JniArgumentValue (maxtime);
				const string __id = "addJsonItinerary.(Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_json);
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		static Delegate? cb_addMapCorrectionEvents_Ljava_lang_String_I;
#pragma warning disable 0169
		static Delegate GetAddMapCorrectionEvents_Ljava_lang_String_IHandler ()
		{
			if (cb_addMapCorrectionEvents_Ljava_lang_String_I == null)
				cb_addMapCorrectionEvents_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_AddMapCorrectionEvents_Ljava_lang_String_I);
			return cb_addMapCorrectionEvents_Ljava_lang_String_I;
		}

		static IntPtr n_AddMapCorrectionEvents_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_table, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default? __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? table = Android.Runtime.JNIEnv.GetString (native_table, JniHandleOwnership.DoNotTransfer);
			// One string and an int go in; the returned Bundle becomes a new local reference owned
			// by the Java caller.
			return JNIEnv.ToLocalJniHandle (__this.AddMapCorrectionEvents (table, maxTime));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/class[@name='IRemoteCyradexService.Default']/method[@name='addMapCorrectionEvents' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("addMapCorrectionEvents", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetAddMapCorrectionEvents_Ljava_lang_String_IHandler")]
		public virtual unsafe global::Android.OS.Bundle? AddMapCorrectionEvents (string? table, int maxTime)
		{
			// The single string reference made here is the only thing the finally block has to
			// release.
			IntPtr native_table = JNIEnv.NewString (table);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_table);
				__args [1] = new JniArgumentValue (maxTime);
				const string __id = "addMapCorrectionEvents.(Ljava/lang/String;I)Landroid/os/Bundle;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_table);
			}
		}

		static Delegate? cb_addPoi_Landroid_os_Bundle_I;
#pragma warning disable 0169
		static Delegate GetAddPoi_Landroid_os_Bundle_IHandler ()
		{
			if (cb_addPoi_Landroid_os_Bundle_I == null)
				cb_addPoi_Landroid_os_Bundle_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_AddPoi_Landroid_os_Bundle_I);
			return cb_addPoi_Landroid_os_Bundle_I;
		}

		static IntPtr n_AddPoi_Landroid_os_Bundle_I (IntPtr jnienv, IntPtr native__this, IntPtr native_poi, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default? __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Bundle wrapper is looked up without taking ownership; the Java caller keeps its
			// reference.
			global::Android.OS.Bundle? poi = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_poi, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AddPoi (poi, maxTime));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/class[@name='IRemoteCyradexService.Default']/method[@name='addPoi' and count(parameter)=2 and parameter[1][@type='android.os.Bundle'] and parameter[2][@type='int']]"
		[Register ("addPoi", "(Landroid/os/Bundle;I)Landroid/os/Bundle;", "GetAddPoi_Landroid_os_Bundle_IHandler")]
		public virtual unsafe global::Android.OS.Bundle? AddPoi (global::Android.OS.Bundle? poi, int maxTime)
		{
			// No local references are created here, so the finally block only has to keep poi
			// reachable during the call.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// poi is passed by its current handle; a null poi sends a zero handle to Java.
				__args [0] = new JniArgumentValue (poi == null ? IntPtr.Zero : ((global::Java.Lang.Object) poi).Handle);
				__args [1] = new JniArgumentValue (maxTime);
				const string __id = "addPoi.(Landroid/os/Bundle;I)Landroid/os/Bundle;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (poi);
			}
		}

		static Delegate? cb_addPoiCategory_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I;
#pragma warning disable 0169
		static Delegate GetAddPoiCategory_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_IHandler ()
		{
			if (cb_addPoiCategory_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I == null)
				cb_addPoiCategory_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLI_L) n_AddPoiCategory_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I);
			return cb_addPoiCategory_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I;
		}

		static IntPtr n_AddPoiCategory_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_category, IntPtr native_bitmapPath, IntPtr native_iso, int maxTime)
		{
			global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default? __this = global::Java.Lang.Object.GetObject<global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService.Default> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? category = Android.Runtime.JNIEnv.GetString (native_category, JniHandleOwnership.DoNotTransfer);
			string? bitmapPath = Android.Runtime.JNIEnv.GetString (native_bitmapPath, JniHandleOwnership.DoNotTransfer);
			string? iso = Android.Runtime.JNIEnv.GetString (native_iso, JniHandleOwnership.DoNotTransfer);
			// Each of the three strings is converted on its own; any of them may be null.
			return JNIEnv.ToLocalJniHandle (__this.AddPoiCategory (category, bitmapPath, iso, maxTime));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/class[@name='IRemoteCyradexService.Default']/method[@name='addPoiCategory' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='int']]"
		[Register ("addPoiCategory", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", "GetAddPoiCategory_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_IHandler")]
		public virtual unsafe global::Android.OS.Bundle? AddPoiCategory (string? category, string? bitmapPath, string? iso, int maxTime)
		{
			// Three string references are made in parameter order, category, bitmapPath, iso, and
			// each is deleted in the finally block.
			IntPtr native_category = JNIEnv.NewString (category);
			IntPtr native_bitmapPath = JNIEnv.NewString (bitmapPath);
			IntPtr native_iso = JNIEnv.NewString (iso);
			try {
				// Four slots: the three string references, then maxTime, in the order the
				// descriptor lists them.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_category);
				__args [1] = new JniArgumentValue (native_bitmapPath);
				__args [2] = new JniArgumentValue (native_iso);
				__args [3] = new JniArgumentValue (maxTime);
				const string __id = "addPoiCategory.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The resulting Bundle adopts the returned local reference; if Java returns null,
				// the method returns null.
				return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_category);
				JNIEnv.DeleteLocalRef (native_bitmapPath);
				JNIEnv.DeleteLocalRef (native_iso);
			}
		}

	}
	}
}
