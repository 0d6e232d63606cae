/*
 * Adapts the app's navigation interface to a shared Cyradex navigation instance and relays Cyradex
 * change events from the work context's event handle to subscribers of CyradexEvent. The
 * constructor creates the shared instance only when none exists, and each navigation method logs
 * its input and forwards the call to that instance. Address methods format country code, post code
 * and street into one string, while route navigation sends either every coordinate or only the
 * last one, depending on the version. Dispose tears down the shared instance and unhooks the event
 * handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRia.Common.Geo;
using DortaRia.Common.MobileLogging;
using DortaRia.Core;
using DortaRia.Core.External.NavigationSystem.Cyradex;
using DortaRia.Core.PlatformSpecific;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Navigation;
using DortaRia.Mobile.Ppcc.Shared.Droid.Cyradex;

namespace DortaRia.Droid.Navigation
{
    /// <summary>
    /// Wraps the shared CyradexNavigation singleton. Each public call reruns InitWc so that event
    /// forwarding is hooked up as soon as the work context can be resolved.
    /// </summary>
    public class CyradexNavi : INavi
    {
        private readonly CyradexVersion _version;
        /// <summary>
        /// Stays null until UI.TryResolve succeeds; InitWc relies on that to subscribe once, and
        /// Dispose uses it to decide whether to unsubscribe.
        /// </summary>
        private IWorkContext _wc;
        public delegate void CyradexEventChangedHandler(object sender, CyradexEventMessage msg);

        public bool SupportsAddressSearch => true;

        public event CyradexEventChangedHandler CyradexEvent;

        public CyradexNavi(CyradexVersion version)
        {
            InitWc();
            _version = version;
            // Only the first CyradexNavi creates the singleton, so the version passed to later
            // instances does not change it. Every other call relies on Instance having been set
            // here.
            if (CyradexNavigation.Instance == null)
            {
                var navi = new CyradexNavigation(Android.App.Application.Context, version);
            }
        }

        private void OnEventReceived(object sender, PpccEventArgs<EventCyradexChange> ppccEventArgs)
        {
            // Passes on only the message payload, keeping the original sender.
            CyradexEvent?.Invoke(sender, ppccEventArgs.PpccEvent.Msg);
        }

        private void InitWc()
        {
            try
            {
                // Checking _wc first means the handler is added at most once per instance; any
                // exception is swallowed, so a failed lookup only leaves events unforwarded.
                if (_wc == null && UI.TryResolve(out _wc))
                {
                    _wc.DB.PPCCManage.GetEventHandle<EventCyradexChange>().Received += OnEventReceived;
                }
            }
            catch (Exception)
            {
            }
        }

        public void NavigateToPoint(string displayName, double latitude, double longitude)
        {
            InitWc();
            // Uses the current culture's ToString, so the logged decimal separator may be a comma.
            Log.Event("CyradexNavi.NavigateToPoint", "Coordinates", latitude.ToString() + ", " + longitude.ToString());
            CyradexNavigation.Instance.NavigateToGpsCoordinates(latitude, longitude);
        }

        public void NavigateToAddress(string displayName, int countryCodeInt,
            string countryCodeString, string city, string postCode, string street)
        {
            InitWc();
            var address = CyradexAddress.FormatForNavigation(countryCodeString, postCode, street);
            Log.Event("CyradexNavi.NavigateToAddress", "Address", address);
            CyradexNavigation.Instance.NavigateToAddress(address);
        }

        public void NavigateWithRouteAndPois(string coordinates, IEnumerable<GenericNaviPoint> pois)
        {
            // Only the DortaRia version gets a full itinerary. Other versions navigate straight to
            // the last coordinate.
            if (_version != CyradexVersion.DortaRia)
            {
                // An empty coordinate sequence makes Last throw InvalidOperationException.
                var destination = coordinates.ToCoordinates().Last();
                // NavigateToPoint ignores displayName, so the literal passed here has no effect.
                NavigateToPoint("DisplayName", destination.Latitude, destination.Longitude);
            }
            else
            {
                InitWc();
                // Each coordinate becomes one itinerary point, in the order given.
                var cyradexPois = coordinates.ToCoordinates().Select(c => new CyradexPoi
                {
                    Latitude = c.Latitude,
                    Longitude = c.Longitude
                });
                CyradexNavigation.Instance.NavigationViaItinerary(cyradexPois, null, null);
            }
        }

        public List<GenericNaviPoint> GetNaviPositionsFromAddress(
            string countryCodeString, 
            string postCode, 
            string street,
            bool useFuzzySearch,
            bool returnOnlyOnePoint)
        {
            InitWc();
            var address = CyradexAddress.FormatForNavigation(countryCodeString, postCode, street);
            Log.Event("CyradexNavi.GetNaviPositionsFromAddress", "Address", address);
            // Blocks on the search task; a faulted task surfaces here as an AggregateException.
            var poiList = CyradexNavigation.Instance.GetPossibleNaviPoints(
                address, useFuzzySearch, returnOnlyOnePoint).Result;
            // Copies each result's address, name and coordinates into the platform-neutral point
            // type.
            var pois = new List<GenericNaviPoint>(poiList.Count);
            poiList.ForEach(item =>
            {
                pois.Add(new GenericNaviPoint
                {
                    Address = item.Address,
                    Name = item.Name,
                    Latitude = item.Latitude,
                    Longitude = item.Longitude
                });
            });

            return pois;
        }

        public void Show()
        {
            InitWc();
            Log.Event("CyradexNavi.Show");
            CyradexNavigation.Instance.ShowNavigation();
        }

        public void ShowMessage(string message)
        {
            InitWc();
            Log.Event("CyradexNavi.ShowMessage", "Message", message);
            CyradexNavigation.Instance.ShowMessageInNavi(message);
        }

        public void Dispose()
        {
            // This disposes the shared singleton, which affects every other CyradexNavi instance
            // too. Errors are logged, not thrown.
            try
            {
                // If Dispose throws, the unsubscribe below is skipped and the error is only
                // logged.
                CyradexNavigation.Instance?.Dispose();
                if (_wc != null)
                    _wc.DB.PPCCManage.GetEventHandle<EventCyradexChange>().Received -= OnEventReceived;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
    }
}
