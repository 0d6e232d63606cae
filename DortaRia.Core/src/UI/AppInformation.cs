namespace DortaRia.Core
{
    /// <summary>
    /// Build and device details the platform head fills at start; logging and the settings
    /// screen show them.
    /// </summary>
    public static class AppInformation
    {
        public static string AppVersion { get; set; }
        public static string AndroidVersion { get; set; }
        public static string PhoneModel { get; set; }
        public static string RuntimeVersion { get; set; }
        public static string XamarinAndroidVersion { get; set; }
        public static string BambooBuildNumber { get; set; }
        public static string BambooBuildDate { get; set; }
        public static string DeviceSerialNumber { get; set; }

        /// <summary>The device as the logs know it: its serial number.</summary>
        public static string GetUserIdentifier() => string.IsNullOrEmpty(DeviceSerialNumber) ? "unknown" : DeviceSerialNumber;

        public static Dictionary<string, string> GetAppInfoDictionary() => new Dictionary<string, string>
        {
            { nameof(AppVersion), AppVersion },
            { nameof(AndroidVersion), AndroidVersion },
            { nameof(PhoneModel), PhoneModel },
            { nameof(RuntimeVersion), RuntimeVersion },
            { nameof(XamarinAndroidVersion), XamarinAndroidVersion },
            { nameof(BambooBuildNumber), BambooBuildNumber },
            { nameof(BambooBuildDate), BambooBuildDate },
            { nameof(DeviceSerialNumber), DeviceSerialNumber },
        };
    }
}
