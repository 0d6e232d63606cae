namespace DortaRia.Core.FVDB.DBEnum
{
    /// <summary>
    /// ClockBased is 0, the default.
    /// </summary>
    public enum ThemeMode
    {
        ClockBased,
        Day,
        Night,
        SensorBased,

        // The names the Android views use.
        Normal = ClockBased,
        Clockbased = ClockBased,
        LightSensor = SensorBased,
        Lightsensor = SensorBased
    }
}
