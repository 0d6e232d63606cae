using Android.OS;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Aidl;

public partial interface IRemoteCyradexService : global::Android.OS.IInterface, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
{

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']"
	[global::Android.Runtime.Register ("DESCRIPTOR")]
	public const string Descriptor = "com.cyradex.sdk.aidl.IRemoteCyradexService";
	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='addBitmapToMap' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
	[global::Android.Runtime.Register ("addBitmapToMap", "(Ljava/lang/String;III)Landroid/os/Bundle;", "GetAddBitmapToMap_Ljava_lang_String_IIIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle AddBitmapToMap (string p0, int p1, int p2, int p3);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='addEntryToItinerary' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.os.Bundle'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
	[global::Android.Runtime.Register ("addEntryToItinerary", "(Ljava/lang/String;Landroid/os/Bundle;II)Landroid/os/Bundle;", "GetAddEntryToItinerary_Ljava_lang_String_Landroid_os_Bundle_IIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle AddEntryToItinerary (string p0, global::Android.OS.Bundle? p1, int p2, int p3);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='addItinerary' and count(parameter)=3 and parameter[1][@type='android.os.Bundle[]'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
	[global::Android.Runtime.Register ("addItinerary", "([Landroid/os/Bundle;Ljava/lang/String;I)Landroid/os/Bundle;", "GetAddItinerary_arrayLandroid_os_Bundle_Ljava_lang_String_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle AddItinerary (global::Android.OS.Bundle[]? p0, string p1, int p2);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='addJsonItinerary' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
	[global::Android.Runtime.Register ("addJsonItinerary", "(Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", "GetAddJsonItinerary_Ljava_lang_String_Ljava_lang_String_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle AddJsonItinerary (string p0, string p1, int p2);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='addMapCorrectionEvents' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("addMapCorrectionEvents", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetAddMapCorrectionEvents_Ljava_lang_String_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle AddMapCorrectionEvents (string p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='addPoi' and count(parameter)=2 and parameter[1][@type='android.os.Bundle'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("addPoi", "(Landroid/os/Bundle;I)Landroid/os/Bundle;", "GetAddPoi_Landroid_os_Bundle_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle AddPoi (global::Android.OS.Bundle? p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='addPoiCategory' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='int']]"
	[global::Android.Runtime.Register ("addPoiCategory", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", "GetAddPoiCategory_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle AddPoiCategory (string p0, string p1, string p2, int p3);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='addStopOffPointToHistory' and count(parameter)=2 and parameter[1][@type='android.os.Bundle'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("addStopOffPointToHistory", "(Landroid/os/Bundle;I)Landroid/os/Bundle;", "GetAddStopOffPointToHistory_Landroid_os_Bundle_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle AddStopOffPointToHistory (global::Android.OS.Bundle? p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='addStopOffPointsToFavorites' and count(parameter)=2 and parameter[1][@type='android.os.Bundle'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("addStopOffPointsToFavorites", "(Landroid/os/Bundle;I)Landroid/os/Bundle;", "GetAddStopOffPointsToFavorites_Landroid_os_Bundle_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle AddStopOffPointsToFavorites (global::Android.OS.Bundle? p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='addTMCEvent' and count(parameter)=2 and parameter[1][@type='android.os.Bundle'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("addTMCEvent", "(Landroid/os/Bundle;I)Landroid/os/Bundle;", "GetAddTMCEvent_Landroid_os_Bundle_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle AddTMCEvent (global::Android.OS.Bundle? p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='bringApplicationToBackground' and count(parameter)=0]"
	[global::Android.Runtime.Register ("bringApplicationToBackground", "()V", "GetBringApplicationToBackgroundHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	void BringApplicationToBackground ();

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='calculateRoute' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("calculateRoute", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetCalculateRoute_Ljava_lang_String_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle CalculateRoute (string p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='changeApplicationOptions' and count(parameter)=2 and parameter[1][@type='android.os.Bundle'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("changeApplicationOptions", "(Landroid/os/Bundle;I)Landroid/os/Bundle;", "GetChangeApplicationOptions_Landroid_os_Bundle_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle ChangeApplicationOptions (global::Android.OS.Bundle? p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='clearMapCorrectionEvents' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("clearMapCorrectionEvents", "(I)Landroid/os/Bundle;", "GetClearMapCorrectionEvents_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle ClearMapCorrectionEvents (int p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='clearTMCTable' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("clearTMCTable", "(I)Landroid/os/Bundle;", "GetClearTMCTable_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle ClearTMCTable (int p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='closeDialogs' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("closeDialogs", "(I)Landroid/os/Bundle;", "GetCloseDialogs_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle CloseDialogs (int p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='deleteEntryInItinerary' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
	[global::Android.Runtime.Register ("deleteEntryInItinerary", "(Ljava/lang/String;II)Landroid/os/Bundle;", "GetDeleteEntryInItinerary_Ljava_lang_String_IIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle DeleteEntryInItinerary (string p0, int p1, int p2);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='deleteItinerary' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("deleteItinerary", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetDeleteItinerary_Ljava_lang_String_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle DeleteItinerary (string p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='deletePoi' and count(parameter)=2 and parameter[1][@type='android.os.Bundle'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("deletePoi", "(Landroid/os/Bundle;I)Landroid/os/Bundle;", "GetDeletePoi_Landroid_os_Bundle_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle DeletePoi (global::Android.OS.Bundle? p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='deletePoiCategory' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
	[global::Android.Runtime.Register ("deletePoiCategory", "(Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", "GetDeletePoiCategory_Ljava_lang_String_Ljava_lang_String_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle DeletePoiCategory (string p0, string p1, int p2);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='disableExternalGpsInput' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("disableExternalGpsInput", "(I)Landroid/os/Bundle;", "GetDisableExternalGpsInput_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle DisableExternalGpsInput (int p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='enableExternalGpsInput' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("enableExternalGpsInput", "(I)Landroid/os/Bundle;", "GetEnableExternalGpsInput_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle EnableExternalGpsInput (int p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='endApplication' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("endApplication", "(I)Landroid/os/Bundle;", "GetEndApplication_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle EndApplication (int p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='errorReport' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("errorReport", "(I)Landroid/os/Bundle;", "GetErrorReport_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle ErrorReport (int p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='findNearbyPoi' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
	[global::Android.Runtime.Register ("findNearbyPoi", "(ILjava/lang/String;III)Landroid/os/Bundle;", "GetFindNearbyPoi_ILjava_lang_String_IIIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle FindNearbyPoi (int p0, string p1, int p2, int p3, int p4);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='findNearbyPoiList' and count(parameter)=6 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='int']]"
	[global::Android.Runtime.Register ("findNearbyPoiList", "(ILjava/lang/String;IIII)[Landroid/os/Bundle;", "GetFindNearbyPoiList_ILjava_lang_String_IIIIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle[] FindNearbyPoiList (int p0, string p1, int p2, int p3, int p4, int p5);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='flashMessage' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("flashMessage", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetFlashMessage_Ljava_lang_String_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle FlashMessage (string p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getActualGpsPosition' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("getActualGpsPosition", "(ZI)Landroid/os/Bundle;", "GetGetActualGpsPosition_ZIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle GetActualGpsPosition (bool p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getAddressList' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
	[global::Android.Runtime.Register ("getAddressList", "(Ljava/lang/String;ZII)[Landroid/os/Bundle;", "GetGetAddressList_Ljava_lang_String_ZIIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle[] GetAddressList (string p0, bool p1, int p2, int p3);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getApplicationOptions' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("getApplicationOptions", "(I)Landroid/os/Bundle;", "GetGetApplicationOptions_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle GetApplicationOptions (int p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getApplicationVersion' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("getApplicationVersion", "(I)Landroid/os/Bundle;", "GetGetApplicationVersion_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle GetApplicationVersion (int p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getCoordinatesFromOffset' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long'] and parameter[3][@type='int']]"
	[global::Android.Runtime.Register ("getCoordinatesFromOffset", "(Ljava/lang/String;JI)Landroid/os/Bundle;", "GetGetCoordinatesFromOffset_Ljava_lang_String_JIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle GetCoordinatesFromOffset (string p0, long p1, int p2);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getCurrentSpeedLimit' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("getCurrentSpeedLimit", "(I)Landroid/os/Bundle;", "GetGetCurrentSpeedLimit_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle GetCurrentSpeedLimit (int p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getFavoritesList' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("getFavoritesList", "(ZI)[Landroid/os/Bundle;", "GetGetFavoritesList_ZIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle[] GetFavoritesList (bool p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getHistoryList' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("getHistoryList", "(ZI)[Landroid/os/Bundle;", "GetGetHistoryList_ZIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle[] GetHistoryList (bool p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getItineraryList' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("getItineraryList", "(Ljava/lang/String;I)[Landroid/os/Bundle;", "GetGetItineraryList_Ljava_lang_String_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle[] GetItineraryList (string p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getLocationAddressInfo' and count(parameter)=2 and parameter[1][@type='int[]'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("getLocationAddressInfo", "([II)Landroid/os/Bundle;", "GetGetLocationAddressInfo_arrayIIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle GetLocationAddressInfo (int[] p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getLocationRoadInfo' and count(parameter)=2 and parameter[1][@type='int[]'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("getLocationRoadInfo", "([II)Landroid/os/Bundle;", "GetGetLocationRoadInfo_arrayIIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle GetLocationRoadInfo (int[] p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getMapCorrectionEvents' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("getMapCorrectionEvents", "(I)Landroid/os/Bundle;", "GetGetMapCorrectionEvents_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle GetMapCorrectionEvents (int p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getMapVersion' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("getMapVersion", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetGetMapVersion_Ljava_lang_String_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle GetMapVersion (string p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getMobileData' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("getMobileData", "(I)Landroid/os/Bundle;", "GetGetMobileData_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle GetMobileData (int p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getNextInstruction' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("getNextInstruction", "(I)Landroid/os/Bundle;", "GetGetNextInstruction_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle GetNextInstruction (int p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getPoiCategoryList' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("getPoiCategoryList", "(I)[Landroid/os/Bundle;", "GetGetPoiCategoryList_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle[] GetPoiCategoryList (int p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getPoiList' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean'] and parameter[3][@type='int']]"
	[global::Android.Runtime.Register ("getPoiList", "(Ljava/lang/String;ZI)[Landroid/os/Bundle;", "GetGetPoiList_Ljava_lang_String_ZIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle[] GetPoiList (string p0, bool p1, int p2);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getPoiOnRoute' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
	[global::Android.Runtime.Register ("getPoiOnRoute", "(IIIII)[Landroid/os/Bundle;", "GetGetPoiOnRoute_IIIIIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle[] GetPoiOnRoute (int p0, int p1, int p2, int p3, int p4);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getRoute' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
	[global::Android.Runtime.Register ("getRoute", "(III)Landroid/os/Bundle;", "GetGetRoute_IIIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle GetRoute (int p0, int p1, int p2);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getRouteInfo' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("getRouteInfo", "(ZI)Landroid/os/Bundle;", "GetGetRouteInfo_ZIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle GetRouteInfo (bool p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getRouteStatus' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("getRouteStatus", "(I)Landroid/os/Bundle;", "GetGetRouteStatus_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle GetRouteStatus (int p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='getUniqueDeviceId' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("getUniqueDeviceId", "(I)Landroid/os/Bundle;", "GetGetUniqueDeviceId_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle GetUniqueDeviceId (int p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='goOnline' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("goOnline", "(ZI)Landroid/os/Bundle;", "GetGoOnline_ZIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle GoOnline (bool p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='gpsSwitchOn' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("gpsSwitchOn", "(ZI)Landroid/os/Bundle;", "GetGpsSwitchOn_ZIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle GpsSwitchOn (bool p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='highlightPoi' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='int[]'] and parameter[5][@type='int']]"
	[global::Android.Runtime.Register ("highlightPoi", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;[II)Landroid/os/Bundle;", "GetHighlightPoi_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_arrayIIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle HighlightPoi (string p0, string p1, string p2, int[] p3, int p4);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='importFile' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean']]"
	[global::Android.Runtime.Register ("importFile", "(Ljava/lang/String;Ljava/lang/String;Z)Ljava/lang/String;", "GetImportFile_Ljava_lang_String_Ljava_lang_String_ZHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	string ImportFile (string p0, string p1, bool p2);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='isAppRunning' and count(parameter)=0]"
	bool IsAppRunning {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='isAppRunning' and count(parameter)=0]"
		[global::Android.Runtime.Register ("isAppRunning", "()Z", "GetIsAppRunningHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
		get;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='isApplicationInForeground' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("isApplicationInForeground", "(I)Landroid/os/Bundle;", "GetIsApplicationInForeground_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle IsApplicationInForeground (int p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='isApplicationRunning' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("isApplicationRunning", "(I)Landroid/os/Bundle;", "GetIsApplicationRunning_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle IsApplicationRunning (int p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='isRunning' and count(parameter)=0]"
	bool IsRunning {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='isRunning' and count(parameter)=0]"
		[global::Android.Runtime.Register ("isRunning", "()Z", "GetIsRunningHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
		get;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='loadComputedRoute' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
	[global::Android.Runtime.Register ("loadComputedRoute", "(Ljava/lang/String;II)Landroid/os/Bundle;", "GetLoadComputedRoute_Ljava_lang_String_IIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle LoadComputedRoute (string p0, int p1, int p2);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='loadComputedRoute2' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
	[global::Android.Runtime.Register ("loadComputedRoute2", "(Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", "GetLoadComputedRoute2_Ljava_lang_String_Ljava_lang_String_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle LoadComputedRoute2 (string p0, string p1, int p2);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='loadExternalFile' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
	[global::Android.Runtime.Register ("loadExternalFile", "(Ljava/lang/String;II)Landroid/os/Bundle;", "GetLoadExternalFile_Ljava_lang_String_IIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle LoadExternalFile (string p0, int p1, int p2);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='loadGFFile' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("loadGFFile", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetLoadGFFile_Ljava_lang_String_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle LoadGFFile (string p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='loadGeoFile' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
	[global::Android.Runtime.Register ("loadGeoFile", "(Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", "GetLoadGeoFile_Ljava_lang_String_Ljava_lang_String_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle LoadGeoFile (string p0, string p1, int p2);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='locationFromAddress' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean'] and parameter[4][@type='int']]"
	[global::Android.Runtime.Register ("locationFromAddress", "(Ljava/lang/String;ZZI)Landroid/os/Bundle;", "GetLocationFromAddress_Ljava_lang_String_ZZIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle LocationFromAddress (string p0, bool p1, bool p2, int p3);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='locationFromAddressEx' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean'] and parameter[3][@type='int']]"
	[global::Android.Runtime.Register ("locationFromAddressEx", "(Ljava/lang/String;ZI)[Landroid/os/Bundle;", "GetLocationFromAddressEx_Ljava_lang_String_ZIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle[] LocationFromAddressEx (string p0, bool p1, int p2);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='locationFromAddressEx2' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean'] and parameter[4][@type='int']]"
	[global::Android.Runtime.Register ("locationFromAddressEx2", "(Ljava/lang/String;ZZI)[Landroid/os/Bundle;", "GetLocationFromAddressEx2_Ljava_lang_String_ZZIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle[] LocationFromAddressEx2 (string p0, bool p1, bool p2, int p3);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='makeUserPoiVisible' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean'] and parameter[4][@type='int']]"
	[global::Android.Runtime.Register ("makeUserPoiVisible", "(ILjava/lang/String;ZI)Landroid/os/Bundle;", "GetMakeUserPoiVisible_ILjava_lang_String_ZIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle MakeUserPoiVisible (int p0, string p1, bool p2, int p3);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='moveBitmap' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
	[global::Android.Runtime.Register ("moveBitmap", "(IIII)Landroid/os/Bundle;", "GetMoveBitmap_IIIIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle MoveBitmap (int p0, int p1, int p2, int p3);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='navigateToAddress' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
	[global::Android.Runtime.Register ("navigateToAddress", "(Ljava/lang/String;ZII)Landroid/os/Bundle;", "GetNavigateToAddress_Ljava_lang_String_ZIIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle NavigateToAddress (string p0, bool p1, int p2, int p3);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='onMenuCommand' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
	[global::Android.Runtime.Register ("onMenuCommand", "(III)Landroid/os/Bundle;", "GetOnMenuCommand_IIIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle OnMenuCommand (int p0, int p1, int p2);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='onlineServicesLogin' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
	[global::Android.Runtime.Register ("onlineServicesLogin", "(Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", "GetOnlineServicesLogin_Ljava_lang_String_Ljava_lang_String_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle OnlineServicesLogin (string p0, string p1, int p2);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='onlineServicesSettings' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("onlineServicesSettings", "(I)Landroid/os/Bundle;", "GetOnlineServicesSettings_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle OnlineServicesSettings (int p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='optimizeRoute' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("optimizeRoute", "(I)Landroid/os/Bundle;", "GetOptimizeRoute_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle OptimizeRoute (int p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='playSoundTTS' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("playSoundTTS", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetPlaySoundTTS_Ljava_lang_String_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle PlaySoundTTS (string p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='registerCallback' and count(parameter)=1 and parameter[1][@type='com.cyradex.sdk.aidl.IRemoteServiceCallback']]"
	[global::Android.Runtime.Register ("registerCallback", "(Lcom/cyradex/sdk/aidl/IRemoteServiceCallback;)V", "GetRegisterCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_Handler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	void RegisterCallback (global::Com.Cyradex.Sdk.Aidl.IRemoteServiceCallback? p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='reloadExternalFiles' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("reloadExternalFiles", "(I)Landroid/os/Bundle;", "GetReloadExternalFiles_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle ReloadExternalFiles (int p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='removeBitmap' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("removeBitmap", "(II)Landroid/os/Bundle;", "GetRemoveBitmap_IIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle RemoveBitmap (int p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='removeFavoriteFromList' and count(parameter)=2 and parameter[1][@type='android.os.Bundle'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("removeFavoriteFromList", "(Landroid/os/Bundle;I)Landroid/os/Bundle;", "GetRemoveFavoriteFromList_Landroid_os_Bundle_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle RemoveFavoriteFromList (global::Android.OS.Bundle? p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='removeTMCEvent' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("removeTMCEvent", "(II)Landroid/os/Bundle;", "GetRemoveTMCEvent_IIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle RemoveTMCEvent (int p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='resetMobileData' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("resetMobileData", "(I)Landroid/os/Bundle;", "GetResetMobileData_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle ResetMobileData (int p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='saveComputedRoute' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("saveComputedRoute", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetSaveComputedRoute_Ljava_lang_String_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle SaveComputedRoute (string p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='searchLocation' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("searchLocation", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetSearchLocation_Ljava_lang_String_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle SearchLocation (string p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='selfTest' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("selfTest", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetSelfTest_Ljava_lang_String_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle SelfTest (string p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='sendGpsData' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[global::Android.Runtime.Register ("sendGpsData", "(Ljava/lang/String;)I", "GetSendGpsData_Ljava_lang_String_Handler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	int SendGpsData (string p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='setApplicationOptions' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("setApplicationOptions", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetSetApplicationOptions_Ljava_lang_String_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle SetApplicationOptions (string p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='setDefaultValues' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("setDefaultValues", "(I)Landroid/os/Bundle;", "GetSetDefaultValues_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle SetDefaultValues (int p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='setMobileData' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("setMobileData", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetSetMobileData_Ljava_lang_String_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle SetMobileData (string p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='setPoiWarning' and count(parameter)=2 and parameter[1][@type='android.os.Bundle'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("setPoiWarning", "(Landroid/os/Bundle;I)Landroid/os/Bundle;", "GetSetPoiWarning_Landroid_os_Bundle_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle SetPoiWarning (global::Android.OS.Bundle? p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='setRoute' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
	[global::Android.Runtime.Register ("setRoute", "(Ljava/lang/String;II)Landroid/os/Bundle;", "GetSetRoute_Ljava_lang_String_IIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle SetRoute (string p0, int p1, int p2);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='showBitmap' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='boolean'] and parameter[3][@type='int']]"
	[global::Android.Runtime.Register ("showBitmap", "(IZI)Landroid/os/Bundle;", "GetShowBitmap_IZIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle ShowBitmap (int p0, bool p1, int p2);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='showCoordinatesOnMap' and count(parameter)=3 and parameter[1][@type='int[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
	[global::Android.Runtime.Register ("showCoordinatesOnMap", "([III)Landroid/os/Bundle;", "GetShowCoordinatesOnMap_arrayIIIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle ShowCoordinatesOnMap (int[] p0, int p1, int p2);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='showDialog' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("showDialog", "(II)Landroid/os/Bundle;", "GetShowDialog_IIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle ShowDialog (int p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='showHierarchyDialog' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='boolean'] and parameter[5][@type='int']]"
	[global::Android.Runtime.Register ("showHierarchyDialog", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ZI)Landroid/os/Bundle;", "GetShowHierarchyDialog_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ZIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle ShowHierarchyDialog (string p0, string p1, string p2, bool p3, int p4);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='showMessage' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='boolean'] and parameter[4][@type='int']]"
	[global::Android.Runtime.Register ("showMessage", "(Ljava/lang/String;IZI)Landroid/os/Bundle;", "GetShowMessage_Ljava_lang_String_IZIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle ShowMessage (string p0, int p1, bool p2, int p3);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='showRectangleOnMap' and count(parameter)=2 and parameter[1][@type='int[]'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("showRectangleOnMap", "([II)Landroid/os/Bundle;", "GetShowRectangleOnMap_arrayIIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle ShowRectangleOnMap (int[] p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='skipNextWaypoint' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("skipNextWaypoint", "(I)Landroid/os/Bundle;", "GetSkipNextWaypoint_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle SkipNextWaypoint (int p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='soundMutex' and count(parameter)=1 and parameter[1][@type='boolean']]"
	[global::Android.Runtime.Register ("soundMutex", "(Z)V", "GetSoundMutex_ZHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	void SoundMutex (bool p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='startNavi' and count(parameter)=1 and parameter[1][@type='boolean']]"
	[global::Android.Runtime.Register ("startNavi", "(Z)V", "GetStartNavi_ZHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	void StartNavi (bool p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='startNavigation' and count(parameter)=4 and parameter[1][@type='android.os.Bundle'] and parameter[2][@type='int'] and parameter[3][@type='boolean'] and parameter[4][@type='int']]"
	[global::Android.Runtime.Register ("startNavigation", "(Landroid/os/Bundle;IZI)Landroid/os/Bundle;", "GetStartNavigation_Landroid_os_Bundle_IZIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle StartNavigation (global::Android.OS.Bundle? p0, int p1, bool p2, int p3);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='stopNavigation' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("stopNavigation", "(I)Landroid/os/Bundle;", "GetStopNavigation_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle StopNavigation (int p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='switchMap' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("switchMap", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetSwitchMap_Ljava_lang_String_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle SwitchMap (string p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='tripAddUserEvent' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
	[global::Android.Runtime.Register ("tripAddUserEvent", "(Ljava/lang/String;II)Landroid/os/Bundle;", "GetTripAddUserEvent_Ljava_lang_String_IIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle TripAddUserEvent (string p0, int p1, int p2);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='tripEnd' and count(parameter)=1 and parameter[1][@type='int']]"
	[global::Android.Runtime.Register ("tripEnd", "(I)Landroid/os/Bundle;", "GetTripEnd_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle TripEnd (int p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='tripStart' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
	[global::Android.Runtime.Register ("tripStart", "(Ljava/lang/String;II)Landroid/os/Bundle;", "GetTripStart_Ljava_lang_String_IIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle TripStart (string p0, int p1, int p2);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='unloadExternalFile' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
	[global::Android.Runtime.Register ("unloadExternalFile", "(Ljava/lang/String;II)Landroid/os/Bundle;", "GetUnloadExternalFile_Ljava_lang_String_IIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle UnloadExternalFile (string p0, int p1, int p2);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='unloadGFFile' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("unloadGFFile", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetUnloadGFFile_Ljava_lang_String_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle UnloadGFFile (string p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='unloadGeoFile' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("unloadGeoFile", "(Ljava/lang/String;I)Landroid/os/Bundle;", "GetUnloadGeoFile_Ljava_lang_String_IHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle UnloadGeoFile (string p0, int p1);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='unregisterCallback' and count(parameter)=1 and parameter[1][@type='com.cyradex.sdk.aidl.IRemoteServiceCallback']]"
	[global::Android.Runtime.Register ("unregisterCallback", "(Lcom/cyradex/sdk/aidl/IRemoteServiceCallback;)V", "GetUnregisterCallback_Lcom_cyradex_sdk_aidl_IRemoteServiceCallback_Handler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	void UnregisterCallback (global::Com.Cyradex.Sdk.Aidl.IRemoteServiceCallback? p0);

	// Metadata.xml XPath method reference: path="/api/package[@name='com.cyradex.sdk.aidl']/interface[@name='IRemoteCyradexService']/method[@name='updatePois' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
	[global::Android.Runtime.Register ("updatePois", "(Ljava/lang/String;II)Landroid/os/Bundle;", "GetUpdatePois_Ljava_lang_String_IIHandler:Com.Cyradex.Sdk.Aidl.IRemoteCyradexServiceInvoker, PelteBex")]
	global::Android.OS.Bundle UpdatePois (string p0, int p1, int p2);
}
