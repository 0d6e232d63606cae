/*
 * Disposable navigation contract that starts guidance to a coordinate, an address, or a route with
 * points of interest. It can also show the navigator or a message, and resolve an address into
 * GenericNaviPoint entries. Nullable annotations are enabled, so each string? address part may be
 * passed as null.
 */
#nullable enable

using System;
using System.Collections.Generic;
using DortaRia.Core.ViewContracts.Data;

namespace DortaRia.Core.PlatformSpecific
{
    public interface INavi : IDisposable
    {
        bool SupportsAddressSearch { get; }
        void NavigateToPoint(string displayName, double latitude, double longitude);
        void NavigateToAddress(string displayName, int countryCodeInt, string? countryCodeString, string? city, string? postCode, string? street);
        void NavigateWithRouteAndPois(string coordinates, IEnumerable<GenericNaviPoint> pois);
        List<GenericNaviPoint> GetNaviPositionsFromAddress(string? countryCodeString, string? postCode, string? street, bool useFuzzySearch, bool returnOnlyOnePoint);
        void Show();
        void ShowMessage(string message);
    }
}
