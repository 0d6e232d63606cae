using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Aidl
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']"
	[Register ("com/cyradex/sdk/aidl/IRemoteCyradexService", "", "Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker")]
	public partial interface IRemoteCyradexService : global::Android.OS.IInterface, IJavaObject, IDisposable, IJavaPeerable {

		[global::Android.Runtime.Register ("com/cyradex/sdk/aidl/IRemoteCyradexService$Stub", DoNotGenerateAcw=true)]
		public abstract partial class Stub : global::Android.OS.Binder, global::Com.Cyradex.Sdk.Aidl.IRemoteCyradexService {

			static Delegate? cb_asBinder;
			static Delegate? cb_onTransact_ILandroid_os_Parcel_Landroid_os_Parcel_I;
			/// <summary>
			/// Most service methods end with a trailing int parameter, which is why most suffixes
			/// end in I. Here, addBitmapToMap takes (String, int, int, int) and so gets
			/// _Ljava_lang_String_III.
			/// </summary>
			static Delegate? cb_addBitmapToMap_Ljava_lang_String_III;
			static Delegate? cb_addEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_II;
			/// <summary>
			/// The "array" prefix marks a Java array. Here it stands for Bundle[], matching the
			/// "[Landroid/os/Bundle;" in the AddItinerary signature.
			/// </summary>
			static Delegate? cb_addItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_I;
			static Delegate? cb_addJsonItinerary_Ljava_lang_String_Ljava_lang_String_I;
			static Delegate? cb_addMapCorrectionEvents_Ljava_lang_String_I;
			static Delegate? cb_addPoi_Landroid_os_Bundle_I;
			static Delegate? cb_addPoiCategory_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_I;
			static Delegate? cb_addStopOffPointToHistory_Landroid_os_Bundle_I;
			static Delegate? cb_addStopOffPointsToFavorites_Landroid_os_Bundle_I;
			static Delegate? cb_addTMCEvent_Landroid_os_Bundle_I;
			/// <summary>
			/// No suffix means an empty parameter list. BringApplicationToBackground is registered
			/// as "()V".
			/// </summary>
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
			/// <summary>
			/// Z is the JNI code for boolean. getActualGpsPosition takes (boolean, int), so it gets
			/// _ZI.
			/// </summary>
			static Delegate? cb_getActualGpsPosition_ZI;
			static Delegate? cb_getAddressList_Ljava_lang_String_ZII;
			static Delegate? cb_getApplicationOptions_I;
			static Delegate? cb_getApplicationVersion_I;
			/// <summary>
			/// J is the JNI code for long. getCoordinatesFromOffset takes (String, long, int),
			/// matching "(Ljava/lang/String;JI)".
			/// </summary>
			static Delegate? cb_getCoordinatesFromOffset_Ljava_lang_String_JI;
			static Delegate? cb_getCurrentSpeedLimit_I;
			static Delegate? cb_getFavoritesList_ZI;
			static Delegate? cb_getHistoryList_ZI;
			static Delegate? cb_getItineraryList_Ljava_lang_String_I;
			/// <summary>
			/// "arrayI" stands for int[]. It matches the "[I" at the start of the
			/// getLocationAddressInfo signature "([II)".
			/// </summary>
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
			/// <summary>
			/// The callback interface type is spelled with its full package path and ends in a lone
			/// underscore, because JNI closes an object type with ";" and that character has no
			/// other letter to become.
			/// </summary>
			static Delegate? cb_registerCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_;
			static Delegate? cb_reloadExternalFiles_I;
			static Delegate? cb_removeBitmap_II;
			static Delegate? cb_removeFavoriteFromList_Landroid_os_Bundle_I;
			static Delegate? cb_removeTMCEvent_II;
			static Delegate? cb_resetMobileData_I;
			static Delegate? cb_saveComputedRoute_Ljava_lang_String_I;
			static Delegate? cb_searchLocation_Ljava_lang_String_I;
			static Delegate? cb_selfTest_Ljava_lang_String_I;
			/// <summary>
			/// sendGpsData takes only a String and returns an int, so its suffix ends with the
			/// underscore that closes the object type and has no extra I.
			/// </summary>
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
			/// <summary>
			/// soundMutex and startNavi take a single boolean and return void, so their suffix is
			/// just _Z.
			/// </summary>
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
			/// These last two fields carry no suffix because they back the parameterless getters of
			/// the IsAppRunning and IsRunning properties, each registered as "()Z".
			/// </summary>
			static Delegate? cb_isAppRunning;
			static Delegate? cb_isRunning;
#pragma warning disable 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='addBitmapToMap' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
			[Register ("addBitmapToMap", "(Ljava/lang/String;III)Landroid/os/Bundle;", "GetAddBitmapToMap_Ljava_lang_String_IIIHandler")]
			public abstract global::Android.OS.Bundle? AddBitmapToMap (string? p0, int p1, int p2, int p3);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='addEntryToItinerary' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.os.Bundle'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
			[Register ("addEntryToItinerary", "(Ljava/lang/String;Landroid/os/Bundle;II)Landroid/os/Bundle;", "GetAddEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_IIHandler")]
			public abstract global::Android.OS.Bundle? AddEntryToItinerary (string? p0, global::Android.OS.Bundle? p1, int p2, int p3);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='addItinerary' and count(parameter)=3 and parameter[1][@type='android.os.Bundle[]'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
			[Register ("addItinerary", "([Landroid/os/Bundle;Ljava/lang/String;I)Landroid/os/Bundle;", "GetAddItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_IHandler")]
			public abstract global::Android.OS.Bundle? AddItinerary (global::Android.OS.Bundle?[]? p0, string? p1, int p2);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='addJsonItinerary' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
			[Register ("addJsonItinerary", "(Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", "GetAddJsonItinerary_Ljava_lang_String_Ljava_lang_String_IHandler")]
			public abstract global::Android.OS.Bundle? AddJsonItinerary (string? p0, string? p1, int p2);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='addMapCorrectionEvents' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[Register ("addMapCorrectionEvents", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetAddMapCorrectionEvents_Ljava_lang_String_IHandler")]
			public abstract global::Android.OS.Bundle? AddMapCorrectionEvents (string? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='addPoi' and count(parameter)=2 and parameter[1][@type='android.os.Bundle'] and parameter[2][@type='int']]"
			[Register ("addPoi", "(Landroid/os/Bundle;I)Landroid/os/Bundle;", "GetAddPoi_Landroid_os_Bundle_IHandler")]
			public abstract global::Android.OS.Bundle? AddPoi (global::Android.OS.Bundle? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='addPoiCategory' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='int']]"
			[Register ("addPoiCategory", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", "GetAddPoiCategory_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_IHandler")]
			public abstract global::Android.OS.Bundle? AddPoiCategory (string? p0, string? p1, string? p2, int p3);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='addStopOffPointToHistory' and count(parameter)=2 and parameter[1][@type='android.os.Bundle'] and parameter[2][@type='int']]"
			[Register ("addStopOffPointToHistory", "(Landroid/os/Bundle;I)Landroid/os/Bundle;", "GetAddStopOffPointToHistory_Landroid_os_Bundle_IHandler")]
			public abstract global::Android.OS.Bundle? AddStopOffPointToHistory (global::Android.OS.Bundle? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='addStopOffPointsToFavorites' and count(parameter)=2 and parameter[1][@type='android.os.Bundle'] and parameter[2][@type='int']]"
			[Register ("addStopOffPointsToFavorites", "(Landroid/os/Bundle;I)Landroid/os/Bundle;", "GetAddStopOffPointsToFavorites_Landroid_os_Bundle_IHandler")]
			public abstract global::Android.OS.Bundle? AddStopOffPointsToFavorites (global::Android.OS.Bundle? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='addTMCEvent' and count(parameter)=2 and parameter[1][@type='android.os.Bundle'] and parameter[2][@type='int']]"
			[Register ("addTMCEvent", "(Landroid/os/Bundle;I)Landroid/os/Bundle;", "GetAddTMCEvent_Landroid_os_Bundle_IHandler")]
			public abstract global::Android.OS.Bundle? AddTMCEvent (global::Android.OS.Bundle? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='bringApplicationToBackground' and count(parameter)=0]"
			[Register ("bringApplicationToBackground", "()V", "GetBringApplicationToBackgroundHandler")]
			public abstract void BringApplicationToBackground ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='calculateRoute' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[Register ("calculateRoute", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetCalculateRoute_Ljava_lang_String_IHandler")]
			public abstract global::Android.OS.Bundle? CalculateRoute (string? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='changeApplicationOptions' and count(parameter)=2 and parameter[1][@type='android.os.Bundle'] and parameter[2][@type='int']]"
			[Register ("changeApplicationOptions", "(Landroid/os/Bundle;I)Landroid/os/Bundle;", "GetChangeApplicationOptions_Landroid_os_Bundle_IHandler")]
			public abstract global::Android.OS.Bundle? ChangeApplicationOptions (global::Android.OS.Bundle? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='clearMapCorrectionEvents' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("clearMapCorrectionEvents", "(I)Landroid/os/Bundle;", "GetClearMapCorrectionEvents_IHandler")]
			public abstract global::Android.OS.Bundle? ClearMapCorrectionEvents (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='clearTMCTable' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("clearTMCTable", "(I)Landroid/os/Bundle;", "GetClearTMCTable_IHandler")]
			public abstract global::Android.OS.Bundle? ClearTMCTable (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='closeDialogs' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("closeDialogs", "(I)Landroid/os/Bundle;", "GetCloseDialogs_IHandler")]
			public abstract global::Android.OS.Bundle? CloseDialogs (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='deleteEntryInItinerary' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
			[Register ("deleteEntryInItinerary", "(Ljava/lang/String;II)Landroid/os/Bundle;", "GetDeleteEntryInItinerary_Ljava_lang_String_IIHandler")]
			public abstract global::Android.OS.Bundle? DeleteEntryInItinerary (string? p0, int p1, int p2);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='deleteItinerary' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[Register ("deleteItinerary", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetDeleteItinerary_Ljava_lang_String_IHandler")]
			public abstract global::Android.OS.Bundle? DeleteItinerary (string? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='deletePoi' and count(parameter)=2 and parameter[1][@type='android.os.Bundle'] and parameter[2][@type='int']]"
			[Register ("deletePoi", "(Landroid/os/Bundle;I)Landroid/os/Bundle;", "GetDeletePoi_Landroid_os_Bundle_IHandler")]
			public abstract global::Android.OS.Bundle? DeletePoi (global::Android.OS.Bundle? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='deletePoiCategory' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
			[Register ("deletePoiCategory", "(Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", "GetDeletePoiCategory_Ljava_lang_String_Ljava_lang_String_IHandler")]
			public abstract global::Android.OS.Bundle? DeletePoiCategory (string? p0, string? p1, int p2);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='disableExternalGpsInput' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("disableExternalGpsInput", "(I)Landroid/os/Bundle;", "GetDisableExternalGpsInput_IHandler")]
			public abstract global::Android.OS.Bundle? DisableExternalGpsInput (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='enableExternalGpsInput' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("enableExternalGpsInput", "(I)Landroid/os/Bundle;", "GetEnableExternalGpsInput_IHandler")]
			public abstract global::Android.OS.Bundle? EnableExternalGpsInput (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='endApplication' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("endApplication", "(I)Landroid/os/Bundle;", "GetEndApplication_IHandler")]
			public abstract global::Android.OS.Bundle? EndApplication (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='errorReport' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("errorReport", "(I)Landroid/os/Bundle;", "GetErrorReport_IHandler")]
			public abstract global::Android.OS.Bundle? ErrorReport (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='findNearbyPoi' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
			[Register ("findNearbyPoi", "(ILjava/lang/String;III)Landroid/os/Bundle;", "GetFindNearbyPoi_ILjava_lang_String_IIIHandler")]
			public abstract global::Android.OS.Bundle? FindNearbyPoi (int p0, string? p1, int p2, int p3, int p4);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='findNearbyPoiList' and count(parameter)=6 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='int']]"
			[Register ("findNearbyPoiList", "(ILjava/lang/String;IIII)[Landroid/os/Bundle;", "GetFindNearbyPoiList_ILjava_lang_String_IIIIHandler")]
			public abstract global::Android.OS.Bundle[]? FindNearbyPoiList (int p0, string? p1, int p2, int p3, int p4, int p5);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='flashMessage' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[Register ("flashMessage", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetFlashMessage_Ljava_lang_String_IHandler")]
			public abstract global::Android.OS.Bundle? FlashMessage (string? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getActualGpsPosition' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='int']]"
			[Register ("getActualGpsPosition", "(ZI)Landroid/os/Bundle;", "GetGetActualGpsPosition_ZIHandler")]
			public abstract global::Android.OS.Bundle? GetActualGpsPosition (bool p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getAddressList' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
			[Register ("getAddressList", "(Ljava/lang/String;ZII)[Landroid/os/Bundle;", "GetGetAddressList_Ljava_lang_String_ZIIHandler")]
			public abstract global::Android.OS.Bundle[]? GetAddressList (string? p0, bool p1, int p2, int p3);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getApplicationOptions' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("getApplicationOptions", "(I)Landroid/os/Bundle;", "GetGetApplicationOptions_IHandler")]
			public abstract global::Android.OS.Bundle? GetApplicationOptions (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getApplicationVersion' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("getApplicationVersion", "(I)Landroid/os/Bundle;", "GetGetApplicationVersion_IHandler")]
			public abstract global::Android.OS.Bundle? GetApplicationVersion (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getCoordinatesFromOffset' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long'] and parameter[3][@type='int']]"
			[Register ("getCoordinatesFromOffset", "(Ljava/lang/String;JI)Landroid/os/Bundle;", "GetGetCoordinatesFromOffset_Ljava_lang_String_JIHandler")]
			public abstract global::Android.OS.Bundle? GetCoordinatesFromOffset (string? p0, long p1, int p2);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getCurrentSpeedLimit' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("getCurrentSpeedLimit", "(I)Landroid/os/Bundle;", "GetGetCurrentSpeedLimit_IHandler")]
			public abstract global::Android.OS.Bundle? GetCurrentSpeedLimit (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getFavoritesList' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='int']]"
			[Register ("getFavoritesList", "(ZI)[Landroid/os/Bundle;", "GetGetFavoritesList_ZIHandler")]
			public abstract global::Android.OS.Bundle[]? GetFavoritesList (bool p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getHistoryList' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='int']]"
			[Register ("getHistoryList", "(ZI)[Landroid/os/Bundle;", "GetGetHistoryList_ZIHandler")]
			public abstract global::Android.OS.Bundle[]? GetHistoryList (bool p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getItineraryList' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[Register ("getItineraryList", "(Ljava/lang/String;I)[Landroid/os/Bundle;", "GetGetItineraryList_Ljava_lang_String_IHandler")]
			public abstract global::Android.OS.Bundle[]? GetItineraryList (string? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getLocationAddressInfo' and count(parameter)=2 and parameter[1][@type='int[]'] and parameter[2][@type='int']]"
			[Register ("getLocationAddressInfo", "([II)Landroid/os/Bundle;", "GetGetLocationAddressInfo_arrayIIHandler")]
			public abstract global::Android.OS.Bundle? GetLocationAddressInfo (int[]? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getLocationRoadInfo' and count(parameter)=2 and parameter[1][@type='int[]'] and parameter[2][@type='int']]"
			[Register ("getLocationRoadInfo", "([II)Landroid/os/Bundle;", "GetGetLocationRoadInfo_arrayIIHandler")]
			public abstract global::Android.OS.Bundle? GetLocationRoadInfo (int[]? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getMapCorrectionEvents' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("getMapCorrectionEvents", "(I)Landroid/os/Bundle;", "GetGetMapCorrectionEvents_IHandler")]
			public abstract global::Android.OS.Bundle? GetMapCorrectionEvents (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getMapVersion' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[Register ("getMapVersion", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetGetMapVersion_Ljava_lang_String_IHandler")]
			public abstract global::Android.OS.Bundle? GetMapVersion (string? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getMobileData' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("getMobileData", "(I)Landroid/os/Bundle;", "GetGetMobileData_IHandler")]
			public abstract global::Android.OS.Bundle? GetMobileData (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getNextInstruction' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("getNextInstruction", "(I)Landroid/os/Bundle;", "GetGetNextInstruction_IHandler")]
			public abstract global::Android.OS.Bundle? GetNextInstruction (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getPoiCategoryList' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("getPoiCategoryList", "(I)[Landroid/os/Bundle;", "GetGetPoiCategoryList_IHandler")]
			public abstract global::Android.OS.Bundle[]? GetPoiCategoryList (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getPoiList' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean'] and parameter[3][@type='int']]"
			[Register ("getPoiList", "(Ljava/lang/String;ZI)[Landroid/os/Bundle;", "GetGetPoiList_Ljava_lang_String_ZIHandler")]
			public abstract global::Android.OS.Bundle[]? GetPoiList (string? p0, bool p1, int p2);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getPoiOnRoute' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
			[Register ("getPoiOnRoute", "(IIIII)[Landroid/os/Bundle;", "GetGetPoiOnRoute_IIIIIHandler")]
			public abstract global::Android.OS.Bundle[]? GetPoiOnRoute (int p0, int p1, int p2, int p3, int p4);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getRoute' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
			[Register ("getRoute", "(III)Landroid/os/Bundle;", "GetGetRoute_IIIHandler")]
			public abstract global::Android.OS.Bundle? GetRoute (int p0, int p1, int p2);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getRouteInfo' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='int']]"
			[Register ("getRouteInfo", "(ZI)Landroid/os/Bundle;", "GetGetRouteInfo_ZIHandler")]
			public abstract global::Android.OS.Bundle? GetRouteInfo (bool p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getRouteStatus' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("getRouteStatus", "(I)Landroid/os/Bundle;", "GetGetRouteStatus_IHandler")]
			public abstract global::Android.OS.Bundle? GetRouteStatus (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getUniqueDeviceId' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("getUniqueDeviceId", "(I)Landroid/os/Bundle;", "GetGetUniqueDeviceId_IHandler")]
			public abstract global::Android.OS.Bundle? GetUniqueDeviceId (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='goOnline' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='int']]"
			[Register ("goOnline", "(ZI)Landroid/os/Bundle;", "GetGoOnline_ZIHandler")]
			public abstract global::Android.OS.Bundle? GoOnline (bool p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='gpsSwitchOn' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='int']]"
			[Register ("gpsSwitchOn", "(ZI)Landroid/os/Bundle;", "GetGpsSwitchOn_ZIHandler")]
			public abstract global::Android.OS.Bundle? GpsSwitchOn (bool p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='highlightPoi' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='int[]'] and parameter[5][@type='int']]"
			[Register ("highlightPoi", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;[II)Landroid/os/Bundle;", "GetHighlightPoi_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayIIHandler")]
			public abstract global::Android.OS.Bundle? HighlightPoi (string? p0, string? p1, string? p2, int[]? p3, int p4);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='importFile' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean']]"
			[Register ("importFile", "(Ljava/lang/String;Ljava/lang/String;Z)Ljava/lang/String;", "GetImportFile_Ljava_lang_String_Ljava_lang_String_ZHandler")]
			public abstract string? ImportFile (string? p0, string? p1, bool p2);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='isApplicationInForeground' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("isApplicationInForeground", "(I)Landroid/os/Bundle;", "GetIsApplicationInForeground_IHandler")]
			public abstract global::Android.OS.Bundle? IsApplicationInForeground (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='isApplicationRunning' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("isApplicationRunning", "(I)Landroid/os/Bundle;", "GetIsApplicationRunning_IHandler")]
			public abstract global::Android.OS.Bundle? IsApplicationRunning (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='loadComputedRoute' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
			[Register ("loadComputedRoute", "(Ljava/lang/String;II)Landroid/os/Bundle;", "GetLoadComputedRoute_Ljava_lang_String_IIHandler")]
			public abstract global::Android.OS.Bundle? LoadComputedRoute (string? p0, int p1, int p2);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='loadComputedRoute2' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
			[Register ("loadComputedRoute2", "(Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", "GetLoadComputedRoute2_Ljava_lang_String_Ljava_lang_String_IHandler")]
			public abstract global::Android.OS.Bundle? LoadComputedRoute2 (string? p0, string? p1, int p2);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='loadExternalFile' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
			[Register ("loadExternalFile", "(Ljava/lang/String;II)Landroid/os/Bundle;", "GetLoadExternalFile_Ljava_lang_String_IIHandler")]
			public abstract global::Android.OS.Bundle? LoadExternalFile (string? p0, int p1, int p2);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='loadGFFile' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[Register ("loadGFFile", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetLoadGFFile_Ljava_lang_String_IHandler")]
			public abstract global::Android.OS.Bundle? LoadGFFile (string? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='loadGeoFile' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
			[Register ("loadGeoFile", "(Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", "GetLoadGeoFile_Ljava_lang_String_Ljava_lang_String_IHandler")]
			public abstract global::Android.OS.Bundle? LoadGeoFile (string? p0, string? p1, int p2);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='locationFromAddress' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean'] and parameter[4][@type='int']]"
			[Register ("locationFromAddress", "(Ljava/lang/String;ZZI)Landroid/os/Bundle;", "GetLocationFromAddress_Ljava_lang_String_ZZIHandler")]
			public abstract global::Android.OS.Bundle? LocationFromAddress (string? p0, bool p1, bool p2, int p3);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='locationFromAddressEx' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean'] and parameter[3][@type='int']]"
			[Register ("locationFromAddressEx", "(Ljava/lang/String;ZI)[Landroid/os/Bundle;", "GetLocationFromAddressEx_Ljava_lang_String_ZIHandler")]
			public abstract global::Android.OS.Bundle[]? LocationFromAddressEx (string? p0, bool p1, int p2);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='locationFromAddressEx2' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean'] and parameter[4][@type='int']]"
			[Register ("locationFromAddressEx2", "(Ljava/lang/String;ZZI)[Landroid/os/Bundle;", "GetLocationFromAddressEx2_Ljava_lang_String_ZZIHandler")]
			public abstract global::Android.OS.Bundle[]? LocationFromAddressEx2 (string? p0, bool p1, bool p2, int p3);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='makeUserPoiVisible' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean'] and parameter[4][@type='int']]"
			[Register ("makeUserPoiVisible", "(ILjava/lang/String;ZI)Landroid/os/Bundle;", "GetMakeUserPoiVisible_ILjava_lang_String_ZIHandler")]
			public abstract global::Android.OS.Bundle? MakeUserPoiVisible (int p0, string? p1, bool p2, int p3);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='moveBitmap' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
			[Register ("moveBitmap", "(IIII)Landroid/os/Bundle;", "GetMoveBitmap_IIIIHandler")]
			public abstract global::Android.OS.Bundle? MoveBitmap (int p0, int p1, int p2, int p3);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='navigateToAddress' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
			[Register ("navigateToAddress", "(Ljava/lang/String;ZII)Landroid/os/Bundle;", "GetNavigateToAddress_Ljava_lang_String_ZIIHandler")]
			public abstract global::Android.OS.Bundle? NavigateToAddress (string? p0, bool p1, int p2, int p3);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='onMenuCommand' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
			[Register ("onMenuCommand", "(III)Landroid/os/Bundle;", "GetOnMenuCommand_IIIHandler")]
			public abstract global::Android.OS.Bundle? OnMenuCommand (int p0, int p1, int p2);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='onlineServicesLogin' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
			[Register ("onlineServicesLogin", "(Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", "GetOnlineServicesLogin_Ljava_lang_String_Ljava_lang_String_IHandler")]
			public abstract global::Android.OS.Bundle? OnlineServicesLogin (string? p0, string? p1, int p2);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='onlineServicesSettings' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("onlineServicesSettings", "(I)Landroid/os/Bundle;", "GetOnlineServicesSettings_IHandler")]
			public abstract global::Android.OS.Bundle? OnlineServicesSettings (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='optimizeRoute' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("optimizeRoute", "(I)Landroid/os/Bundle;", "GetOptimizeRoute_IHandler")]
			public abstract global::Android.OS.Bundle? OptimizeRoute (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='playSoundTTS' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[Register ("playSoundTTS", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetPlaySoundTTS_Ljava_lang_String_IHandler")]
			public abstract global::Android.OS.Bundle? PlaySoundTTS (string? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='registerCallback' and count(parameter)=1 and parameter[1][@type='com.cyradex.sdk.aidl.IRemoteServiceCallback']]"
			[Register ("registerCallback", "(Lcom/cyradex/sdk/aidl/IRemoteServiceCallback;)V", "GetRegisterCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_Handler")]
			public abstract void RegisterCallback (global::Com.Cyradex.Sdk.Aidl.IRemoteServiceCallback? p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='reloadExternalFiles' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("reloadExternalFiles", "(I)Landroid/os/Bundle;", "GetReloadExternalFiles_IHandler")]
			public abstract global::Android.OS.Bundle? ReloadExternalFiles (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='removeBitmap' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
			[Register ("removeBitmap", "(II)Landroid/os/Bundle;", "GetRemoveBitmap_IIHandler")]
			public abstract global::Android.OS.Bundle? RemoveBitmap (int p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='removeFavoriteFromList' and count(parameter)=2 and parameter[1][@type='android.os.Bundle'] and parameter[2][@type='int']]"
			[Register ("removeFavoriteFromList", "(Landroid/os/Bundle;I)Landroid/os/Bundle;", "GetRemoveFavoriteFromList_Landroid_os_Bundle_IHandler")]
			public abstract global::Android.OS.Bundle? RemoveFavoriteFromList (global::Android.OS.Bundle? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='removeTMCEvent' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
			[Register ("removeTMCEvent", "(II)Landroid/os/Bundle;", "GetRemoveTMCEvent_IIHandler")]
			public abstract global::Android.OS.Bundle? RemoveTMCEvent (int p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='resetMobileData' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("resetMobileData", "(I)Landroid/os/Bundle;", "GetResetMobileData_IHandler")]
			public abstract global::Android.OS.Bundle? ResetMobileData (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='saveComputedRoute' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[Register ("saveComputedRoute", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetSaveComputedRoute_Ljava_lang_String_IHandler")]
			public abstract global::Android.OS.Bundle? SaveComputedRoute (string? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='searchLocation' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[Register ("searchLocation", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetSearchLocation_Ljava_lang_String_IHandler")]
			public abstract global::Android.OS.Bundle? SearchLocation (string? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='selfTest' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[Register ("selfTest", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetSelfTest_Ljava_lang_String_IHandler")]
			public abstract global::Android.OS.Bundle? SelfTest (string? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='sendGpsData' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("sendGpsData", "(Ljava/lang/String;)I", "GetSendGpsData_Ljava_lang_String_Handler")]
			public abstract int SendGpsData (string? p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='setApplicationOptions' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[Register ("setApplicationOptions", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetSetApplicationOptions_Ljava_lang_String_IHandler")]
			public abstract global::Android.OS.Bundle? SetApplicationOptions (string? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='setDefaultValues' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setDefaultValues", "(I)Landroid/os/Bundle;", "GetSetDefaultValues_IHandler")]
			public abstract global::Android.OS.Bundle? SetDefaultValues (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='setMobileData' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[Register ("setMobileData", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetSetMobileData_Ljava_lang_String_IHandler")]
			public abstract global::Android.OS.Bundle? SetMobileData (string? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='setPoiWarning' and count(parameter)=2 and parameter[1][@type='android.os.Bundle'] and parameter[2][@type='int']]"
			[Register ("setPoiWarning", "(Landroid/os/Bundle;I)Landroid/os/Bundle;", "GetSetPoiWarning_Landroid_os_Bundle_IHandler")]
			public abstract global::Android.OS.Bundle? SetPoiWarning (global::Android.OS.Bundle? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='setRoute' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
			[Register ("setRoute", "(Ljava/lang/String;II)Landroid/os/Bundle;", "GetSetRoute_Ljava_lang_String_IIHandler")]
			public abstract global::Android.OS.Bundle? SetRoute (string? p0, int p1, int p2);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='showBitmap' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='boolean'] and parameter[3][@type='int']]"
			[Register ("showBitmap", "(IZI)Landroid/os/Bundle;", "GetShowBitmap_IZIHandler")]
			public abstract global::Android.OS.Bundle? ShowBitmap (int p0, bool p1, int p2);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='showCoordinatesOnMap' and count(parameter)=3 and parameter[1][@type='int[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
			[Register ("showCoordinatesOnMap", "([III)Landroid/os/Bundle;", "GetShowCoordinatesOnMap_arrayIIIHandler")]
			public abstract global::Android.OS.Bundle? ShowCoordinatesOnMap (int[]? p0, int p1, int p2);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='showDialog' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
			[Register ("showDialog", "(II)Landroid/os/Bundle;", "GetShowDialog_IIHandler")]
			public abstract global::Android.OS.Bundle? ShowDialog (int p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='showHierarchyDialog' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='boolean'] and parameter[5][@type='int']]"
			[Register ("showHierarchyDialog", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ZI)Landroid/os/Bundle;", "GetShowHierarchyDialog_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZIHandler")]
			public abstract global::Android.OS.Bundle? ShowHierarchyDialog (string? p0, string? p1, string? p2, bool p3, int p4);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='showMessage' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='boolean'] and parameter[4][@type='int']]"
			[Register ("showMessage", "(Ljava/lang/String;IZI)Landroid/os/Bundle;", "GetShowMessage_Ljava_lang_String_IZIHandler")]
			public abstract global::Android.OS.Bundle? ShowMessage (string? p0, int p1, bool p2, int p3);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='showRectangleOnMap' and count(parameter)=2 and parameter[1][@type='int[]'] and parameter[2][@type='int']]"
			[Register ("showRectangleOnMap", "([II)Landroid/os/Bundle;", "GetShowRectangleOnMap_arrayIIHandler")]
			public abstract global::Android.OS.Bundle? ShowRectangleOnMap (int[]? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='skipNextWaypoint' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("skipNextWaypoint", "(I)Landroid/os/Bundle;", "GetSkipNextWaypoint_IHandler")]
			public abstract global::Android.OS.Bundle? SkipNextWaypoint (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='soundMutex' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("soundMutex", "(Z)V", "GetSoundMutex_ZHandler")]
			public abstract void SoundMutex (bool p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='startNavi' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("startNavi", "(Z)V", "GetStartNavi_ZHandler")]
			public abstract void StartNavi (bool p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='startNavigation' and count(parameter)=4 and parameter[1][@type='android.os.Bundle'] and parameter[2][@type='int'] and parameter[3][@type='boolean'] and parameter[4][@type='int']]"
			[Register ("startNavigation", "(Landroid/os/Bundle;IZI)Landroid/os/Bundle;", "GetStartNavigation_Landroid_os_Bundle_IZIHandler")]
			public abstract global::Android.OS.Bundle? StartNavigation (global::Android.OS.Bundle? p0, int p1, bool p2, int p3);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='stopNavigation' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("stopNavigation", "(I)Landroid/os/Bundle;", "GetStopNavigation_IHandler")]
			public abstract global::Android.OS.Bundle? StopNavigation (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='switchMap' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[Register ("switchMap", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetSwitchMap_Ljava_lang_String_IHandler")]
			public abstract global::Android.OS.Bundle? SwitchMap (string? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='tripAddUserEvent' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
			[Register ("tripAddUserEvent", "(Ljava/lang/String;II)Landroid/os/Bundle;", "GetTripAddUserEvent_Ljava_lang_String_IIHandler")]
			public abstract global::Android.OS.Bundle? TripAddUserEvent (string? p0, int p1, int p2);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='tripEnd' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("tripEnd", "(I)Landroid/os/Bundle;", "GetTripEnd_IHandler")]
			public abstract global::Android.OS.Bundle? TripEnd (int p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='tripStart' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
			[Register ("tripStart", "(Ljava/lang/String;II)Landroid/os/Bundle;", "GetTripStart_Ljava_lang_String_IIHandler")]
			public abstract global::Android.OS.Bundle? TripStart (string? p0, int p1, int p2);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='unloadExternalFile' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
			[Register ("unloadExternalFile", "(Ljava/lang/String;II)Landroid/os/Bundle;", "GetUnloadExternalFile_Ljava_lang_String_IIHandler")]
			public abstract global::Android.OS.Bundle? UnloadExternalFile (string? p0, int p1, int p2);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='unloadGFFile' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[Register ("unloadGFFile", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetUnloadGFFile_Ljava_lang_String_IHandler")]
			public abstract global::Android.OS.Bundle? UnloadGFFile (string? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='unloadGeoFile' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
			[Register ("unloadGeoFile", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetUnloadGeoFile_Ljava_lang_String_IHandler")]
			public abstract global::Android.OS.Bundle? UnloadGeoFile (string? p0, int p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='unregisterCallback' and count(parameter)=1 and parameter[1][@type='com.cyradex.sdk.aidl.IRemoteServiceCallback']]"
			[Register ("unregisterCallback", "(Lcom/cyradex/sdk/aidl/IRemoteServiceCallback;)V", "GetUnregisterCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_Handler")]
			public abstract void UnregisterCallback (global::Com.Cyradex.Sdk.Aidl.IRemoteServiceCallback? p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='updatePois' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
			[Register ("updatePois", "(Ljava/lang/String;II)Landroid/os/Bundle;", "GetUpdatePois_Ljava_lang_String_IIHandler")]
			public abstract global::Android.OS.Bundle? UpdatePois (string? p0, int p1, int p2);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='isAppRunning' and count(parameter)=0]"
			public abstract bool IsAppRunning {
				// In a property, Register goes on the get accessor because the Java side is a
				// method, isAppRunning, with signature "()Z". Keeping the exact Java name ties
				// this getter to that method.
				[Register ("isAppRunning", "()Z", "GetIsAppRunningHandler")]
				get;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='isRunning' and count(parameter)=0]"
			public abstract bool IsRunning {
				// Like IsAppRunning, this getter is tied to the Java method isRunning "()Z"
				// through its own Register attribute. The two properties are separate, and so are
				// the IsApplicationRunning and IsApplicationInForeground methods, which take an
				// int and return a Bundle.
				[Register ("isRunning", "()Z", "GetIsRunningHandler")]
				get;
			}
		}
	}
}
