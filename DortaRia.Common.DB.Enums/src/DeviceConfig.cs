namespace DortaRia.Common.DB.Enums
{
    using System;

    /// <summary>
    /// SimpleGps is 0 &lt;&lt; 0, which is zero, so it cannot be tested as a flag and is implied
    /// when no other bit is set.
    /// </summary>
    [Flags]
    public enum DeviceConfig
    {
        /// <summary>
        /// Default, verbaut, kann entfernt werden, ziehe mit Driving sowieso um.
        /// </summary>
        SimpleGps = 0 << 0,

        /// <summary>
        /// Siche Ignition=ON für Driving. Ignition für Driving wird weiterhin verwendet, Berechnung vom Driving mit CAN fraglich. CAN für Geschwindigkeir von Beladung, siehe DriverLogic.ProcessGPSData.
        /// </summary>
        Ignition = 1 << 0,

        /// <summary>
        /// Siehe IgnitionOn in DriverLogic.ProcessGPSData, Ignition kann noch verwendet werden. Pulve: dortaria vs odotom von verschiedene Fahrer vs gefahren?
        /// </summary>
        CanBus = 1 << 1,

        /// <summary>
        /// Extra FV-Funktionalitäten
        /// </summary>
        SquarellBox = 1 << 2,
        /// <summary>
        /// Bits 3 to 6 are extra equipment; each further item needs the next free shift.
        /// </summary>
        GpsWithGreenDriving = 1 << 3,
        TempSensor1 = 1 << 4,
        TempSensor2 = 1 << 5,
        TempSensor3 = 1 << 6
    }
}
