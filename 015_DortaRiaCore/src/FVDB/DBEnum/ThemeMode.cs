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
        SensorBased
    }
}
