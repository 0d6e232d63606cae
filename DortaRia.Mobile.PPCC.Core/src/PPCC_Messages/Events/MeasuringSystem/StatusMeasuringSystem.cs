/*
 * Lists the connection and work states of a measuring system, from Disconnected 0 to Kein 13,
 * followed by aliases that reuse those numbers.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem
{
    /// <summary>
    /// Numbered implicitly; the order runs from disconnected to active data transfer.
    /// </summary>
    public enum StatusMeasuringSystem
    {
        Disconnected,
        TestingConnection,
        Connecting,
        Connected,
        ConnectedReceivingData,
        ConnectedSendingData,
        Stop,
        Ready,
        WaitingForOrders,
        Measurement,
        MeasurementPause,
        ReceivePaused,
        PpccServiceNotExecuted,
        Kein,

        /// <summary>
        /// Because the aliases share their targets' values, a switch cannot list an alias and its
        /// target as separate cases.
        /// </summary>
        NoConnect = Disconnected,
        Nicht_angeschlosen = Disconnected,
        Testing = TestingConnection,
        ConnectedAndReceive = ConnectedReceivingData,
        ConnectedAndSend = ConnectedSendingData
    }
}
