/*
 * States of a Munex data transfer: not queued, queued, progress in ten-percent steps, finished, or
 * one of four error outcomes.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Munex
{
    internal enum MunexDataTransferStatus
    {
        NotQueued,
        Queue,
        /// <summary>
        /// The progress steps take the values 2 through 11.
        /// </summary>
        Transfer00Percent,
        Transfer10Percent,
        Transfer20Percent,
        Transfer30Percent,
        Transfer40Percent,
        Transfer50Percent,
        Transfer60Percent,
        Transfer70Percent,
        Transfer80Percent,
        Transfer90Percent,
        Finished,
        Error_Transfer,
        Error_StreamRead,
        Error_StreamWrite,
        Error_Canceled
    }
}
