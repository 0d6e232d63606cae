/*
 * States of a remoting connection task, from queued and connecting to finished, configuration
 * steps or an error.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Remoting
{
    public enum RemotingStatus
    {
        NotQueued,
        Queue,
        Connecting,
        Finished,
        Error_Canceled,
        Error_NotSupported,
        Error_Unknown,
        Constructed,
        Configured,
        Error_Configuration,
        Error_ConnectionCouldNotBeEstablished,

        /// <summary>
        /// These aliases reuse values: CheckingConnection is Connecting (2) and ConnectionGood is
        /// Finished (3).
        /// </summary>
        CheckingConnection = Connecting,
        ConnectionGood = Finished
    }
}
