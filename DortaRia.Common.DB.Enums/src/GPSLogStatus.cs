namespace DortaRia.Common.DB.Enums
{
    /// <summary>
    /// Wenn ein neue Typ benötigt wird eventuell in der Stored Procedure für den Door Filter der ein DB-Task ist anpassen
    /// </summary>
    public enum GPSLogStatus
    {
        /// <summary>
        /// A new status may also need the door filter stored procedure changed.
        /// </summary>
        normal = 0,
        jam = 1,
        customer = 2,
        loadlocation = 3,
        dataloss = 4,
        breakpoint = 5,
        sessionstart = 6,
        sessionend = 7,
        login = 8,
        tour = 9,
        verkauf = 10,
        breakstart = 11,
        breakend = 12,
        heavybrake = 13,
        noData = 14,
        /// <summary>
        /// Wird noch verwendet in der Zusatzdb für routenkonto aber nicht mehr verwendet in GPSLog
        /// </summary>
        noLive = 15,
        bluetoothConnect = 16,
        bluetoothLost = 17,
        gpsOk = 18,
        gpsLost = 19,
        tourbeladung = 20,
        verkaufsdruck = 21,
        driverchange = 22,
        alarm = 23,
        bartecOn = 24,
        bartecOff = 25,
        keycommand = 26,
        zuendung = 27,
        bestellung = 28,
        blaulicht = 29,
        breakstartFV = 30,
        breakendFV = 31,
        safetycheck = 32,
        inventur = 33,
        versionloaded = 34,
        specialEvent = 35,
        /// <summary>
        /// Codes 36 to 38 come from green-driving hardware.
        /// </summary>
        greenDrivingAcceleration = 36,
        greenDrivingBrake = 37,
        greenDrivingCorner = 38,
        geoAreaChange = 39,
        trailerHubo = 40,
        addTrailer = 41,
        removeTrailer = 42,
        upcomingCustomerArrival = 43,
        equipmentChange = 44,
        pictureTaken = 45,
        authorizedAction = 46,
        temperature = 47
    }
}
