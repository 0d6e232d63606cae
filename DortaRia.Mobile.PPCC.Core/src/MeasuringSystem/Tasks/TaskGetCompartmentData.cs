/*
 * Collects compartment data for a measuring system. Compartments is filled from outside the class,
 * and once Ended is true the handler sends the list to the app.
 */
using System.Collections.Generic;
using System.IO.Ports;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.Tasks;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Mobile.Ppcc.Core.MeasuringSystem.Tasks
{
    public class TaskGetCompartmentData : TaskMSysBase, ITaskMeasuringSystem
    {
        public List<RegisterCompartment> Compartments { get; set; }

        public TaskGetCompartmentData(int mSysId) : base(mSysId)
        {
            this.StatusChanged += delegate(object sender, int status)
            {
                var task = (TaskGetCompartmentData)sender;

                // Statuses that don't mean ended send nothing. Compartments must be set before the
                // ending status, or the event carries null.
                if (Ended)
                    EventManager.SendEvent(new EventMeasuringSystemGetCompartmentData(task.TaskID, task.MSysId, task.Compartments));
            };
        }
    }
}
