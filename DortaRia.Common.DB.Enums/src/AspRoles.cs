/*
 * Role identifiers run from 0 to 55 with no gaps and no repeats. The enum has no [Flags] attribute
 * and the numbers are consecutive rather than powers of two. Each value therefore stands for
 * exactly one role, and several roles cannot be merged into one value with bitwise OR. A role
 * added at the end takes 56, which keeps the sequence unbroken. Renumbering an existing member
 * would change which role every number already in use stands for.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum AspRoles
    {
        /// <summary>
        /// Mit diesem Recht gibt es beim Import NotDefined!!!
        /// </summary>
        NotDefined = 0,

        SystemAdmin = 1,
        TourAnsicht = 2,
        Blaulicht = 3,
        Administratoren = 4,
        Dispoadmin = 5,
        Disponenten = 6,
        Kunden = 7,
        FuelConsumption = 8,
        ShortMessage = 9,
        Unlock = 10,
        UnlockTour = 11,
        InventoryList = 12,
        FullFleetStatus = 13,
        LiveView = 14,

        /// <summary>
        /// nicht löschen, wird noch verwendet
        /// </summary>
        OnlyDriverAndDeviceManagement = 15,
        CriticalTours = 16,
        FahrverkLists= 17,
        Maut = 18,
        TestUser = 19,
        WatchAllDatabases = 20,
        EasyPlanning = 21,
        Reports = 22,
        LastEvent= 23,
        Snowplow = 24,
        StatisticControl = 25,
        Summary = 26,
        DriversLogBook = 27,
        CanBus = 28,
        Debug = 29,
        MsgReceiverGroupsManagement = 30,
        CarrierAdmin = 31,
        CarrierPortal = 32,
        CalculatedTourManagement = 33,
        CrawlerDebug = 34,
        ReportsAdmin = 35,
        SimpleFleetList = 36,
        Permission = 37,
        PostIts = 38,
        EasyPlanningOrderDetails = 39,
        SalesRecordsAdmin = 40,
        TourStateView = 41,
        EasyPlanningReadOnly = 42,
        BetaFeatures = 43,
        EasyPlanningContingents = 44,
        TourStateViewAdmin = 45,
        ContentManager = 46,
        Dashboard = 47,
        EasyPlanningDisableEditOrders = 48,
        MessageView = 49,
        MessageViewWithDrivers = 50,
        EasyPlanningRecurringTrips = 51,
        EasyPlanningDisableCreateCustomers = 52,
        EventView = 53,
        EasyPlanningOSR = 54,
        ShowCustomersForAllCompanies = 55,
    }
}
