using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Manage
{
    /// <summary>
    /// Handles data versions, update files, startup status and event handles for the manager.
    /// </summary>
    public interface IPPCCManagerVersions
    {
        PPCCSettings Settings { get; }
        /// <summary>
        /// Returns an int status code; SmallMsg.InitializeDataVersions must run before the first
        /// data can be installed.
        /// </summary>
        int InitializeDataVersions();
        /// <summary>
        /// Records the given versions as installed and returns an int status code.
        /// </summary>
        int SetInstalledDataVersions(DataVersion[] versions);
        /// <summary>
        /// Has hideInfo = false.
        /// </summary>
        /// <returns>Never null. Enlarges Length by 1 in case of 'NEW_PROGRAM' or 'NEW_STARTUP'.</returns>
        UpdateFile[] GetAllUpdates();
        /// <summary>
        /// Has hideInfo = true.
        /// </summary>
        /// <returns>Never null. Enlarges Length by 1 in case of 'NEW_PROGRAM' or 'NEW_STARTUP'.</returns>
        UpdateFile[] GetAllUpdateInfos();
        /// <returns>Has hideInfo = true.</returns>
        UpdateFile[] GetUpdates(UpdateChoice updateChoice);
        /// <summary>
        /// Looks for updates of the device recorded data with recorded version numbers.
        /// And if not any updates are found, requests forces and waits for the updates files
        /// (regardless the current versions)
        /// </summary>
        int ForceUpdateRequestWith(DataVersion[] versions);
        /// <summary>
        /// Returns the startup state of the controller.
        /// </summary>
        PPCCStartUp GetStartUpStatus();
        /// <summary>
        /// Returns the typed handle for events of TEventType.
        /// </summary>
        PpccEventHandle<TEventType> GetEventHandle<TEventType>() where TEventType : PPCCEvent;
        void SetDeviceId(int id);
        void SetFtpInfo(FTPInfo info);
        /// <summary>
        /// Returns an int status code from the update check.
        /// </summary>
        int LookForUpdates();
    }

    /// <summary>
    /// Keeps the last event, both as a whole and for each measuring system id.
    /// </summary>
    internal interface IPpccEventHandle
    {
        void CallReceived(object sender, PPCCEvent ppccEvent);
        PPCCEvent LastEvent { get; set; }
        /// <summary>
        /// msysId ties the stored event to one measuring system.
        /// </summary>
        void SetLastEvent(int msysId, PPCCEvent e);
    }
}
