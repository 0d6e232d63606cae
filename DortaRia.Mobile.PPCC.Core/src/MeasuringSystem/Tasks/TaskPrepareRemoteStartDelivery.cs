/*
 * Prepares a remote-start delivery on a measuring system. Result is set from outside. Each status
 * change sends an event with the status and the current Result, which may still be null. It also
 * logs the MSysId and status, plus the required user action, product and quantity when Result is
 * present.
 */
using System.Collections.Generic;
using System.Globalization;
using DortaRia.Common.MobileLogging;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.Tasks;

namespace DortaRia.Mobile.Ppcc.Core.MeasuringSystem.Tasks
{
    public class TaskPrepareRemoteStartDelivery : TaskMSysBase, ITaskMeasuringSystem
    {
        public TaskPrepareRemoteStartDelivery(int mSysId) : base(mSysId)
        {
            this.StatusChanged += delegate (object sender, int status)
            {
                var sendEvent = new EventMeasuringSystemPrepareRemoteStartDelivery(this.TaskID, MSysId, (TaskMeasuringSystemStatus)status, this.Result);
                EventManager.SendEvent(sendEvent);
                var parameters = new Dictionary<string, string>
                                 {
                                     { "MSysId", MSysId.ToString() },
                                     { "Status", ((TaskMeasuringSystemStatus)Status).ToString() }
                                 };
                // Until Result is assigned, only MSysId and Status are logged.
                if (Result != null)
                {
                    parameters.Add("RequiredUserAction", Result.RequiredUserAction.ToString());
                    parameters.Add("CurrentProduct", Result.CurrentProduct);
                    // Formatted with the invariant culture, so the logged quantity doesn't depend
                    // on the device's culture settings.
                    parameters.Add("CurrentQuantity", Result.CurrentQuantity.ToString(CultureInfo.InvariantCulture));
                }
                Log.Event("TaskPrepareRemoteStartDelivery", parameters);
            };
        }

        public PrepareRemoteStartDeliveryResult Result { get; set; }
    }
}
