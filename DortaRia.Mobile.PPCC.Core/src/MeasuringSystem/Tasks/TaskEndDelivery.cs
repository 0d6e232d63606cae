/*
 * Ends a delivery on a register within a timeout. Each status change sends an
 * EventMeasuringSystemEndDelivery to the app and logs a TaskEndDelivery event with the MSysId and
 * status as strings.
 */
using System.Collections.Generic;
using DortaRia.Common.MobileLogging;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.Tasks;

namespace DortaRia.Mobile.Ppcc.Core.MeasuringSystem.Tasks
{
    /// <summary>
    /// EndDelivery command for the register.
    /// Important to call that the device is finished with the delivery process.
    /// </summary>
    public class TaskEndDelivery : TaskMSysWithTimeout, ITaskMeasuringSystem
    {
        public TaskEndDelivery(int mSysId, System.TimeSpan timeout) : base(mSysId, timeout)
        {
            this.StatusChanged += delegate (object sender, int status)
            {
                // The event is built from the handler's status argument, while the log entry reads
                // the Status property.
                var sendEvent = new EventMeasuringSystemEndDelivery(TaskID, MSysId, (TaskMeasuringSystemStatus)status);
                EventManager.SendEvent(sendEvent);
                Log.Event("TaskEndDelivery", new Dictionary<string, string>
                                             {
                                                 { "MSysId", MSysId.ToString() },
                                                 { "Status", ((TaskMeasuringSystemStatus)Status).ToString() }
                                             });
            };
        }
    }
}
