/*
 * Sets a new no-flow timer value, in seconds, on a measuring system within a timeout. Each status
 * change sends an EventMeasuringSystemSetNoFlowTimer and logs an event with the MSysId, the
 * status, the requested value and the previous value.
 */
using System;
using System.Collections.Generic;
using DortaRia.Common.MobileLogging;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.Tasks;

namespace DortaRia.Mobile.Ppcc.Core.MeasuringSystem.Tasks
{
    public class TaskSetNoFlowTimer : TaskMSysWithTimeout, ITaskMeasuringSystem
    {
        public TaskSetNoFlowTimer(int mSysId, TimeSpan timeout, int noFlowTimerSeconds) : base(mSysId, timeout)
        {
            NoFlowTimerSeconds = noFlowTimerSeconds;
            this.StatusChanged += delegate (object sender, int status)
            {
                var sendEvent = new EventMeasuringSystemSetNoFlowTimer(this.TaskID, MSysId, (TaskMeasuringSystemStatus)status, NoFlowTimerSeconds, OldNoFlowTimerSeconds);
                EventManager.SendEvent(sendEvent);
                Log.Event("TaskSetNoFlowTimer", new Dictionary<string, string>
                                                {
                                                    { "MSysId", MSysId.ToString() },
                                                    { "Status", ((TaskMeasuringSystemStatus)Status).ToString() },
                                                    { "NoFlowTimerSeconds", NoFlowTimerSeconds.ToString() },
                                                    { "OldNoFlowTimerSeconds", OldNoFlowTimerSeconds.ToString() }
                });
            };
        }

        public int NoFlowTimerSeconds { get; }
        /// <summary>
        /// Null until it is set from outside; the log then shows an empty string for it, because
        /// ToString on a null int? returns an empty string.
        /// </summary>
        public int? OldNoFlowTimerSeconds { get; set; }
    }
}
