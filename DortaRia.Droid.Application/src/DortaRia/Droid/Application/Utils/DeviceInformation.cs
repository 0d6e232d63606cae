namespace DortaRia.Droid.Application.Utils
{
    public static class DeviceInformation
    {
        /// <summary>The hardware serial number the device reports.</summary>
        public static string GetDeviceSerialNr() => Android.OS.Build.Serial;
    }
}
