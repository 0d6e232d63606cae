using DortaRia.Common.MobileLogging;

namespace DortaRia.Core.MultiplatformClasses
{
    /// <summary>
    /// Actions that run a few seconds after they were asked for, so the user can still undo them
    /// (closing a tour, archiving a message). Leaving the screen commits them at once.
    /// </summary>
    public static class PendingTimedActions
    {
        private const int DefaultDelaySec = 5;
        private static readonly Dictionary<string, (Action Action, Timer Timer)> Pending = new Dictionary<string, (Action, Timer)>();

        /// <summary>The ids of the actions still waiting.</summary>
        public static List<string> Ids
        {
            get
            {
                lock (Pending)
                    return Pending.Keys.ToList();
            }
        }

        /// <summary>Runs the action after the delay (seconds) unless it is undone; an action waiting under the same id is replaced.</summary>
        public static void Do(string id, Action action, int maximumDelaySec = DefaultDelaySec)
        {
            lock (Pending)
            {
                Remove(id);
                var timer = new Timer(_ => Commit(id), null, Timeout.Infinite, Timeout.Infinite);
                Pending[id] = (action, timer);
                timer.Change(TimeSpan.FromSeconds(maximumDelaySec), Timeout.InfiniteTimeSpan);
            }
        }

        /// <summary>Drops the waiting action; it never runs.</summary>
        public static void Undo(string id)
        {
            lock (Pending)
                Remove(id);
        }

        /// <summary>Runs every waiting action now.</summary>
        public static void CommitAll()
        {
            foreach (var id in Ids)
                Commit(id);
        }

        private static void Commit(string id)
        {
            Action action;
            lock (Pending)
            {
                if (!Pending.TryGetValue(id, out var entry))
                    return;
                action = entry.Action;
                Remove(id);
            }

            try
            {
                action();
            }
            catch (Exception e)
            {
                Log.Error(e, "PendingTimedActions " + id);
            }
        }

        private static void Remove(string id)
        {
            if (Pending.TryGetValue(id, out var entry))
            {
                entry.Timer.Dispose();
                Pending.Remove(id);
            }
        }
    }
}
