using System.Threading;
using DortaRia.Common.MobileLogging;

namespace DortaRia.Mobile.Ppcc.Core.Tasks
{
    /// <summary>
    /// Base for queued work; each instance gets a unique id from TaskLogger as it is constructed.
    /// </summary>
    public abstract class TaskBase
    {
        //Event für das Beenden eines Auftrags
        public event TaskEventHandler TaskEnded = (a) => { };

        /// <summary>
        /// Cancel is read and written from several threads, so it goes through this lock.
        /// </summary>
        private readonly object _lockCancel = new object();
        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

        private int taskParentId;
        private bool _cancel;

        public int TaskID { get; }

        /// <summary>
        ///     The task with the id is still running. This doesn't mean, the current task has already started!!!
        /// </summary>
        public int TaskParentID
        {
            get => taskParentId;
            set => taskParentId = value;
        }

        /// <summary>
        ///     The task has a parent and is waiting for the execution of the parent. This doesn't mean, the current task has
        ///     already started!!!
        /// </summary>
        public bool HasParent => taskParentId != TaskLogger.NoParent;

        public bool Cancel
        {
            get
            {
                lock (_lockCancel)
                    return _cancel;
            }
            private set
            {
                lock (_lockCancel)
                    _cancel = value;
            }
        }

        /// <summary>
        /// Call this method to inform everyone who is interested in task-ended that this task will be never queued.
        /// 
        /// Don't use this method for tasks which will be queued!!!
        /// </summary>
        public void EndTaskBeforeBeingQueued()
        {
            TaskEnded(this);
        }

        /// <summary>
        /// Sets the flag and cancels the token, so both polling code and token-aware calls stop.
        /// </summary>
        public void Abort()
        {
            Cancel = true;
            _cancellationTokenSource.Cancel();
        }

        protected void OnTaskEnded()
        {
            TaskEnded(this);
        }

        protected TaskBase()
        {
            TaskID = TaskLogger.GetNewTaskId(this);
        }

        public CancellationToken CancellationToken => _cancellationTokenSource.Token;
        public abstract bool Ended { get; }
        public abstract bool Error { get; }
    }
}
