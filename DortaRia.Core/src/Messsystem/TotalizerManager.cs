/*
 * Requests totalizers from registers and gathers the answers in _received.
 * RequestTotalizersAndProcessResults subscribes once and sends one call per register. Each answer
 * is matched to a pending task id, and the last one triggers Complete. Complete publishes and
 * stores the result and raises RequestedTotalizersFinished. Finish, reached by completion or
 * Cancel, unsubscribes and raises Finished once. All shared state is guarded by the lock on
 * _pendingTasks.
 */
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.Messsystem;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Core.Messsystem
{
    /// <summary>
    /// Asks the registers for their totalizers (one request per register) and collects the answers.
    /// With an external id the totalizers are stored under it as the given type. Finished is
    /// raised once, when all answers are in or the request was cancelled.
    /// </summary>
    public class TotalizerManager
    {
        private readonly IWorkContext _workContext;
        private readonly GetTotalizersType _getTotalizersType;
        private readonly TotalizerType _totalizerType;
        private readonly int? _extId;
        private readonly HashSet<int> _pendingTasks = new HashSet<int>();
        /// <summary>
        /// Answers of all registers merged into one list. RequestedTotalizers gets a copy of it.
        /// </summary>
        private readonly List<Totalizer> _received = new List<Totalizer>();
        private bool _subscribed;
        private bool _finished;

        public event EventHandler<EventArgs> Finished;
        public event EventHandler<EventArgs> RequestedTotalizersFinished;

        public TotalizerManager(IWorkContext workContext, GetTotalizersType getTotalizersType, TotalizerType totalizerType, int? extId)
        {
            _workContext = workContext;
            _getTotalizersType = getTotalizersType;
            _totalizerType = totalizerType;
            _extId = extId;
        }

        /// <summary>A new request with the settings and totalizers of another one.</summary>
        public TotalizerManager(TotalizerManager other)
            : this(other._workContext, other._getTotalizersType, other._totalizerType, other._extId)
        {
            // Only the settings and the answered totalizers carry over, each copied. Pending
            // tasks, received answers, subscription and event handlers start empty.
            RequestedTotalizers = other.RequestedTotalizers?.Select(t => t.Copy()).ToList();
        }

        /// <summary>The totalizers answered; null while none came or when a register failed.</summary>
        public List<Totalizer> RequestedTotalizers { get; private set; }

        private PpccEventHandle<EventMeasuringSystemGetTotalizersResult> Handle =>
            _workContext.DB.PPCCManage.GetEventHandle<EventMeasuringSystemGetTotalizersResult>();

        /// <summary>Takes totalizers known from elsewhere (e.g. the end of the last order) instead of asking.</summary>
        public void SetPredefinedTotalizers(List<Totalizer> totalizers, bool store)
        {
            RequestedTotalizers = totalizers;
            if (store)
                Store(totalizers);
        }

        public void RequestTotalizersAndProcessResults(List<Totalizer> requests)
        {
            lock (_pendingTasks)
            {
                // The flag keeps repeated calls from subscribing the handler twice.
                if (!_subscribed)
                {
                    Handle.Received += OnTotalizersReceived;
                    _subscribed = true;
                }
            }

            // Requests are grouped per register. Example: requests for registers 3, 3 and 5 make
            // two calls, one carrying two totalizers.
            foreach (var register in requests.GroupBy(r => r.MSysID))
            {
                var taskId = _workContext.DB.PPCCManage.GetTotalizers(_getTotalizersType, register.ToList());
                if (taskId <= 0)
                {
                    Log.Trace($"TotalizerManager: register {register.Key} takes no totalizer request");
                    continue;
                }
                lock (_pendingTasks)
                    _pendingTasks.Add(taskId);
            }

            bool nothingPending;
            lock (_pendingTasks)
                nothingPending = _pendingTasks.Count == 0;
            // When every register refused, Complete runs at once. With nothing received,
            // RequestedTotalizers becomes null.
            if (nothingPending)
                Complete();
        }

        private void OnTotalizersReceived(object sender, PpccEventArgs<EventMeasuringSystemGetTotalizersResult> args)
        {
            var result = args.PpccEvent;
            bool complete;
            lock (_pendingTasks)
            {
                // Answers to other managers' tasks, or arriving after Cancel cleared the set, are
                // ignored.
                if (!_pendingTasks.Remove(result.TaskId))
                    return;
                // An error answer adds nothing, but its task still counts as done.
                if (!result.Error && result.Totalizers != null)
                    Work.Osr.OsrTotalizerHelper.ReplaceOrAddTotalizers(_received, result.Totalizers);
                complete = _pendingTasks.Count == 0;
            }
            // Complete is called outside the lock, so event handlers never run while it is held.
            if (complete)
                Complete();
        }

        private void Complete()
        {
            // A copy, so later changes to _received do not reach callers. It is null only when no
            // totalizer was received.
            RequestedTotalizers = _received.Count > 0 ? _received.ToList() : null;
            if (RequestedTotalizers != null)
                Store(RequestedTotalizers);
            RequestedTotalizersFinished?.Invoke(this, EventArgs.Empty);
            Finish();
        }

        private void Store(List<Totalizer> totalizers)
        {
            if (_extId.HasValue && totalizers?.Count > 0)
                new TotalizerDB(_workContext.DB).Store(TotalizerConversion.ToTotalizerDataList(totalizers), _workContext.DB.gpsDB.SessID, _totalizerType, _extId.Value);
        }

        /// <summary>True when Cancel ended the request.</summary>
        public bool IsCancelled { get; private set; }

        public void Cancel()
        {
            lock (_pendingTasks)
            {
                // True only when the request had not finished yet. A Cancel after completion
                // leaves it false.
                IsCancelled = !_finished;
                // Emptying the set makes any late answer fail the Remove check in the handler.
                _pendingTasks.Clear();
            }
            Finish();
        }

        private void Finish()
        {
            lock (_pendingTasks)
            {
                // Guards against a second Finish, from Cancel after Complete or the reverse,
                // raising Finished twice.
                if (_finished)
                    return;
                _finished = true;
                if (_subscribed)
                    Handle.Received -= OnTotalizersReceived;
            }
            // Raised outside the lock, after the handler has been unsubscribed.
            Finished?.Invoke(this, EventArgs.Empty);
        }

    }
}
