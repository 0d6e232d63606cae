namespace DortaRia.Common.Squarell
{
    /// <summary>
    /// Device version record for lines starting "$ExtendedVersion", despite the file name.
    /// </summary>
    public class VersionFMS : IFMS
    {
        /// <summary>
        /// Name of the version string
        /// </summary>
        public static string LineStart = "$ExtendedVersion";


        /// <summary>
        /// Code to identify device type
        /// </summary>
        public string DeviceCode { get; set; }


        /// <summary>
        /// Serial number of the device
        /// </summary>
        public int DeviceSerialNumber { get; set; }


        /// <summary>
        /// Text field kept as received.
        /// </summary>
        public string DCFName { get; set; }


        /// <summary>
        /// Hardware version number
        /// </summary>
        public int DeviceHWVersion { get; set; }


        /// <summary>
        /// Firmware versions number
        /// </summary>
        public int DeviceSWVersion { get; set; }


        /// <summary>
        /// Integer version field, kept alongside the string DCFVersion.
        /// </summary>
        public int DDFVersion { get; set; }


        public int GDSVersion { get; set; }


        public string DCFVersion { get; set; }
    }
}
