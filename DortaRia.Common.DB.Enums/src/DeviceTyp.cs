namespace DortaRia.Common.DB.Enums
{
    using System;

    /// <summary>
    /// Stored as flags, so one device can carry several types at once.
    /// </summary>
    [Flags]
    public enum DeviceTyp
    {
        /// <summary>
        /// Can happen when reporting ex post
        /// </summary>
        Unknown = 0,

        DortaRia = 1,

        Munex = 2,

        GpsBox = 4,

        /// <summary>
        /// Keep the value so stored rows still map to it.
        /// </summary>
        [Obsolete]
        Garmin = 8,

        GasStar = 16,

        SmartphoneOrTablet = 32,
    }
}
