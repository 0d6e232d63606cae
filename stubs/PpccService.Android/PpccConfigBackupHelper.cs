// Stands in for the PPCC's configuration backup helper on Android: restores the configuration the PPCC service
// stand-in backed up (PpccServiceCore keeps the backup beside the configuration file).
using Android.Content;

namespace DortaRia.Mobile.Ppcc.Shared
{
    public static class PpccConfigBackupHelper
    {
        /// <summary>False when there is no backup to restore.</summary>
        public static bool RestorePpccConfig(Context context, string portalAddress) => PpccServiceCore.RestoreConfiguration();
    }
}
