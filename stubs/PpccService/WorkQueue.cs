// Stand-in for the PPCC service's task workers: one worker thread per queue (register, transfer,
// printer) works the project's own TaskWithStreamQueue in order and closes each task with the status
// its work ends in.
using DortaRia.Common.MobileLogging;
using DortaRia.Mobile.Ppcc.Core.Tasks;

namespace DortaRia.Mobile.Ppcc.Shared
{
    internal sealed class WorkQueue : TaskWithStreamQueue
    {
        /// <summary>
        /// Does the work of one task and returns its end status and what follows once it is
        /// closed (or null).
        /// </summary>
        private readonly Func<ITask, (int EndStatus, Action Then)> _work;
        private readonly int _failStatus;
        private readonly AutoResetEvent _added = new AutoResetEvent(false);
        private readonly ManualResetEventSlim _idle = new ManualResetEventSlim(true);
        private readonly Thread _thread;
        private volatile bool _stopped;

        public WorkQueue(string name, int forQueued, int forCanceled, Func<ITask, (int, Action)> work)
            : base(forQueued, forCanceled)
        {
            _work = work;
            _failStatus = forCanceled;
            TaskAdded += (queue, task) => { _idle.Reset(); _added.Set(); };
            _thread = new Thread(Run) { IsBackground = true, Name = name };
            _thread.Start();
        }

        public override bool HasImportantTasksToProcess => Count > 0;

        /// <summary>
        /// True when every queued task has been worked before the timeout.
        /// </summary>
        public bool WaitUntilEmpty(TimeSpan timeout) => _idle.Wait(timeout);

        public void Stop()
        {
            _stopped = true;
            _added.Set();
        }

        private void Run()
        {
            while (!_stopped)
            {
                var task = CurrentTask;
                if (task == null)
                {
                    _idle.Set();
                    _added.WaitOne(500);
                    continue;
                }

                (int endStatus, Action then) result;
                try
                {
                    result = _work(task);
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                    result = (_failStatus, null);
                }
                CloseCurrentTask(result.endStatus);
                result.then?.Invoke();
            }
        }
    }

    /// <summary>
    /// A task of the service whose status words belong to one event type.
    /// </summary>
    internal sealed class ServiceTask : TaskBaseWithStatus
    {
        private readonly Func<int, bool> _ended;
        private readonly Func<int, bool> _error;

        public ServiceTask(object request, Func<int, bool> ended, Func<int, bool> error, Action<ServiceTask, int> onStatus = null)
        {
            Request = request;
            _ended = ended;
            _error = error;
            if (onStatus != null)
                StatusChanged += (sender, status) => onStatus(this, status);
        }

        public object Request { get; }
        public override bool Ended => _ended(Status);
        public override bool Error => _error(Status);
    }
}
