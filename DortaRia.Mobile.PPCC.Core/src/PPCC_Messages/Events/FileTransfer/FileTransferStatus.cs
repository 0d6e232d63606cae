/*
 * Tracks a file transfer from the queue, through its progress, to the end. Values 2 to 21 are
 * progress in steps of 5 percent, so a percentage p maps to 2 + p / 5; for example, 35 percent
 * gives 9. Finished is 22, errors fill 23 to 30, and Running is 31.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer
{
    public enum FileTransferStatus
    {
        NotQueued = 0,
        Queue = 1,
        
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
        Error_FileNotFound = 23,
        Error_Transfer = 24,
        Error_TimeoutNoWorkingConnection = 25,
        Error_StreamRead = 26,
        Error_StreamWrite = 27,
        Error_Canceled = 28,
        Error_Unknown = 29,
        Error_CouldntOpenFile = 30,

        /// <summary>
        /// Not yet reported on by the PPCC.
        /// </summary>
        Running = 31,
        /// <summary>
        /// Alias of Finished: both equal 22, so a check against either name matches the same value.
        /// </summary>
        Success = Finished
    }
}
