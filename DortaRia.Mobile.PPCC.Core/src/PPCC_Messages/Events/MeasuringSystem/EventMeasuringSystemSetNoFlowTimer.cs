/*
 * Reports setting a register's no-flow timer to a number of seconds, together with the task status
 * and, optionally, the previous value. Both values are private and appear only in ToString.
 */
using System.Linq;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem
{
    public class EventMeasuringSystemSetNoFlowTimer : PpccEventAboutMSysTaskWithStatus
    {
        private readonly int _seconds;
        private readonly int? _oldSeconds;

        public EventMeasuringSystemSetNoFlowTimer(int taskId, int mSysId, TaskMeasuringSystemStatus status, int seconds, int? oldSeconds) : base(taskId, mSysId, status)
        {
            _seconds = seconds;
            _oldSeconds = oldSeconds;
        }

        public override string ToString()
        {
            // Without an old value the "from" part is dropped, giving "Set NoFlowTimer to 30
            // seconds ...".
            string fromPartOfString = _oldSeconds.HasValue ? $"from {_oldSeconds} " : "";
            return $"Set NoFlowTimer {fromPartOfString}to {_seconds} seconds " + $"({nameof(TaskId)}={TaskId}, {nameof(MSysId)}={MSysId}): {Status}";
        }
    }
}
