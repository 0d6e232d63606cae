/*
 * Overrides the abstract service methods of StubInvoker so that each call invokes that method on
 * the Java object behind it. Every override passes its name-and-signature id and its arguments to
 * RemoteServiceCall, using the same helper and the same ids as the invoker. As a result, argument
 * marshalling, release of local references and result conversion behave the same in both classes.
 * Parameters and results here are nullable throughout. A null string, array or Bundle argument
 * reaches Java as null through the helper's fallback case, and a null Java result comes back as
 * null.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Cyradex.Sdk.Aidl {

	public partial interface IRemoteCyradexService {

		// The rest of the generated StubInvoker (IRemoteCyradexService.Stub.ShowBitmap-IsRunning.cs holds its first members): the
		// other abstract service methods, each invoked on the Java Stub object.
		internal partial class StubInvoker {

			/// <summary>
			/// The helper makes three new Java strings for p0 to p2 and deletes all three after the
			/// call, whether it returns or throws. A null among them is passed as Java null with
			/// nothing to delete.
			/// </summary>
			public override global::Android.OS.Bundle? AddPoiCategory (string? p0, string? p1, string? p2, int p3) => RemoteServiceCall.Bundle (_members, this, "addPoiCategory.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", p0, p1, p2, p3);
			/// <summary>
			/// The Bundle argument is passed by its existing handle, so ownership stays with the
			/// caller's wrapper. The returned Bundle is a separate reference taken over by a new
			/// wrapper.
			/// </summary>
			public override global::Android.OS.Bundle? AddStopOffPointToHistory (global::Android.OS.Bundle? p0, int p1) => RemoteServiceCall.Bundle (_members, this, "addStopOffPointToHistory.(Landroid/os/Bundle;I)Landroid/os/Bundle;", p0, p1);
			public override global::Android.OS.Bundle? AddStopOffPointsToFavorites (global::Android.OS.Bundle? p0, int p1) => RemoteServiceCall.Bundle (_members, this, "addStopOffPointsToFavorites.(Landroid/os/Bundle;I)Landroid/os/Bundle;", p0, p1);
			public override global::Android.OS.Bundle? AddTMCEvent (global::Android.OS.Bundle? p0, int p1) => RemoteServiceCall.Bundle (_members, this, "addTMCEvent.(Landroid/os/Bundle;I)Landroid/os/Bundle;", p0, p1);
			/// <summary>
			/// Has no arguments and no result. The descriptor ()V sends the call through Void,
			/// which builds an empty argument buffer.
			/// </summary>
			public override void BringApplicationToBackground () => RemoteServiceCall.Void (_members, this, "bringApplicationToBackground.()V");
			/// <summary>
			/// (Ljava/lang/String;I) maps to p0 then p1, and the returned Bundle may be null, as
			/// the nullable return type allows.
			/// </summary>
			public override global::Android.OS.Bundle? CalculateRoute (string? p0, int p1) => RemoteServiceCall.Bundle (_members, this, "calculateRoute.(Ljava/lang/String;I)Landroid/os/Bundle;", p0, p1);
			public override global::Android.OS.Bundle? ChangeApplicationOptions (global::Android.OS.Bundle? p0, int p1) => RemoteServiceCall.Bundle (_members, this, "changeApplicationOptions.(Landroid/os/Bundle;I)Landroid/os/Bundle;", p0, p1);
			/// <summary>
			/// The only argument is an int matching the lone I, so nothing is created or released
			/// around the call.
			/// </summary>
			public override global::Android.OS.Bundle? ClearMapCorrectionEvents (int p0) => RemoteServiceCall.Bundle (_members, this, "clearMapCorrectionEvents.(I)Landroid/os/Bundle;", p0);
			public override global::Android.OS.Bundle? ClearTMCTable (int p0) => RemoteServiceCall.Bundle (_members, this, "clearTMCTable.(I)Landroid/os/Bundle;", p0);
			public override global::Android.OS.Bundle? CloseDialogs (int p0) => RemoteServiceCall.Bundle (_members, this, "closeDialogs.(I)Landroid/os/Bundle;", p0);
			/// <summary>
			/// Traced for (Ljava/lang/String;II): slot 0 is a new string reference from p0, and
			/// slots 1 and 2 carry p1 and p2 by value. Only slot 0 is released afterwards.
			/// </summary>
			public override global::Android.OS.Bundle? DeleteEntryInItinerary (string? p0, int p1, int p2) => RemoteServiceCall.Bundle (_members, this, "deleteEntryInItinerary.(Ljava/lang/String;II)Landroid/os/Bundle;", p0, p1, p2);
			public override global::Android.OS.Bundle? DeleteItinerary (string? p0, int p1) => RemoteServiceCall.Bundle (_members, this, "deleteItinerary.(Ljava/lang/String;I)Landroid/os/Bundle;", p0, p1);
			public override global::Android.OS.Bundle? DeletePoi (global::Android.OS.Bundle? p0, int p1) => RemoteServiceCall.Bundle (_members, this, "deletePoi.(Landroid/os/Bundle;I)Landroid/os/Bundle;", p0, p1);
			/// <summary>
			/// Two strings then an int. Both string references are created before the call and
			/// freed in the same cleanup loop.
			/// </summary>
			public override global::Android.OS.Bundle? DeletePoiCategory (string? p0, string? p1, int p2) => RemoteServiceCall.Bundle (_members, this, "deletePoiCategory.(Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", p0, p1, p2);
			public override global::Android.OS.Bundle? DisableExternalGpsInput (int p0) => RemoteServiceCall.Bundle (_members, this, "disableExternalGpsInput.(I)Landroid/os/Bundle;", p0);
			public override global::Android.OS.Bundle? EnableExternalGpsInput (int p0) => RemoteServiceCall.Bundle (_members, this, "enableExternalGpsInput.(I)Landroid/os/Bundle;", p0);
			public override global::Android.OS.Bundle? EndApplication (int p0) => RemoteServiceCall.Bundle (_members, this, "endApplication.(I)Landroid/os/Bundle;", p0);
			public override global::Android.OS.Bundle? ErrorReport (int p0) => RemoteServiceCall.Bundle (_members, this, "errorReport.(I)Landroid/os/Bundle;", p0);
			/// <summary>
			/// Order matters because the int comes first. p0 fills I, p1 fills Ljava/lang/String;,
			/// and p2 to p4 fill the trailing III.
			/// </summary>
			public override global::Android.OS.Bundle? FindNearbyPoi (int p0, string? p1, int p2, int p3, int p4) => RemoteServiceCall.Bundle (_members, this, "findNearbyPoi.(ILjava/lang/String;III)Landroid/os/Bundle;", p0, p1, p2, p3, p4);
			/// <summary>
			/// The [Landroid/os/Bundle; result goes through Bundles, which converts the Java array
			/// into Bundle wrappers and takes over the array reference. A null array gives null.
			/// </summary>
			public override global::Android.OS.Bundle[]? FindNearbyPoiList (int p0, string? p1, int p2, int p3, int p4, int p5) => RemoteServiceCall.Bundles (_members, this, "findNearbyPoiList.(ILjava/lang/String;IIII)[Landroid/os/Bundle;", p0, p1, p2, p3, p4, p5);
			public override global::Android.OS.Bundle? FlashMessage (string? p0, int p1) => RemoteServiceCall.Bundle (_members, this, "flashMessage.(Ljava/lang/String;I)Landroid/os/Bundle;", p0, p1);
			/// <summary>
			/// Because p0 is typed bool it always boxes as bool and fills the Z slot, and p1 fills
			/// I.
			/// </summary>
			public override global::Android.OS.Bundle? GetActualGpsPosition (bool p0, int p1) => RemoteServiceCall.Bundle (_members, this, "getActualGpsPosition.(ZI)Landroid/os/Bundle;", p0, p1);
			/// <summary>
			/// String, bool, int, int, matching (Ljava/lang/String;ZII). The result is an array of
			/// Bundles, not a single Bundle.
			/// </summary>
			public override global::Android.OS.Bundle[]? GetAddressList (string? p0, bool p1, int p2, int p3) => RemoteServiceCall.Bundles (_members, this, "getAddressList.(Ljava/lang/String;ZII)[Landroid/os/Bundle;", p0, p1, p2, p3);
			public override global::Android.OS.Bundle? GetApplicationOptions (int p0) => RemoteServiceCall.Bundle (_members, this, "getApplicationOptions.(I)Landroid/os/Bundle;", p0);
			public override global::Android.OS.Bundle? GetApplicationVersion (int p0) => RemoteServiceCall.Bundle (_members, this, "getApplicationVersion.(I)Landroid/os/Bundle;", p0);
			/// <summary>
			/// The J slot is filled by p1, which is typed long and so takes the helper's long case.
			/// Narrowing the parameter to int would encode a 32-bit value where the signature
			/// expects 64 bits.
			/// </summary>
			public override global::Android.OS.Bundle? GetCoordinatesFromOffset (string? p0, long p1, int p2) => RemoteServiceCall.Bundle (_members, this, "getCoordinatesFromOffset.(Ljava/lang/String;JI)Landroid/os/Bundle;", p0, p1, p2);
			public override global::Android.OS.Bundle? GetCurrentSpeedLimit (int p0) => RemoteServiceCall.Bundle (_members, this, "getCurrentSpeedLimit.(I)Landroid/os/Bundle;", p0);
			public override global::Android.OS.Bundle[]? GetFavoritesList (bool p0, int p1) => RemoteServiceCall.Bundles (_members, this, "getFavoritesList.(ZI)[Landroid/os/Bundle;", p0, p1);
			public override global::Android.OS.Bundle[]? GetHistoryList (bool p0, int p1) => RemoteServiceCall.Bundles (_members, this, "getHistoryList.(ZI)[Landroid/os/Bundle;", p0, p1);
			public override global::Android.OS.Bundle[]? GetItineraryList (string? p0, int p1) => RemoteServiceCall.Bundles (_members, this, "getItineraryList.(Ljava/lang/String;I)[Landroid/os/Bundle;", p0, p1);
			/// <summary>
			/// When p0 is null it matches no case and is sent as Java null. Its natives slot stays
			/// zero, so no copy-back or delete happens.
			/// </summary>
			public override global::Android.OS.Bundle? GetLocationAddressInfo (int[]? p0, int p1) => RemoteServiceCall.Bundle (_members, this, "getLocationAddressInfo.([II)Landroid/os/Bundle;", p0, p1);
			/// <summary>
			/// A non-null p0 is copied into a new Java int[] and, after the call, copied back into
			/// p0. The caller's array therefore reflects any change made on the Java side.
			/// </summary>
			public override global::Android.OS.Bundle? GetLocationRoadInfo (int[]? p0, int p1) => RemoteServiceCall.Bundle (_members, this, "getLocationRoadInfo.([II)Landroid/os/Bundle;", p0, p1);
			public override global::Android.OS.Bundle? GetMapCorrectionEvents (int p0) => RemoteServiceCall.Bundle (_members, this, "getMapCorrectionEvents.(I)Landroid/os/Bundle;", p0);
			public override global::Android.OS.Bundle? GetMapVersion (string? p0, int p1) => RemoteServiceCall.Bundle (_members, this, "getMapVersion.(Ljava/lang/String;I)Landroid/os/Bundle;", p0, p1);
			public override global::Android.OS.Bundle? GetMobileData (int p0) => RemoteServiceCall.Bundle (_members, this, "getMobileData.(I)Landroid/os/Bundle;", p0);
			public override global::Android.OS.Bundle? GetNextInstruction (int p0) => RemoteServiceCall.Bundle (_members, this, "getNextInstruction.(I)Landroid/os/Bundle;", p0);
			public override global::Android.OS.Bundle[]? GetPoiCategoryList (int p0) => RemoteServiceCall.Bundles (_members, this, "getPoiCategoryList.(I)[Landroid/os/Bundle;", p0);
			public override global::Android.OS.Bundle[]? GetPoiList (string? p0, bool p1, int p2) => RemoteServiceCall.Bundles (_members, this, "getPoiList.(Ljava/lang/String;ZI)[Landroid/os/Bundle;", p0, p1, p2);
			/// <summary>
			/// All five arguments are ints, so the call passes values only, and the one reference
			/// involved is the returned Bundle array.
			/// </summary>
			public override global::Android.OS.Bundle[]? GetPoiOnRoute (int p0, int p1, int p2, int p3, int p4) => RemoteServiceCall.Bundles (_members, this, "getPoiOnRoute.(IIIII)[Landroid/os/Bundle;", p0, p1, p2, p3, p4);
			public override global::Android.OS.Bundle? GetRoute (int p0, int p1, int p2) => RemoteServiceCall.Bundle (_members, this, "getRoute.(III)Landroid/os/Bundle;", p0, p1, p2);
			public override global::Android.OS.Bundle? GetRouteInfo (bool p0, int p1) => RemoteServiceCall.Bundle (_members, this, "getRouteInfo.(ZI)Landroid/os/Bundle;", p0, p1);
			public override global::Android.OS.Bundle? GetRouteStatus (int p0) => RemoteServiceCall.Bundle (_members, this, "getRouteStatus.(I)Landroid/os/Bundle;", p0);
			public override global::Android.OS.Bundle? GetUniqueDeviceId (int p0) => RemoteServiceCall.Bundle (_members, this, "getUniqueDeviceId.(I)Landroid/os/Bundle;", p0);
			public override global::Android.OS.Bundle? GoOnline (bool p0, int p1) => RemoteServiceCall.Bundle (_members, this, "goOnline.(ZI)Landroid/os/Bundle;", p0, p1);
			public override global::Android.OS.Bundle? GpsSwitchOn (bool p0, int p1) => RemoteServiceCall.Bundle (_members, this, "gpsSwitchOn.(ZI)Landroid/os/Bundle;", p0, p1);
			public override global::Android.OS.Bundle? HighlightPoi (string? p0, string? p1, string? p2, int[]? p3, int p4) => RemoteServiceCall.Bundle (_members, this, "highlightPoi.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;[II)Landroid/os/Bundle;", p0, p1, p2, p3, p4);
			/// <summary>
			/// Returns a string, read through String, instead of a Bundle. A null Java result comes
			/// back as null.
			/// </summary>
			public override string? ImportFile (string? p0, string? p1, bool p2) => RemoteServiceCall.String (_members, this, "importFile.(Ljava/lang/String;Ljava/lang/String;Z)Ljava/lang/String;", p0, p1, p2);
			public override global::Android.OS.Bundle? IsApplicationInForeground (int p0) => RemoteServiceCall.Bundle (_members, this, "isApplicationInForeground.(I)Landroid/os/Bundle;", p0);
			public override global::Android.OS.Bundle? IsApplicationRunning (int p0) => RemoteServiceCall.Bundle (_members, this, "isApplicationRunning.(I)Landroid/os/Bundle;", p0);
			public override global::Android.OS.Bundle? LoadComputedRoute (string? p0, int p1, int p2) => RemoteServiceCall.Bundle (_members, this, "loadComputedRoute.(Ljava/lang/String;II)Landroid/os/Bundle;", p0, p1, p2);
			public override global::Android.OS.Bundle? LoadComputedRoute2 (string? p0, string? p1, int p2) => RemoteServiceCall.Bundle (_members, this, "loadComputedRoute2.(Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", p0, p1, p2);
			public override global::Android.OS.Bundle? LoadExternalFile (string? p0, int p1, int p2) => RemoteServiceCall.Bundle (_members, this, "loadExternalFile.(Ljava/lang/String;II)Landroid/os/Bundle;", p0, p1, p2);
			public override global::Android.OS.Bundle? LoadGFFile (string? p0, int p1) => RemoteServiceCall.Bundle (_members, this, "loadGFFile.(Ljava/lang/String;I)Landroid/os/Bundle;", p0, p1);
			public override global::Android.OS.Bundle? LoadGeoFile (string? p0, string? p1, int p2) => RemoteServiceCall.Bundle (_members, this, "loadGeoFile.(Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", p0, p1, p2);
			/// <summary>
			/// The two bools ZZ are filled from p1 and p2 in that order. Both encode the same way,
			/// so swapping the arguments would exchange their meanings without any error.
			/// </summary>
			public override global::Android.OS.Bundle? LocationFromAddress (string? p0, bool p1, bool p2, int p3) => RemoteServiceCall.Bundle (_members, this, "locationFromAddress.(Ljava/lang/String;ZZI)Landroid/os/Bundle;", p0, p1, p2, p3);
			public override global::Android.OS.Bundle[]? LocationFromAddressEx (string? p0, bool p1, int p2) => RemoteServiceCall.Bundles (_members, this, "locationFromAddressEx.(Ljava/lang/String;ZI)[Landroid/os/Bundle;", p0, p1, p2);
			/// <summary>
			/// Takes the same arguments as LocationFromAddress, but the descriptor returns a Bundle
			/// array, so the call goes through Bundles instead of Bundle.
			/// </summary>
			public override global::Android.OS.Bundle[]? LocationFromAddressEx2 (string? p0, bool p1, bool p2, int p3) => RemoteServiceCall.Bundles (_members, this, "locationFromAddressEx2.(Ljava/lang/String;ZZI)[Landroid/os/Bundle;", p0, p1, p2, p3);
			public override global::Android.OS.Bundle? MakeUserPoiVisible (int p0, string? p1, bool p2, int p3) => RemoteServiceCall.Bundle (_members, this, "makeUserPoiVisible.(ILjava/lang/String;ZI)Landroid/os/Bundle;", p0, p1, p2, p3);
			public override global::Android.OS.Bundle? MoveBitmap (int p0, int p1, int p2, int p3) => RemoteServiceCall.Bundle (_members, this, "moveBitmap.(IIII)Landroid/os/Bundle;", p0, p1, p2, p3);
			public override global::Android.OS.Bundle? NavigateToAddress (string? p0, bool p1, int p2, int p3) => RemoteServiceCall.Bundle (_members, this, "navigateToAddress.(Ljava/lang/String;ZII)Landroid/os/Bundle;", p0, p1, p2, p3);
			public override global::Android.OS.Bundle? OnMenuCommand (int p0, int p1, int p2) => RemoteServiceCall.Bundle (_members, this, "onMenuCommand.(III)Landroid/os/Bundle;", p0, p1, p2);
			public override global::Android.OS.Bundle? OnlineServicesLogin (string? p0, string? p1, int p2) => RemoteServiceCall.Bundle (_members, this, "onlineServicesLogin.(Ljava/lang/String;Ljava/lang/String;I)Landroid/os/Bundle;", p0, p1, p2);
			public override global::Android.OS.Bundle? OnlineServicesSettings (int p0) => RemoteServiceCall.Bundle (_members, this, "onlineServicesSettings.(I)Landroid/os/Bundle;", p0);
			public override global::Android.OS.Bundle? OptimizeRoute (int p0) => RemoteServiceCall.Bundle (_members, this, "optimizeRoute.(I)Landroid/os/Bundle;", p0);
			public override global::Android.OS.Bundle? PlaySoundTTS (string? p0, int p1) => RemoteServiceCall.Bundle (_members, this, "playSoundTTS.(Ljava/lang/String;I)Landroid/os/Bundle;", p0, p1);
			/// <summary>
			/// The callback is sent by its handle when it is a Java object and as null when p0 is
			/// null. No local reference is created for it, so the cleanup skips it.
			/// </summary>
			public override void RegisterCallback (global::Com.Cyradex.Sdk.Aidl.IRemoteServiceCallback? p0) => RemoteServiceCall.Void (_members, this, "registerCallback.(Lcom/cyradex/sdk/aidl/IRemoteServiceCallback;)V", p0);
			public override global::Android.OS.Bundle? ReloadExternalFiles (int p0) => RemoteServiceCall.Bundle (_members, this, "reloadExternalFiles.(I)Landroid/os/Bundle;", p0);
			public override global::Android.OS.Bundle? RemoveBitmap (int p0, int p1) => RemoteServiceCall.Bundle (_members, this, "removeBitmap.(II)Landroid/os/Bundle;", p0, p1);
			public override global::Android.OS.Bundle? RemoveFavoriteFromList (global::Android.OS.Bundle? p0, int p1) => RemoteServiceCall.Bundle (_members, this, "removeFavoriteFromList.(Landroid/os/Bundle;I)Landroid/os/Bundle;", p0, p1);
			public override global::Android.OS.Bundle? RemoveTMCEvent (int p0, int p1) => RemoteServiceCall.Bundle (_members, this, "removeTMCEvent.(II)Landroid/os/Bundle;", p0, p1);
			public override global::Android.OS.Bundle? ResetMobileData (int p0) => RemoteServiceCall.Bundle (_members, this, "resetMobileData.(I)Landroid/os/Bundle;", p0);
			public override global::Android.OS.Bundle? SaveComputedRoute (string? p0, int p1) => RemoteServiceCall.Bundle (_members, this, "saveComputedRoute.(Ljava/lang/String;I)Landroid/os/Bundle;", p0, p1);
			public override global::Android.OS.Bundle? SearchLocation (string? p0, int p1) => RemoteServiceCall.Bundle (_members, this, "searchLocation.(Ljava/lang/String;I)Landroid/os/Bundle;", p0, p1);
			public override global::Android.OS.Bundle? SelfTest (string? p0, int p1) => RemoteServiceCall.Bundle (_members, this, "selfTest.(Ljava/lang/String;I)Landroid/os/Bundle;", p0, p1);
			/// <summary>
			/// The only non-nullable result in this class. It is an int read through Int32, with no
			/// returned reference to wrap or release.
			/// </summary>
			public override int SendGpsData (string? p0) => RemoteServiceCall.Int32 (_members, this, "sendGpsData.(Ljava/lang/String;)I", p0);
			public override global::Android.OS.Bundle? SetApplicationOptions (string? p0, int p1) => RemoteServiceCall.Bundle (_members, this, "setApplicationOptions.(Ljava/lang/String;I)Landroid/os/Bundle;", p0, p1);
			public override global::Android.OS.Bundle? SetDefaultValues (int p0) => RemoteServiceCall.Bundle (_members, this, "setDefaultValues.(I)Landroid/os/Bundle;", p0);
			public override global::Android.OS.Bundle? SetMobileData (string? p0, int p1) => RemoteServiceCall.Bundle (_members, this, "setMobileData.(Ljava/lang/String;I)Landroid/os/Bundle;", p0, p1);
			public override global::Android.OS.Bundle? SetPoiWarning (global::Android.OS.Bundle? p0, int p1) => RemoteServiceCall.Bundle (_members, this, "setPoiWarning.(Landroid/os/Bundle;I)Landroid/os/Bundle;", p0, p1);
			public override global::Android.OS.Bundle? SetRoute (string? p0, int p1, int p2) => RemoteServiceCall.Bundle (_members, this, "setRoute.(Ljava/lang/String;II)Landroid/os/Bundle;", p0, p1, p2);
			/// <summary>
			/// (IZI) takes int, bool, int from p0, p1, p2, and no references are created for any of
			/// them.
			/// </summary>
			public override global::Android.OS.Bundle? ShowBitmap (int p0, bool p1, int p2) => RemoteServiceCall.Bundle (_members, this, "showBitmap.(IZI)Landroid/os/Bundle;", p0, p1, p2);
			/// <summary>
			/// The int array comes first, then two ints. Only the array slot gets a local
			/// reference, and its contents are copied back into p0 after the call.
			/// </summary>
			public override global::Android.OS.Bundle? ShowCoordinatesOnMap (int[]? p0, int p1, int p2) => RemoteServiceCall.Bundle (_members, this, "showCoordinatesOnMap.([III)Landroid/os/Bundle;", p0, p1, p2);
			public override global::Android.OS.Bundle? ShowDialog (int p0, int p1) => RemoteServiceCall.Bundle (_members, this, "showDialog.(II)Landroid/os/Bundle;", p0, p1);
			public override global::Android.OS.Bundle? ShowHierarchyDialog (string? p0, string? p1, string? p2, bool p3, int p4) => RemoteServiceCall.Bundle (_members, this, "showHierarchyDialog.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ZI)Landroid/os/Bundle;", p0, p1, p2, p3, p4);
			public override global::Android.OS.Bundle? ShowMessage (string? p0, int p1, bool p2, int p3) => RemoteServiceCall.Bundle (_members, this, "showMessage.(Ljava/lang/String;IZI)Landroid/os/Bundle;", p0, p1, p2, p3);
			public override global::Android.OS.Bundle? ShowRectangleOnMap (int[]? p0, int p1) => RemoteServiceCall.Bundle (_members, this, "showRectangleOnMap.([II)Landroid/os/Bundle;", p0, p1);
			public override global::Android.OS.Bundle? SkipNextWaypoint (int p0) => RemoteServiceCall.Bundle (_members, this, "skipNextWaypoint.(I)Landroid/os/Bundle;", p0);
			/// <summary>
			/// A void method taking one bool. Void runs it through the same marshalling and
			/// discards the placeholder result.
			/// </summary>
			public override void SoundMutex (bool p0) => RemoteServiceCall.Void (_members, this, "soundMutex.(Z)V", p0);
			public override void StartNavi (bool p0) => RemoteServiceCall.Void (_members, this, "startNavi.(Z)V", p0);
			/// <summary>
			/// Mixes argument kinds: p0 goes by handle, p1 and p3 as ints and p2 as bool, matching
			/// (Landroid/os/Bundle;IZI). The helper therefore creates no local references for this
			/// call.
			/// </summary>
			public override global::Android.OS.Bundle? StartNavigation (global::Android.OS.Bundle? p0, int p1, bool p2, int p3) => RemoteServiceCall.Bundle (_members, this, "startNavigation.(Landroid/os/Bundle;IZI)Landroid/os/Bundle;", p0, p1, p2, p3);
			public override global::Android.OS.Bundle? StopNavigation (int p0) => RemoteServiceCall.Bundle (_members, this, "stopNavigation.(I)Landroid/os/Bundle;", p0);
			public override global::Android.OS.Bundle? SwitchMap (string? p0, int p1) => RemoteServiceCall.Bundle (_members, this, "switchMap.(Ljava/lang/String;I)Landroid/os/Bundle;", p0, p1);
			public override global::Android.OS.Bundle? TripAddUserEvent (string? p0, int p1, int p2) => RemoteServiceCall.Bundle (_members, this, "tripAddUserEvent.(Ljava/lang/String;II)Landroid/os/Bundle;", p0, p1, p2);
			public override global::Android.OS.Bundle? TripEnd (int p0) => RemoteServiceCall.Bundle (_members, this, "tripEnd.(I)Landroid/os/Bundle;", p0);
			public override global::Android.OS.Bundle? TripStart (string? p0, int p1, int p2) => RemoteServiceCall.Bundle (_members, this, "tripStart.(Ljava/lang/String;II)Landroid/os/Bundle;", p0, p1, p2);
			public override global::Android.OS.Bundle? UnloadExternalFile (string? p0, int p1, int p2) => RemoteServiceCall.Bundle (_members, this, "unloadExternalFile.(Ljava/lang/String;II)Landroid/os/Bundle;", p0, p1, p2);
			public override global::Android.OS.Bundle? UnloadGFFile (string? p0, int p1) => RemoteServiceCall.Bundle (_members, this, "unloadGFFile.(Ljava/lang/String;I)Landroid/os/Bundle;", p0, p1);
			public override global::Android.OS.Bundle? UnloadGeoFile (string? p0, int p1) => RemoteServiceCall.Bundle (_members, this, "unloadGeoFile.(Ljava/lang/String;I)Landroid/os/Bundle;", p0, p1);
			/// <summary>
			/// Takes the same path as RegisterCallback: the argument is passed by handle or as
			/// null, with nothing to release.
			/// </summary>
			public override void UnregisterCallback (global::Com.Cyradex.Sdk.Aidl.IRemoteServiceCallback? p0) => RemoteServiceCall.Void (_members, this, "unregisterCallback.(Lcom/cyradex/sdk/aidl/IRemoteServiceCallback;)V", p0);
			/// <summary>
			/// Uses (Ljava/lang/String;II) like DeleteEntryInItinerary. One string reference is
			/// created and freed, the two ints go by value, and the Bundle result is taken over by
			/// its wrapper.
			/// </summary>
			public override global::Android.OS.Bundle? UpdatePois (string? p0, int p1, int p2) => RemoteServiceCall.Bundle (_members, this, "updatePois.(Ljava/lang/String;II)Landroid/os/Bundle;", p0, p1, p2);
		}
	}
}
