/*
 * Transaction states with mixed values. Unknown is -1, WaitingForOrder to
 * OrderPrintedWaitingForNextOrder count 0 to 5 implicitly, and then 6, 9 and 10 are fixed, so 7
 * and 8 have no name.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem
{
  public enum TransactStat
  {
    Unknown = -1,
    WaitingForOrder = 0,
    OrderReceivedWaitingForDriverAct = 1,
    OrderAcknowledgedByDriver,
    OrderPendingMeasurementUnderWay,
    MeasurementFinishedWaitingForPrinter,
    OrderPrintedWaitingForNextOrder,
    OutOfTour = 6,
    ShowingMessage = 9,
    StandBy = 10,

    /// <summary>
    /// The underscore names are aliases of the values above; MessageBox2 equals ShowingMessage,
    /// which is 9.
    /// </summary>
    OrderReceived_WaitingForDriverAct = OrderReceivedWaitingForDriverAct,
    OrderPending_MeasurementUnderway = OrderPendingMeasurementUnderWay,
    MeasurementFinished_WaitingForPrinter = MeasurementFinishedWaitingForPrinter,
    OrderPrinted_WaitingForNextOrder = OrderPrintedWaitingForNextOrder,
    MessageBox2 = ShowingMessage
  }
}
