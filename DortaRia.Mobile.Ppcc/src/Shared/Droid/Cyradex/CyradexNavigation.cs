/*
 * Drives an external Cyradex navigation app through its Remote API. The constructor binds the API
 * to the package chosen by CyradexVersion, and the public methods start the app, route to
 * coordinates, an address or a multi-stop itinerary, geocode addresses, play speech and show
 * messages. Connection and run state live in the static NaviHelper flags, which ApiCallback
 * updates. StartCyradex connects and polls those flags, and the routing methods check them before
 * calling the API. Coordinates cross the API as integers in 1/100000 degree, and most API errors
 * are caught and logged through WriteCyradexException.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Com.Cyradex.Sdk.Remoteapi;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Locations;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Com.Cyradex.Sdk.Remoteapi.Exception;
using Com.Cyradex.Sdk.Remoteapi.Model;
using Java.IO;
using Java.Lang;
using Java.Nio.Channels;
using Java.Text;
using Java.Util;
using Java.Util.Logging;
using DortaRia.Common.MobileLogging;
using DortaRia.Mobile.Ppcc.Core;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Navigation;
using static DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Navigation.NaviEventType;
using Environment = System.Environment;
using Exception = System.Exception;
using File = System.IO.File;
using Uri = Android.Net.Uri;

namespace DortaRia.Mobile.Ppcc.Shared.Droid.Cyradex
{
    /// <summary>
    /// Selects which Cyradex package the API binds to; GetApplicationIdentifier maps each value to
    /// its package name.
    /// </summary>
    public enum CyradexVersion
    {
        Cyradex2DFleet,
        Cyradex3DTruck,
        Cyradex3DFleet,
        Cyradex3DTaxi,
        // The names the app's navigation factory uses for the same apps.
        DortaRia = Cyradex2DFleet,
        /// <summary>
        /// The aliases share their targets' underlying values, so TTS and Cyradex3DTruck resolve to
        /// the same package.
        /// </summary>
        TTS = Cyradex3DTruck,
        TalvoTix = Cyradex3DFleet
    }

    /// <summary>
    /// Wraps the static Cyradex Remote API; only one instance is meaningful because _api and Instance
    /// are static and replaced by each constructor.
    /// </summary>
    public class CyradexNavigation : IDisposable
    {
        /// <summary>
        /// NavigationViaItinerary stores the itinerary under this name and then selects it as the
        /// route, so both calls must use the same name.
        /// </summary>
        private const string ItineraryName = "DortaRiaRoute";

        /// <summary>
        /// Set by each constructor and cleared by Dispose; it is null until a CyradexNavigation has
        /// been constructed.
        /// </summary>
        public static CyradexNavigation Instance;

        /// <summary>
        /// Unknown values throw ArgumentOutOfRangeException, which escapes the constructor before
        /// Api.Init runs.
        /// </summary>
        private string GetApplicationIdentifier(CyradexVersion version)
        {
            switch (version)
            {
                case CyradexVersion.Cyradex2DFleet:
                    return "com.cyradex.drive";
                case CyradexVersion.Cyradex3DTruck:
                    return "com.cyradex.truck";
                case CyradexVersion.Cyradex3DFleet:
                    return "com.cyradex.fleet";
                case CyradexVersion.Cyradex3DTaxi:
                    return "com.cyradex.taxi";
                default:
                    throw new ArgumentOutOfRangeException(nameof(version), version, null);
            }
        }

        /// <summary>
        /// Shared with ApiCallback through GetApiInstance, which uses it to register and unregister
        /// the callback.
        /// </summary>
        private static Api _api;

        public CyradexNavigation(Context ctx, CyradexVersion v)
        {
            var appIdentifier = GetApplicationIdentifier(v);
            Log.Trace("Cyradex Navigation - Init constructor - AppIdentifier = " + appIdentifier);
            // This callback is what sets NaviHelper.isService and isRunning, so both waits in
            // StartCyradex depend on it.
            IApiCallback callback = new ApiCallback();
            // The service name is derived from the package, e.g. "com.cyradex.truck" gives
            // "com.cyradex.truck.CyradexService".
            _api = Api.Init(ctx, appIdentifier, appIdentifier + ".CyradexService", callback);

            Instance = this;
        }

        // Starts Cyradex if not already started
        public async Task StartCyradex()
        {
            // Connects only when no service connection is flagged; otherwise it goes straight to
            // showing the GUI.
            if (!NaviHelper.isService)
            {
                // Connect to Cyradex API
                _api.Connect();
                Log.Trace("Called _api.Connect() to establish Cyradex connection");

                // SpinUntil polls on a pool thread for up to MAX, 10000 ms, until
                // OnServiceConnected sets isService. A timeout is only logged, so callers must
                // check the flag themselves.
                await Task.Run(() => SpinWait.SpinUntil(() => NaviHelper.isService, NaviHelper.MAX));

                if (!NaviHelper.isService)
                {
                    Log.Trace("Warning: Was unable to connect to Cyradex API!");
                }
            }

            ShowNavigation();

            // Wait until the Cyradex navigation GUI is loaded
            await Task.Run(() => SpinWait.SpinUntil(() => NaviHelper.isRunning, NaviHelper.MAX));

            // isRunning is set by the navigation-started event or by IsApplicationRunning in
            // OnServiceConnected. Like the connect wait, the wait above gives up after 10000 ms
            // without throwing.
            if (!NaviHelper.isRunning)
            {
                Log.Trace("Warning: Was unable to start Cyradex!");
            }
        }

        public void ShowNavigation()
        {
            // Without a service connection the Show call is skipped silently.
            if (!NaviHelper.isService)
            {
                return;
            }

            try
            {
                // Show / maximize Cyradex navigation GUI, if it's hidden
                // Preferred over Api.BringApplicationToForeground() because Cyradex can be in background without being hidden
                Api.Instance.Show(false);
            }
            catch (Exception e)
            {
                WriteCyradexException(e, "Cyradex error while showing navigation");
            }
        }

        public void PlayTtsMessage(string messageToRead)
        {
            if (!NaviHelper.isService && !NaviHelper.isRunning)
            {
                return;
            }
            try
            {
                ApiTts.PlaySound(messageToRead, NaviHelper.MAX);
                Log.Trace("Cyradex finished playing TTS message.");
            }
            catch (Exception e)
            {
                WriteCyradexException(e,"Cyradex Error while playing TTS message");
            }
        }

        /// <summary>
        /// async void: callers cannot await it and exceptions from StartCyradex are not observed by
        /// them.
        /// </summary>
        public async void NavigateToGpsCoordinates(double latitude, double longitude)
        {
            await StartCyradex();
            // Both flags must be set, so a failed connect or GUI start ends the call without
            // routing.
            if (!NaviHelper.isService || !NaviHelper.isRunning)
            {
                return;
            }
            try
            {
                Log.Trace("Cyradex " + $"Navigate to coordinates: lat={latitude}, lon={longitude}");
                // Cyradex takes coordinates as integers in 1/100000 degree with longitude first,
                // e.g. 48.12345 becomes 4812345; the cast truncates finer digits.
                var waypoint = new WayPoint("Destination", (int)(longitude * 100000), (int)(latitude * 100000));
                // Any current route is stopped first, so the single new waypoint replaces it.
                ApiNavigation.StopNavigation(NaviHelper.MAX);
                ApiNavigation.StartNavigation(waypoint, 0, false, NaviHelper.MAX);
            }
            catch (Exception e)
            {
                WriteCyradexException(e,"Cyradex Error while StartNavigation");
            }
        }

        public async void NavigateToAddress(string address)
        {
            await StartCyradex();
            if (!NaviHelper.isService && !NaviHelper.isRunning)
            {
                return;
            }

            try
            {
                ApiNavigation.StopNavigation(NaviHelper.MAX);
                Log.Trace("Cyradex " + "Navigate to address: " + address);
                ApiNavigation.NavigateToAddress(address, true, 0, NaviHelper.MAX);
            }
            catch (Exception e)
            {
                WriteCyradexException(e, "Cyradex Error while NavigateToAddress");

                if (e is NavigationException ne)
                {
                    // If it can't navigate to the address, try again with GPS coordinates
                    if (ne.Code == 0 || ne.Code == -1)
                    {
                        // Codes 0 and -1 start a fallback: the address is geocoded to a single
                        // point with fuzzy search, and the first result's coordinates are routed
                        // to. Errors in this fallback are logged, not rethrown.
                        try
                        {
                            var possibleNaviPoints = await GetPossibleNaviPoints(address, true, true);
                            // An empty list means either no match or that GetPossibleNaviPoints
                            // took its own error path, which also returns an empty list.
                            if (possibleNaviPoints.Count > 0)
                            {
                                // Not awaited because NavigateToGpsCoordinates is async void; it
                                // runs StartCyradex again before routing.
                                NavigateToGpsCoordinates(possibleNaviPoints[0].Latitude, possibleNaviPoints[0].Longitude);
                            }
                            else
                            {
                                Log.Trace("Cyradex Error while GetPossibleNaviPoints in NavigateToAddress: no coordinates found for address specified");
                            }
                        }
                        catch (Exception e2)
                        {
                            WriteCyradexException(e2, "Cyradex Error while NavigateToGpsCoordinates in NavigateToAddress");
                        }
                    }
                }
            }
        }

        public void ShowMessageInNavi(string message)
        {
            if (!NaviHelper.isService && !NaviHelper.isRunning)
            {
                return;
            }
            // Unlike the other API calls here, ShowMessage is not wrapped in a try, so its errors
            // reach the caller.
            ApiDialog.ShowMessage(message, 1, false, NaviHelper.MAX);
        }

        internal static void CheckEta(object state)
        {
            var eta = "";
            try
            {
                var routeInfo = ApiNavigation.GetRouteInfo(false, NaviHelper.MAX / 2);
                // Only route info with Status 2 produces an EtaChanged event, which carries
                // EstimatedTimeArrival as a string; other statuses send nothing.
                if (routeInfo.Status == 2)
                {
                    var etaNow = routeInfo.EstimatedTimeArrival.ToString();
                    if (!string.IsNullOrEmpty(etaNow) && !eta.Equals(etaNow))
                    {
                        eta = etaNow;
                        EventManager.SendEvent(new EventCyradexChange(
                            new CyradexEventMessage(EtaChanged, eta)));
                    }
                }
            }
            catch (Exception ex)
            {
                // Runs as a timer callback on a pool thread, where an escaping exception would end
                // the process, so errors are logged here instead.
                WriteCyradexException(ex, "A Cyradex Error occured while getting ETA. No need to worry, it happens. ;-) ");
            }
        }

        public async void NavigationViaItinerary(IEnumerable<CyradexPoi> waypoints, double? endLatitude, double? endLongitude)
		{
            // The arguments are checked before StartCyradex, so invalid input never connects or
            // starts the app.
            if (waypoints == null)
            {
                throw new ArgumentNullException(nameof(waypoints));
            }

            // Each waypoint becomes a StopOffPoint of type 5, scaled like
            // NavigateToGpsCoordinates; for example, longitude 16.37 gives 1637000.
            var itinList = waypoints.Select((p, i) => new StopOffPoint(
                false, false, 5, (int)(p.Longitude * 100000), (int)(p.Latitude * 100000),
                -1
                , 0, "", "", "")).ToList();

            if (!itinList.Any())
            {
                throw new ArgumentException("At least one waypoint is required.", nameof(waypoints));
            }

            // An end point is appended only when both end coordinates are given. Otherwise the
            // last waypoint is retyped to 2, so the list always ends with a type-2 point.
            if (endLatitude.HasValue && endLongitude.HasValue)
            {
                itinList.Add(new StopOffPoint(
                    false, false, 2, (int) (endLongitude * 100000), (int) (endLatitude * 100000),
                    -1
                    , 0, "", "", ""));
            }
            else
            {
                itinList.Last().SetPointType(2);
            }

            await StartCyradex();
            if (!NaviHelper.isService && !NaviHelper.isRunning)
            {
                return;
            }
            try
            {
                // The itinerary is stored under ItineraryName first. Then any running navigation
                // is stopped, with a failure there ignored, and SetRoute selects the stored
                // itinerary. Only Java exceptions are caught.
                ApiItinerary.AddItinerary(itinList, ItineraryName, 0);
                try
                {
                    ApiNavigation.StopNavigation(0);
                }
                catch (Java.Lang.Exception){}
                Com.Cyradex.Sdk.Remoteapi.ApiItinerary.SetRoute(ItineraryName, 0, 0);
            }
            catch (Java.Lang.Exception e)
            {
                Log.Trace($"Cyradex Error while NavigationViaItinerary: " + e);
            }
        }

		public async Task<List<CyradexPoi>> GetPossibleNaviPoints(string address, bool fuzzySearch = true, bool onlySinglePoint = false)
		{
			await StartCyradex();
			// Keeps the driver app in front while the lookup runs, after StartCyradex brought
			// navigation forward.
			Api.Instance.BringApplicationToBackground();
            var naviPoints = new List<CyradexPoi>();
            // Without a service connection the result is an empty list rather than an error.
            if (!NaviHelper.isService)
            {
                return naviPoints;
            }
            try
            {
                // The single-point path geocodes one position and fetches its address text; the
                // other path returns every candidate that LocationFromAddressEx finds. Both
                // convert back from 1/100000 degree; for example, GetX 1637000 gives longitude
                // 16.37.
                if (onlySinglePoint)
                {
                    var pos = ApiLocation.LocationFromAddress(address, true, fuzzySearch, NaviHelper.MAX);
                    var addrInfo = ApiLocation.GetLocationAddressInfo(pos, NaviHelper.MAX);
					naviPoints.Add(new CyradexPoi { Longitude = pos.GetX() / 100000.0, Latitude = pos.GetY() / 100000.0, Address = addrInfo });
				}
                else
                {
                    var ll = ApiLocation.LocationFromAddressEx(address, true, fuzzySearch, NaviHelper.MAX);
                    naviPoints.AddRange(ll.Select(result => new CyradexPoi { Longitude = result.Location.GetX() / 100000.0, Latitude = result.Location.GetY() / 100000.0, Address = result.StrAddress}));
                }
                
                Log.Trace($"Cyradex Navigate: " + $"{nameof(GetPossibleNaviPoints)} with address \"{address}\" returned {naviPoints.Count} addresses: {string.Join("\n   ", naviPoints)}");
                return naviPoints;
            }
            catch (Exception e)
            {
                WriteCyradexException(e, "Cyradex Error while EnumeratePossibleNaviPoints");
            }

			// Reached only after an exception, returning whatever was added before it, which may
			// be nothing.
			return naviPoints;
        }

        public void DeleteAllPOIs()
        {
            try
            {
                // Lists the POIs in the category "DemoPOICateg", the same string as
                // NaviHelper.PoiCategoryName, and deletes each one. A failed delete is logged and
                // the loop moves on to the next POI.
                var pois = Com.Cyradex.Sdk.Remoteapi.ApiPoi.GetPoiList("DemoPOICateg", false, NaviHelper.MAX);
                foreach (var p in  pois)
                {
                    try
                    {
                        Com.Cyradex.Sdk.Remoteapi.ApiPoi.DeletePoi(p, NaviHelper.MAX);
                    }
                    catch (Exception e)
                    {
                        WriteCyradexException(e, "Cyradex - DeletePoi error");
                    }
                }
            }
            catch (Exception e)
            {
                WriteCyradexException(e, "Cyradex - GetPoiList error");
            }
        }

        /// <summary>
        /// A NavigationException is logged with its Code and Message; any other exception is logged
        /// with its full ToString, including the stack trace.
        /// </summary>
        private static void WriteCyradexException(Exception ex, string msg)
        {
            if (ex is NavigationException ne)
            {
                Log.Trace(msg +": CODE - " + ne.Code +"; MSG: "+ne.Message);
            }
            else
            {
                Log.Trace(msg + Environment.NewLine + ex);
            }
        }

        public static Api GetApiInstance()
        {
            return _api;
        }

        /// <summary>
        /// Everything runs only while _api is set, so a second Dispose does nothing. The app is
        /// ended only if isRunning is set and disconnected only if isService is set; then both
        /// flags and both statics are cleared.
        /// </summary>
        public void Dispose()
        {
            if (_api != null)
            {
                if (NaviHelper.isRunning)
                {
                    Api.EndApplication(NaviHelper.MAX);
                }

                if (NaviHelper.isService)
                {
                    _api.Disconnect();
                }

                NaviHelper.isService = false;
                NaviHelper.isRunning = false;
                _api = null;
                Instance = null;
            }
        }
    }

    public class CyradexPoi
    {
        public string Name { get; set; }
        public string Address { get; set; }
        public double Latitude { get; set;}
        public double Longitude { get; set; }

        /// <summary>
        /// This format appears in the GetPossibleNaviPoints log line, which joins the results with
        /// a newline and an indent.
        /// </summary>
        public override string ToString()
        {
	        return $"{nameof(CyradexPoi)}[{nameof(Name)}={Name}, {nameof(Address)}={Address}, Lat={Latitude}, Lon={Longitude}]";
        }
    }
}
