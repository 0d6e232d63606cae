/*
 * Fallback navigation that hands locations to whichever app handles Android "geo:" URIs, using an
 * ACTION_VIEW intent started from the top activity. Coordinates are written with a dot decimal
 * separator, and addresses go into the query of "geo:0,0?q=". Address search and in-navi messages
 * throw NotSupportedException. The point and route methods are virtual so that GpxNavi can replace
 * them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Content;
using Android.Net;
using DortaRia.Common.Geo;
using DortaRia.Common.Geo.Classes;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.PlatformSpecific;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Droid.Navigation
{
    internal class DefaultNavi : INavi
    {
        /// <summary>
        /// Fixed dot separator keeps the URI parseable on any device culture; a comma separator
        /// would clash with the comma between latitude and longitude.
        /// </summary>
        private static readonly NumberFormatInfo CoordNumberFormat = new NumberFormatInfo { NumberDecimalSeparator = "." };

        public bool SupportsAddressSearch => false;

        public virtual void NavigateToPoint(string displayName, double latitude, double longitude)
        {
            // Example: 48.5 and 9.25 give "geo:48.5,9.25?q=48.5,9.25"; displayName is not used.
            var strCoord = $"{latitude.ToString(CoordNumberFormat)},{longitude.ToString(CoordNumberFormat)}";
            OpenGeoUri($"geo:{strCoord}?q={strCoord}");
        }

        public void NavigateToAddress(string displayName, int countryCodeInt, string countryCodeString, string city, string postCode, string street)
        {
            // Parts are joined unescaped, and displayName and both country codes are ignored;
            // street "Main 1", postCode "12345", city "Town" give "geo:0,0?q=Main 1, 12345 Town".
            OpenGeoUri("geo:0,0?q=" + street + ", " + postCode + " " + city);
        }

        public virtual void NavigateWithRouteAndPois(string coordinates, IEnumerable<GenericNaviPoint> pois)
        {
            // Only the last point is used; an empty coordinate sequence makes Last throw.
            var destination = coordinates.ToCoordinates().Last();
            var strCoord = $"{destination.Latitude.ToString(CoordNumberFormat)},{destination.Longitude.ToString(CoordNumberFormat)}";
            OpenGeoUri($"geo:{strCoord}?q={strCoord}");
        }

        public void Show()
        {
            OpenGeoUri("geo:0,0");
        }

        private static void OpenGeoUri(string geoUriStr)
        {
            try
            {
                Log.Event("DefaultNavi.OpenGeoUri", "GeoUri", geoUriStr);
                Android.Net.Uri geoUri = Android.Net.Uri.Parse(geoUriStr);

                var intent = new Intent(Intent.ActionView, geoUri);
                AndroidUI.GetTopActivity().StartActivity(intent);
            }
            catch (Exception ex)
            {
                // Failures, including StartActivity finding no app for the URI, are logged as an
                // event and not rethrown.
                Log.Event("ErrorOpeningGeoUri", "Error", ex.Message);
            }
        }

        public System.Collections.Generic.List<GenericNaviPoint> GetNaviPositionsFromAddress(string countryCodeString, string postCode, string street, bool useFuzzySearch, bool returnOnlyOnePoint)
        {
            throw new NotSupportedException("List<GenericNaviPoint> GetNaviPositionsFromAddress() not supported in DefaultNavi");
        }

        public void ShowMessage(string message)
        {
            throw new NotSupportedException("void ShowMessage() not supported in DefaultNavi");
        }

        public void Dispose()
        {
        }
    }
}
