/*
 * Keys numbered 0 to 43 with no gaps, each naming one server value. They cover export file
 * numbers, default settings, coordinates, freight rate factors, work hours and trip and
 * optimization options.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum SvzServerWert
    {
        /// <summary>
        /// xmlExportFileNr is zero, so default(SvzServerWert) names this key rather than no key.
        /// </summary>
        xmlExportFileNr = 0,
        defaultKundenID = 1,
        zipPassword = 2,
        dbversion = 3,
        safetycheckLoginMail = 4,
        noVerkMail = 5,
        defaultWebvisuFirma = 6,
        defaultWebvisuUrl = 7,
        defaultNotifyMailSender = 8,
        defaultGeoRangeKunde = 9,
        defaultGeoRangeLoadloc = 10,
        defaultDeviceTyp = 11,
        defaultDeviceTimezone = 12,
        defaultBelegbereichRange = 13,
        maxPrintCompanyID = 14,
        noCoordsLatitude = 15,
        noCoordsLongitude = 16,
        ignoreGpsFuzzyKfzTypRange = 17,
        freightRateDistanceFactor = 18,
        freightRateTimeFactor = 19,
        /// <summary>
        /// workHourStart and workHourEnd form a pair at 20 and 21.
        /// </summary>
        workHourStart = 20,         
        workHourEnd = 21,
        tripDelayThreshold = 22,
        tripTimeBasedOnCompleted = 23,
        tripItemQuantityDivision = 24,
        /// <summary>
        /// Marked obsolete with a pointer to optimizationServiceType at 26. Code that names it
        /// still compiles, but with a warning, and 25 remains a member.
        /// </summary>
        [global::System.Obsolete("Use optimizationServiceType instead!")]
        useOptitoolOptimization = 25,
        optimizationServiceType = 26,
        DataAreaFilterUsesCustomerExtNr1 = 27,
        multiDayTripRegex = 28,               
        hyperDocsPrinterType = 29,
        routingVehicleType = 30,
        productFilter = 31,
        autoCheckOSR = 32,
        hyperDocsSalesProtocolMode = 33,
        orderAdditionalFieldIdToShow = 34,
        specialExportProFirma = 35,
        newTourFileNr = 36,
        showOrderQuantityChange = 37,
        tripStateRefreshInterval = 38,
        /// <summary>
        /// The route caching flag at 39 and its expiry time at 40 are adjacent keys.
        /// </summary>
        tripOptimizationUsesRouteCaching = 39,
        tripOptimizationRouteCachingExpiryTime = 40,
        useUserFleetIdOnNewOrdersAndLoadings = 41,
        hyperDocsExportDocketTypes = 42,
        setOSROrderstoLocked = 43
    }
}
