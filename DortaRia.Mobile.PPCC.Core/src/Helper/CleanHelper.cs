using System.IO;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using DortaRia.Mobile.Ppcc.Core.GPSDevice;

namespace DortaRia.Mobile.Ppcc.Core.Helper
{
    /// <summary>
    /// Removes what the PPCC recorded for the current device (mileage correction, register stream
    /// logs) before the device is changed; the company configuration stays.
    /// </summary>
    public static class CleanHelper
    {
        public static void ClearData()
        {
            GpsDistanceFileHelper.DeleteFile();

            if (Directory.Exists(Config.RegisterSerialStreamLogDir))
            {
                Directory.Delete(Config.RegisterSerialStreamLogDir, true);
            }
        }
    }
}
