/*
 * Holds a batch of orders to add to a measuring system and reports progress to the app. The
 * StatusChanged handler sends an EventMeasuringSystemAddOrders carrying the task id, the status,
 * the current WorkingOnOrderIndex, the order count and the mSysId. Setting WorkingOnOrderIndex to
 * a new value calls CallStatusChanged, so index progress goes out through the same event.
 */
using DortaRia.Common.MobileLogging;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.Tasks;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Mobile.Ppcc.Core.MeasuringSystem.Tasks
{
    public class TaskAddOrders : TaskMSysBase, ITaskMeasuringSystem
    {
        /// <summary>
        /// Starts at -1, before any order index has been set.
        /// </summary>
        private int workingOnOrderIndex = -1;

        public Order[] Orders { get; private set; }

        public bool LogChecked { get; set; }

        public TaskAddOrders(Order[] orders)
            : this(orders, -1)
        { }
        public TaskAddOrders(Order[] orders, int mSysId)
            : base(mSysId)
        {
            Orders = orders;

            StatusChanged += delegate (object sender, int status)
            {
                var task = (TaskAddOrders)sender;
                // The index is read when the handler runs, so each event shows the index current
                // at that moment.
                EventManager.SendEvent(new EventMeasuringSystemAddOrders(task.TaskID, (TaskMeasuringSystemStatus)status, WorkingOnOrderIndex,
                                                                         Orders.Length, mSysId));
                Log.Trace("PPCC sent EventMeasuringSystemAddOrders Status: " + (TaskMeasuringSystemStatus)status +
                          " to app");
            };
        }

        public int WorkingOnOrderIndex
        {
            get { return this.workingOnOrderIndex; }
            set
            {
                // Equal values are ignored, so assigning the same index again raises no extra
                // status event.
                if (this.workingOnOrderIndex != value)
                {
                    this.workingOnOrderIndex = value;
                    this.CallStatusChanged();
                }
            }
        }
    }
}
