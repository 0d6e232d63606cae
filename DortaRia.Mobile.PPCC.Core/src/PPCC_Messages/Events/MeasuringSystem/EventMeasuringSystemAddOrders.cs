namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem
{
    /// <summary>
    /// Used when new orders are written to the MeasuringSystem (e.g. in MSysTask)
    /// </summary>
    public class EventMeasuringSystemAddOrders : PpccEventAboutMSysTaskWithStatus
    {
        /// <summary>
        /// The index (int) of the Order that is loaded at the moment
        /// </summary>
        public int WorkingOnOrderIndex { get; set; }

        /// <summary>
        /// How many orders are loaded in total
        /// </summary>
        public int OrderCount { get; set; }

        /// <summary>
        /// Note the argument order: status comes before the order index and count, and mSysId is
        /// last.
        /// </summary>
        public EventMeasuringSystemAddOrders(int taskId, TaskMeasuringSystemStatus status, int workingOnOrderIndex, int orderCount, int mSysId) : base(taskId, mSysId, status)
        {
            WorkingOnOrderIndex = workingOnOrderIndex;
            OrderCount = orderCount;
        }

        public EventMeasuringSystemAddOrders() : base() { }

       
         public override string ToString()
        {
            return "Add Orders " + TaskId.ToString() + " (register ID " + MSysId.ToString() + "): " + Status.ToString();
        }
    }
}
