using System.Threading;

namespace DortaRia.Mobile.Ppcc.Core.Tasks
{
    /// <summary>
    /// Base interface for task
    /// notes: because of potential multi-threading the fields should be threadsafe
    /// </summary>
    public interface ITask
    {
        int TaskID { get; }
        int TaskParentID { get; }
        bool HasParent { get; }

        bool Ended { get; }
        bool Cancel { get; }

        void Abort();

        event TaskEventHandler TaskEnded;

        /// <summary>
        /// Status is a plain int so each task kind can map its own status enum onto it.
        /// </summary>
        int Status { get; set; }
        void SetStatusEnded(int statusTyp);
        event TaskStatusChangedEvent StatusChanged;

        /// <summary>
        /// Tick at which the task was queued, useful for measuring waiting time.
        /// </summary>
        long QueuedEnvironmentTick { get; set; }

        CancellationToken CancellationToken { get; }
    }
}
