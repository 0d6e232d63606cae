using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem
{
    /// <summary>
    /// Upon Failure of a task, no End Delivery Event will be sent.
    /// </summary>
    public class EventMeasuringSystemEndDelivery : PpccEventAboutMSysTaskWithStatus
    {
        /// <summary>
        /// Only the full constructor exists here, so this event cannot be created without
        /// arguments.
        /// </summary>
        public EventMeasuringSystemEndDelivery(int taskId, int mSysId, TaskMeasuringSystemStatus status) : base(taskId, mSysId, status)
        {
        }

        public override string ToString()
        {
            return $"End Delivery ({nameof(TaskId)}={TaskId}, {nameof(MSysId)}={MSysId}): {Status}";
        }
    }
}
