namespace DortaRia.Common.DB.Enums
{
    /// <summary>
    /// Wenn ein neue Typ benötigt wird eventuell in der Stored Procedure für den Door Filter der ein DB-Task ist anpassen
    /// </summary>
    public enum GPSInfoTyp
    {
        ///<summary>
        ///Pause by FV
        ///</summary>
        Break = 1,

        /// <summary>
        /// A new type may also need the stored procedure for the door filter changed, as the
        /// summary says.
        /// </summary>
        Customer = 2,
        LoadLoc = 3,
        Sale = 4,
        Tour = 5,
        Order = 6,
        Session = 7,
        Login = 8,
        TourLoading = 9,
        SalePrint = 10,
        DriverChange = 11,
        Alarm = 12,
        KeyCommand = 13,
        Ignition = 14,
        BlueLight = 15,
        BreakDortaRia = 16,
        VersionLoaded = 17,
        StockTaking = 18,
        Safetycheck = 19,
        SpecialEvent = 20,
        GeoAreaChange = 21,
        TrailerHubo = 22,
        AddTrailer = 23,
        RemoveTrailer = 24,
        UpcomingCustomerArrival = 25,
        EquipmentChange = 26,
        PictureTaken = 27,
        AuthorizedAction = 28,
        Temperature = 29,

        /// <summary>
        /// 1001 is kept apart from the sequential event codes.
        /// </summary>
        FreightDataReset = 1001,
        // Names the code also uses for these values.
        Kilometerstand = TrailerHubo,
    }
}
