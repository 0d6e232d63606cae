/*
 * Reports the status of a duplicate-print task on a register. Ended and Error come from the status
 * through two internal static switches, so other code can classify a bare status the same way
 * without an event instance. NotQueued, Queued and InProgress are running states, Finished ends
 * without error, and the three error states end with error.
 */
using System;
using DortaRia.Common.MobileLogging;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem
{
    public class EventMeasuringSystemDuplicatePrint : PpccEventAboutMSysTask
    {
        public EventMeasuringSystemDuplicatePrint(int taskId, TaskDuplicatePrintStatus status, int mSysId) : base(taskId, mSysId)
        {
            Status = status;
        }

        public EventMeasuringSystemDuplicatePrint() : base() { }

        /// <summary>
        /// Has a public setter, so the status can also be assigned after the parameterless
        /// constructor.
        /// </summary>
        public TaskDuplicatePrintStatus Status { get; set; }

        public override String ToString()
        {
            return "DuplicatePrint (register ID " + MSysId + ")" + TaskId.ToString() + ": " + Status.ToString();
        }

		public override bool Ended => StatusMeansEnded(Status);

		public override bool Error => StatusMeansError(Status);

		/// <summary>
		/// Any value not listed is logged through Log.ErrorSwitchIncomplete and counted as ended.
		/// </summary>
		internal static bool StatusMeansEnded(TaskDuplicatePrintStatus status)
        {
            switch (status)
            {
                case TaskDuplicatePrintStatus.NotQueued:
                case TaskDuplicatePrintStatus.Queued:
                case TaskDuplicatePrintStatus.InProgress:
                    return false;
                case TaskDuplicatePrintStatus.Finished:
                case TaskDuplicatePrintStatus.Error_Unknown:
                case TaskDuplicatePrintStatus.Error_BartecNotConnected:
                case TaskDuplicatePrintStatus.Error_BartecReturnedNak:
                    return true;
                default:
                    Log.ErrorSwitchIncomplete(status, typeof(EventMeasuringSystemDuplicatePrint), "StatusMeansEnded");
                    return true;
            }
        }

        /// <summary>
        /// Same grouping as StatusMeansEnded, except that Finished is not an error. Unlisted values
        /// are logged and counted as errors, so together the two switches report an unknown status
        /// as a finished, failed task.
        /// </summary>
        internal static bool StatusMeansError(TaskDuplicatePrintStatus status)
        {
            switch (status)
            {
                case TaskDuplicatePrintStatus.NotQueued:
                case TaskDuplicatePrintStatus.Queued:
                case TaskDuplicatePrintStatus.InProgress:
                case TaskDuplicatePrintStatus.Finished:
                    return false;
                case TaskDuplicatePrintStatus.Error_Unknown:
                case TaskDuplicatePrintStatus.Error_BartecNotConnected:
                case TaskDuplicatePrintStatus.Error_BartecReturnedNak:
                    return true;
                default:
                    Log.ErrorSwitchIncomplete(status, typeof(EventMeasuringSystemDuplicatePrint), "StatusMeansError");
                    return true;
            }
        }
    }
}
