using System;
using DortaRia.Common.DeviceDataUpdate;

namespace DortaRia.Mobile.Ppcc.Core.Configuration
{
    /// <summary>
    /// Settings the device changes itself at run time, kept apart from the company configuration
    /// in the file Config.ChangeableSettingsFilePath.
    /// </summary>
    [Serializable]
    public class ChangeableSettings
    {
        /// <summary>
        /// Raised by Config while the file is being read.
        /// </summary>
        public static bool IsLoading { get; set; }

        public string CompanyName { get; set; }

        public DeviceInstallType DeviceInstallType { get; set; }

        public double LastKnownLatitude { get; set; }

        public double LastKnownLongitude { get; set; }
    }
}
