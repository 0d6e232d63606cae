using System;
using System.Linq;

namespace DortaRia.Core.MultiplatformClasses
{
    /// <summary>
    /// Interface to control the PPCC Service.
    /// </summary>
    public interface IPpccServiceManager
    {
        /// <summary>
        /// Starts the PPCC Service if it's not started already, for Android and iOS.
        /// For Windows Registry Key is set correctly.
        /// </summary>
        void StartPpccService();

        /// <summary>
        /// Sends a stop command to the PPCC service.
        /// After this call, the service might not be stopped immediately!
        /// </summary>
        void StopPpccService();

        /// <summary>
        /// Sends a stop command to the PPCC service.
        /// This methods waits until the service is stopped.
        /// If it isn't already stopped when the timeout is reached,
        /// this method returns even though the service isn't stopped yet.
        /// When the service is already stopped before the timeout is reached,
        /// the method might return even though the timeout wasn't reached, yet.
        /// </summary>
        void StopPpccServiceAndWaitUntilStopped(TimeSpan timeout);


        /// <summary>
        /// Wait until the PPCC Service has no pending or outstanding tasks.
        /// Pending Tasks will wait until they can be executed, because e.g. the vehicle moves out of a geo range.
        /// Outstanding Tasks are tasks that failed e.g. because of no network connectivity and therefore can be retransmitted..
        /// This method might not return at all when the PPCC service is not running or is not accessible because the portal can't be accessed or (on WIN) Localhost can't be accessed.
        /// </summary>
        void WaitForPpccToUploadPendingTasks();

        /// <summary>
        /// Take a backup of the current PPCC configuration.
        /// These backups might be restored by calling RestorePpccConfigurationBackup. 
        /// </summary>
        /// <param name="portalAddress">You can provide an override for the portal address.</param>
        void BackupPpccConfiguration(string portalAddress = "");

        /// <summary>
        /// Restore the last used PPCC configuration from the Shared Preferences.
        /// Will be silently skipped if no backup is available.
        /// </summary>
        void RestorePpccConfigurationBackup();
    }
}
