namespace DortaRia.Mobile.Ppcc.Core.Configuration
{
    /// <remarks>
    /// Note: The MeasurementSystemConnection enum values are persisted to device as part of saved settings.
    ///       Do not change the values unless you implement a upgrade path in case of existing user settings.
    /// </remarks>
    public enum MeasurementSystemConnection
    {
        /// <summary>
        /// These values are stored with the settings; SwitchBox2 was added as 4, after Bluetooth.
        /// </summary>
        None = 0,
        SwitchBox = 1,
        SerialPort = 2,
        Bluetooth = 3,
        SwitchBox2 = 4,
        MeasuringSystem = 5
    }
}
