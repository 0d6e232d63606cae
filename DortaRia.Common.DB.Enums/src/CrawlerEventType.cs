namespace DortaRia.Common.DB.Enums
{
    /// <summary>
    /// Codes 1 to 14 are detected events, 101 and 102 interruptions, and 110 to 122 recorded or
    /// calculated spans.
    /// </summary>
    public enum CrawlerEventType
    {
        Unknown = 0,

        /// <summary>
        /// NOT USED ANY MORE. 
        /// FV decides speed limit. Start driving start.from GPSInfo.speed &lt;= GPSLog.drivingspeed AND GPSInfo.speed != null. End driving end from GPSInfo.speed == null
        /// </summary>
        DrivingTime = 1,

        Sale = 2,

        Loading = 3,

        Break = 4,

        Login = 5,

        /// <summary>
        /// Nach einem DrivingTime eine IO-Pin kein Beladen/Verkaufen/Login, und wir sind einer LadeOrt/Verkauf-Point.
        /// </summary> 
        BreakInLoadingZone = 10,

        /// <summary>
        /// Nach einem GPS-Jam: { GPSBreakthroughTime = mode * 1.6, maxjamtime = mode * 3 },
        /// Nach einem Jam auf der Adresse eines andere LadeOrt (or > 30 km Luftlinie): GPSBreakthroughTime = mode * 1.6, maxjamtime = mode * 3
        /// Wir haben nicht am LadeOrt anhalten, daher nicht als Verkauf oder Beladung erkennbar.
        /// </summary>
        BreakUserDef = 11,

        /// <summary>
        /// A break name of none may also be stored as null, which maps here.
        /// </summary>
        BreakUnknown = 12, //kunden BreakName : Keins kann auch NULL/Unbekannt heissen

        /// <summary>
        /// Nach einem Break eine IO-Pin kein Login, wir sind nicht einer LadeOrt-Point und es gibt ein GpsLog_Info Event
        /// </summary>
        BreakWithEvent = 13,

        /// <summary>
        /// Nach einem Break nicht bei einem Kunde/LadeOrt, kein Event, keine IO-Pin. Daher keine Break Name
        /// </summary>
        BreakInTour = 14,

        /// <summary>
        /// Jam and DataLoss are kept apart from the break codes from 101 on.
        /// </summary>
        Jam = 101,
        DataLoss = 102,

        RecordedTour = 110,
        RecordedSale = 111,
        RecordedLoading = 112,
        CalculatedTour = 120,   // fv1
        CalculatedSale = 121,   // fv2
        CalculatedLoading = 122 // fv3
    }
}
