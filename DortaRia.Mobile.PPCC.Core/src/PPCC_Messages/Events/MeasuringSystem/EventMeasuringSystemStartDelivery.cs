using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem
{
    /// <summary>
    /// Upon Failure of a task, no End Delivery Event will be sent.
    /// </summary>
    public class EventMeasuringSystemStartDelivery : PpccEventAboutMSysTaskWithStatus
    {
        public EventMeasuringSystemStartDelivery(int taskId, int mSysId, TaskMeasuringSystemStatus status) : base(taskId, mSysId, status)
        {
        }

        public override string ToString()
        {
            return $"Start Delivery ({nameof(TaskId)}={TaskId}, {nameof(MSysId)}={MSysId}): {Status}";
        }
    }
}
