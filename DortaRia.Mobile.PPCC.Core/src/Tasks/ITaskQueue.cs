/*
 * Holds queued tasks, can abort a task that is still queued, and exposes SyncRoot for callers to
 * lock on.
 */
namespace DortaRia.Mobile.Ppcc.Core.Tasks
{
    public interface ITaskQueue
    {
        void Add(ITask task);
        void AbortAndRemoveIfQueued(ITask task);

        int Count { get; }

        object SyncRoot { get; }

        bool HasImportantTasksToProcess { get; }
    }
}
