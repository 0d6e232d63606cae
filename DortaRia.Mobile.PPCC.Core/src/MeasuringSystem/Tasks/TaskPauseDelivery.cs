/*
 * Pauses a delivery within a timeout. Each status change sends an
 * EventMeasuringSystemPauseDelivery with the TaskID, MSysId and status, then logs a
 * TaskPauseDelivery event with MSysId and Status as strings.
 */
using System;
using System.Collections.Generic;
using DortaRia.Common.MobileLogging;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.Tasks;

namespace DortaRia.Mobile.Ppcc.Core.MeasuringSystem.Tasks
{
    public class TaskPauseDelivery : TaskMSysWithTimeout, ITaskMeasuringSystem
    {
        public TaskPauseDelivery(int mSysId, TimeSpan timeout) : base(mSysId, timeout)
        {
            this.StatusChanged += delegate (object sender, int status)
            {
                // The event is sent before logging, so it has already gone out even if Log.Event
                // throws.
                var sendEvent = new EventMeasuringSystemPauseDelivery(this.TaskID, MSysId, (TaskMeasuringSystemStatus)status);
                EventManager.SendEvent(sendEvent);
                Log.Event("TaskPauseDelivery", new Dictionary<string, string>
                                               {
                                                   { "MSysId", MSysId.ToString() },
                                                   { "Status", ((TaskMeasuringSystemStatus)Status).ToString() }
                                               });
            };
        }
    }
}
