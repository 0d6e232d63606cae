/*
 * States of a print task, running from queued through transfer to finished or an error, plus steps
 * that check printer connections.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Print
{
    public enum TaskPrinterStatus
    {
        NotQueued,
        Queue,
        Transfer,
        Finished,
        Error_Transfer,
        Error_TimeoutNoPrinterConnection,
        Error_Canceled,
        Error_NotSupported,
        CheckKlConnection,
        CheckZebraConnection,
        CheckAreaConnection,
        Error_NoPrinterAvailable,
        Error_NoPapel,

        /// <summary>
        /// Each alias shares the value of the member it names, so Printed equals Finished (3).
        /// </summary>
        Printed = Finished,
        Error_Timeout = Error_TimeoutNoPrinterConnection,
        Error_Communication = Error_Transfer
    }
}
