/*
 * Base for tasks with a timeout, which it stores as whole milliseconds.
 */
using System;
using DortaRia.Mobile.Ppcc.Core.Tasks;

namespace DortaRia.Mobile.Ppcc.Core.MeasuringSystem.Tasks
{
    public class TaskMSysWithTimeout : TaskMSysBase
    {
        public TaskMSysWithTimeout(int mSysId, TimeSpan timeout) : base(mSysId)
        {
            // Convert.ToInt64 rounds to the nearest whole number, with ties going to even: 2.5 ms
            // becomes 2 and 3.5 ms becomes 4.
            TimeoutMs = Convert.ToInt64(timeout.TotalMilliseconds);
        }

        public long TimeoutMs { get; }
    }
}
