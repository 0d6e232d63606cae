using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem
{
    /// <summary>
    /// Upon Failure of a task, no End Delivery Event will be sent.
    /// </summary>
    public class EventMeasuringSystemResumeDelivery : PpccEventAboutMSysTaskWithStatus
    {
        public EventMeasuringSystemResumeDelivery(int taskId, int mSysId, TaskMeasuringSystemStatus status) : base(taskId, mSysId, status)
        {
        }

        public override string ToString()
        {
            return $"Resume Delivery ({nameof(TaskId)}={TaskId}, {nameof(MSysId)}={MSysId}): {Status}";
        }
    }
}
