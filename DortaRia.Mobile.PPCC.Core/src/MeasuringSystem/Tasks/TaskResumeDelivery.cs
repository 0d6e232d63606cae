/*
 * Resumes a delivery within a timeout. Each status change sends an
 * EventMeasuringSystemResumeDelivery with the TaskID, MSysId and status, and logs a
 * TaskResumeDelivery event with MSysId and Status.
 */
using System;
using System.Collections.Generic;
using DortaRia.Common.MobileLogging;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.Tasks;

namespace DortaRia.Mobile.Ppcc.Core.MeasuringSystem.Tasks
{
    public class TaskResumeDelivery : TaskMSysWithTimeout, ITaskMeasuringSystem
    {
        public TaskResumeDelivery(int mSysId, TimeSpan timeout, bool isOsr) : base(mSysId, timeout)
        {
            IsOsr = isOsr;
            this.StatusChanged += delegate (object sender, int status)
            {
                var sendEvent = new EventMeasuringSystemResumeDelivery(this.TaskID, MSysId, (TaskMeasuringSystemStatus)status);
                EventManager.SendEvent(sendEvent);
                Log.Event("TaskResumeDelivery", new Dictionary<string, string>
                                                {
                                                    { "MSysId", MSysId.ToString() },
                                                    { "Status", ((TaskMeasuringSystemStatus)Status).ToString() }
                                                });
            };
        }

        /// <summary>
        /// Fixed at construction; it appears in neither the event nor the log entry.
        /// </summary>
        public bool IsOsr { get; }
    }
}
