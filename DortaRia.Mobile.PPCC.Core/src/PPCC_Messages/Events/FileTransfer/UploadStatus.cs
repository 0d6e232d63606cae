/*
 * Lists the states of an upload task: queued, twenty 5 percent transfer steps from 2 to 21,
 * Finished at 22, then errors and re-queued states. Up to Finished the numbers match
 * FileTransferStatus; from 23 upward the two enums differ, so a value above 22 does not map
 * between them by number.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer
{
    /// <summary>
    /// The transfer values give percent = (value - 2) * 5, so 22 means Finished.
    /// </summary>
    public enum UploadStatus
    {
        NotQueued = 0,
        Queue = 1,

        /// <summary>
        /// Worked example: Transfer40Percent is 10, and (10 - 2) * 5 = 40.
        /// </summary>
        Transfer00Percent = 2,
        Transfer05Percent = 3,
        Transfer10Percent = 4,
        Transfer15Percent = 5,
        Transfer20Percent = 6,
        Transfer25Percent = 7,
        Transfer30Percent = 8,
        Transfer35Percent = 9,
        Transfer40Percent = 10,
        Transfer45Percent = 11,
        Transfer50Percent = 12,
        Transfer55Percent = 13,
        Transfer60Percent = 14,
        Transfer65Percent = 15,
        Transfer70Percent = 16,
        Transfer75Percent = 17,
        Transfer80Percent = 18,
        Transfer85Percent = 19,
        Transfer90Percent = 20,
        Transfer95Percent = 21,

        Finished = 22,
        /// <summary>
        /// Values 23 to 25 are errors; Error_UnknownTaskType has no counterpart in
        /// FileTransferStatus.
        /// </summary>
        Error_Canceled = 23,
        Error_FileNotFound = 24,
        Error_UnknownTaskType = 25,
        /// <summary>
        /// The Queue_LastError states show the task is queued again after the named error.
        /// </summary>
        Queue_LastError_Unknown = 26,
        Queue_LastError_Transfer = 27,
        Queue_LastError_TimeoutNoWorkingConnection = 28,
        Queue_LastError_StreamRead = 29,
        Queue_LastError_StreamWrite = 30,
        Queue_LastError_CouldntOpenFile = 31,
        Queue_LastError_StreamNotReadable = 32
    }
}
