/*
 * Lists the states of a measuring system task: queueing, waiting for reasons such as connection,
 * transfer, finishing and errors. Members before the alias block take implicit values from 0 to
 * 39. Inserting a member therefore renumbers everything after it, including what the aliases
 * resolve to.
 */
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.ExternalBox;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.ExternalBox.ExternalScanner;
using DortaRia.Mobile.Ppcc.Core.Tasks;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem
{
    public enum TaskMeasuringSystemStatus
    {
        NotQueued,
        Queue,
        WaitingForConnection,
        WaitingForWritePermission,

        Transfer,

        Finished,

        Error_Transfer,
        Error_TimeoutNoConnection,
        Error_Canceled,
        Error_NotSupported,
        Error_ArticleDoesntExist,
        Error_Nak,
        WaitingForUserAction,

        WaitingForMs_FalseStatus_WorkingOnAnotherOrder,
        WaitingForMs_FalseStatus_OutOfTour,
        WaitingForMs_FalseStatus_ShowingMessage,
        WaitingForMs_FalseStatus_UnknownStatus,

        /// <remarks>
        /// Result when an expected status from measuring device breaks off and an invalid status is received instead.
        /// </remarks>
        WaitingForMsPrinter_FalseStatus_UnknownStatus,
        WaitingForMsPrinter_FalseStatus_PaperOut,

        WaitingForMs_ReturnedNakOnSendOrder,

        /// <summary>
        /// Waiting_Disconnected is 20, and its causes follow at 21 to 27. Further disconnection
        /// causes appear at 34 to 39.
        /// </summary>
        Waiting_Disconnected,
        Waiting_Disconnected_NoPower,
        Waiting_Disconnected_PowerSaving,
        Waiting_Disconnected_ExceptionThrown,
        Waiting_Disconnected_NoBluetoothConnection,
        Waiting_Disconnected_ConnexNotConnected,
        Waiting_Disconnected_MunexNotConnected,
        Waiting_Disconnected_NoUsbConnection,
        Waiting_TransferError,
        Waiting_Connection_Timeout,

        /// <summary>
        /// Error members are not contiguous: 6 to 11 above, then 30 and 31 here. Test for errors by
        /// name rather than by a value range.
        /// </summary>
        Error_Timeout,
        Error_InvalidOperation,
        ArtikelCheck,
        DataAvailable,
        Waiting_Disconnected_LogonFailed,
        Waiting_Disconnected_LineClear,
        Waiting_Disconnected_Init,
        Waiting_Disconnected_GprsActivate,
        Waiting_Disconnected_TcpIpConnect,
        Waiting_Disconnected_PassthroughModeActivate,

        /// <summary>
        /// Each alias has the value of the member it names. For example, Connecting is 2, and
        /// FinishedWithError to FinishedWithError3 are 6, 7, 11 and 31.
        /// </summary>
        InQueue = Queue,
        Connecting = WaitingForConnection,
        AbortedByUser = Error_Canceled,
        ArticleDoesntExist = Error_ArticleDoesntExist,
        FinishedWithError = Error_Transfer,
        FinishedWithError1 = Error_TimeoutNoConnection,
        FinishedWithError2 = Error_Nak,
        FinishedWithError3 = Error_InvalidOperation,
        /// <summary>
        /// Equals 17, the printer case with an unknown status, not the PaperOut case at 18.
        /// </summary>
        WaitingForMsPrinter_FalseStatus = WaitingForMsPrinter_FalseStatus_UnknownStatus
    }
}
