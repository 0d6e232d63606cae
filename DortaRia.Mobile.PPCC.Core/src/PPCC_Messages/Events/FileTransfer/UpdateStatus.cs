/*
 * Lists the states of a device update: queued, checking, requesting and waiting for the server's
 * file, then twenty transfer steps, then final results and more detailed states. Every member has
 * an explicit value, so appending members leaves the earlier numbers unchanged.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer
{
    /// <summary>
    /// The transfer values start at 5: percent = (value - 5) * 5, so 15 is 50 percent.
    /// </summary>
    public enum UpdateStatus
    {
        NotQueued = 0,
        Queue = 1,
        /// <summary>
        /// Values 2 to 4 come before any data moves, which is why the transfer range only starts at
        /// 5.
        /// </summary>
        CheckForUpdate = 2,
        RequestUpdate = 3,
        WaitForServerToGenerateUpdateFile = 4,
        
        /// <summary>
        /// Worked example: Transfer85Percent is 22, and (22 - 5) * 5 = 85.
        /// </summary>
        Transfer00Percent = 5,
        Transfer05Percent = 6,
        Transfer10Percent = 7,
        Transfer15Percent = 8,
        Transfer20Percent = 9,
        Transfer25Percent = 10,
        Transfer30Percent = 11,
        Transfer35Percent = 12,
        Transfer40Percent = 13,
        Transfer45Percent = 14,
        Transfer50Percent = 15,
        Transfer55Percent = 16,
        Transfer60Percent = 17,
        Transfer65Percent = 18,
        Transfer70Percent = 19,
        Transfer75Percent = 20,
        Transfer80Percent = 21,
        Transfer85Percent = 22,
        Transfer90Percent = 23,
        Transfer95Percent = 24,
        
        /// <summary>
        /// Values from 25 upward are final; Finished_NoNewUpdate means nothing was downloaded.
        /// </summary>
        Finished = 25,
        Finished_NoNewUpdate = 26,
        Error_Canceled = 27,
        Error_Unknown = 28,
        Error_DeviceIdNotValid = 29,
        Error_SendingUpdateRequest = 30,
        Error_CantAccessAllUpdateFiles = 31,
        /// <summary>
        /// Reported when an update is requested while another one is running.
        /// </summary>
        Error_AlreadyRunningUpdate = 32,

        /// <summary>
        /// Values 33 to 38 each name one kind of data in transfer after a device was found; the
        /// names are used as they stand.
        /// </summary>
        DeviceFound_Transfer_RegCSV = 33,
        DeviceFound_Transfer_ActHos_Total = 34,
        DeviceFound_Transfer_ActHos_Trailer = 35,
        DeviceFound_Transfer_ActHos_Driver = 36,
        DeviceFound_Transfer_EvtGpsFleet = 37,
        DeviceFound_Transfer_AutoIDCards = 38,
        /// <summary>
        /// Values 39 to 44 each carry the name of the last error met while the update stayed
        /// queued.
        /// </summary>
        Error_Queue_LastError_Transfer = 39,
        Error_Queue_LastError_TimeoutNoWorkingConnection = 40,
        Error_Queue_LastError_StreamRead = 41,
        Error_Queue_LastError_StreamWrite = 42,
        Error_Queue_LastError_Canceled = 43,
        Error_Queue_LastError_Unknown = 44,
        /// <summary>
        /// Values 45 to 55 form two groups, AutoCheck and Specific, each with its own no-update
        /// result.
        /// </summary>
        AutoCheck_NoUpdate = 45,
        AutoCheck_DifferentVersionsFound = 46,
        Specific_NoUpdate = 47,
        Specific_SoftwareFound = 48,
        Specific_Transfer_RegCSV = 49,
        Specific_Transfer_Rep = 50,
        Specific_Transfer_Org = 51,
        Specific_Transfer_Login = 52,
        Specific_Transfer_Mapping = 53,
        Specific_Transfer_Printing = 54,
        Specific_Transfer_TripOptimize = 55,
        InitializeDataVersions_UpdateInitialized = 56,
        InitializeDataVersions_RegistrationOutstanding = 57,
        /// <summary>
        /// Values 58 to 62 are errors appended last, so stored numbers of the earlier members stay
        /// valid.
        /// </summary>
        Error_Blocked_CommissionerBlocked = 58,
        Error_Blocked_PpccBlocked = 59,
        Error_PpccSoftwareVersionOutdated = 60,
        Error_ManualIdRequired = 61,
        Error_ServerUnavailable = 62
    }
}
