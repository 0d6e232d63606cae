using DortaRia.Common.MobileLogging;

namespace DortaRia.Mobile.Ppcc.Core.Tasks
{
    /// <summary>
    /// Status is a plain int, and ending it raises TaskEnded only once, through SetStatus.
    /// </summary>
    public abstract class TaskBaseWithStatus : TaskBase, ITask
    {
        //Synchro für _status, weil auch von mehreren Threads aus zugegriffen wird
        private readonly object _lockStatus = new object();

        private int _status;

        //Event für Statusänderungen
        public event TaskStatusChangedEvent StatusChanged = (a, b) => { };

        public long QueuedEnvironmentTick { get; set; }

        protected void CallStatusChanged()
        {
            StatusChanged(this, Status);
        }

        /// <summary>
        /// Use SetStatusEnded to set the status-value to an ended state. 
        /// When the task-status is already set to end, a log-error will be written when trying to change it.
        /// </summary>
        public int Status
        {
            get
            {
                lock (_lockStatus)
                    return _status;
            }
            set
            {
                // The value is still applied after the error is logged.
                if (Ended)
                    Log.Error("Task-Status is already set to End. It is no longer possible to set the state!");

                SetStatus(value);

                if (Ended)
                    Log.Error("Task-Status should be set to 'Ended' with SetStatusEnded!");
            }
        }

        /// <summary>
        /// Sets the Status to new status.
        /// </summary>
        /// <param name="newStatus"></param>
        public void SetStatusEnded(int newStatus)
        {
            SetStatus(newStatus);

            if (!Ended)
                Log.Error("SetStatusEnded should only be called with status 'Ended'!");
        }

        /// <summary>
        /// The change event fires outside the lock, so handlers can read Status without
        /// deadlocking; setting the same value again raises nothing.
        /// </summary>
        private void SetStatus(int newStatus)
        {
            bool callStatusChanged = false;

            lock (_lockStatus)
            {
                if (_status != newStatus)
                {
                    _status = newStatus;
                    callStatusChanged = true;
                }
            }

            if (callStatusChanged)
            {
                CallStatusChanged();

                // OnTaskEnded fires only when the status actually changed into an ended state.
                if (Ended)
                    OnTaskEnded();
            }
        }
    }
}
