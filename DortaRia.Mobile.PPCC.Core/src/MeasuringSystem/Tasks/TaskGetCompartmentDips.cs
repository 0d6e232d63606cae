/*
 * Requests compartment dips for a measuring system, given the number of compartments per vehicle
 * index and, optionally, the compartment ids to query under each key. Compartments and
 * DataNotReady are set from outside. Once the status means ended, one
 * EventMeasuringSystemGetCompartmentDips is sent.
 */
using System.Collections.Generic;
using System.IO.Ports;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.Tasks;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Mobile.Ppcc.Core.MeasuringSystem.Tasks
{
    public class TaskGetCompartmentDips : TaskMSysBase, ITaskMeasuringSystem
    {
        public List<RegisterCompartment> Compartments { get; set; }

        public List<(int vehicleIndex, int numberOfCompartments)> NumberOfCompartmentsPerVehicle { get; set; }

        /// <summary>
        /// Null when the constructor's default is used.
        /// </summary>
        public Dictionary<int, ISet<int>> CompartmentIdsForQueryingDips { get; set; }

        public bool DataNotReady { get; set; }

        public TaskGetCompartmentDips(int mSysId, List<(int vehicleIndex, int numberOfCompartments)> numberOfCompartmentsPerVehicle,
                                      Dictionary<int, ISet<int>> compartmentIdsForQueryingDips = null) : base(mSysId)
        {
            this.NumberOfCompartmentsPerVehicle = numberOfCompartmentsPerVehicle;
            this.CompartmentIdsForQueryingDips = compartmentIdsForQueryingDips;

            this.StatusChanged += delegate(object sender, int status)
            {
                var task = (TaskGetCompartmentDips)sender;

                // On an error status the event carries null instead of the compartments, while
                // DataNotReady is passed through either way.
                if (Ended)
                    EventManager.SendEvent(new EventMeasuringSystemGetCompartmentDips(task.TaskID, task.MSysId,
                        task.Error ? null : task.Compartments, task.DataNotReady));
            };
        }
    }
}
