/*
 * States of a duplicate print task with implicit values from 0. Finished is 3, and the Error_
 * members follow from 4 to 7.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem
{
    public enum TaskDuplicatePrintStatus
    {
        NotQueued = 0,
        Queued,

        InProgress,

        Finished,

        Error_Unknown,
        Error_BartecNotConnected,
        Error_BartecTimeout,
        Error_BartecReturnedNak
    }
}
