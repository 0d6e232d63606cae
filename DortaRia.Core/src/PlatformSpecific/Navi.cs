/*
 * Keeps one INavi, built by INaviFactory for a chosen navigation system type, and forwards each
 * navigation request to it after logging an event. Until InitializeNavi has run, every call does
 * nothing: SupportsAddressSearch reads false and GetNaviPositionsFromAddress returns null.
 */
using System.Collections.Generic;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.ActivityRegistry;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.PlatformSpecific
{
    public static class Navi
    {
        private static INavi _navi;

        public static bool SupportsAddressSearch => _navi?.SupportsAddressSearch ?? false;

        /// <summary>
        /// Calling this again disposes the previous instance before creating the new one, so at
        /// most one stays held. If CreateInstance throws, _navi is left null.
        /// </summary>
        public static void InitializeNavi(NavigationSystemType type)
        {
            if (_navi != null)
            {
                _navi.Dispose();
                _navi = null;
            }

            _navi = UI.Resolve<INaviFactory>().CreateInstance(type);
        }

        public static void NavigateToAddress(string displayName, int countryCodeInt, string countryCodeString, string city, string postCode, string street)
        {
            // The event is logged even when no instance exists and the call does nothing.
            Log.Event("Navi.NavigateToAddress");
            _navi?.NavigateToAddress(displayName, countryCodeInt, countryCodeString, city, postCode, street);
        }

        public static void NavigateToPoint(string displayName, double latitude, double longitude)
        {
            Log.Event("Navi.NavigateToPoint");
            _navi?.NavigateToPoint(displayName, latitude, longitude);
        }

        public static void NavigateWithRouteAndPois(string coordinates, IEnumerable<GenericNaviPoint> pois)
        {
            Log.Event("Navi.NavigateWithRouteAndPois");
            _navi?.NavigateWithRouteAndPois(coordinates, pois);
        }

        public static List<GenericNaviPoint> GetNaviPositionsFromAddress(string countryCodeString, string postCode, string street, bool useFuzzySearch, bool returnOnlyOnePoint)
        {
            Log.Event("Navi.GetNaviPositionsFromAddress");
            // Gives null rather than an empty list when uninitialized, so callers must check for
            // null.
            return _navi?.GetNaviPositionsFromAddress(countryCodeString, postCode, street, useFuzzySearch, returnOnlyOnePoint);
        }

        public static void Show()
        {
            Log.Event("Navi.Show");
            _navi?.Show();
        }

        public static void ShowMessage(string message)
        {
            Log.Event("Navi.ShowMessage");
            _navi?.ShowMessage(message);
        }
    }

}
