/*
 * Hands out unique task ids and keeps a map from id to task so a task can be found by its id. A
 * task stays registered until it has ended and then been pushed out of a queue that holds the last
 * 50 ended tasks. Every access takes the _knownTasks lock.
 */
using System.Collections.Generic;
using System.Linq;

namespace DortaRia.Mobile.Ppcc.Core.Tasks
{
    public static class TaskLogger
    {
        private const int MaxSavedEndedTasks = 50;

        private static readonly Dictionary<int, TaskBase> _knownTasks = new Dictionary<int, TaskBase>();
        private static readonly Queue<TaskBase> _endedTasks = new Queue<TaskBase>();

        private static bool TaskIdInUse(int id)
        {
            // NoParent is treated as always in use, so no task ever gets id 0.
            return id == NoParent || _knownTasks.ContainsKey(id);
        }

        public const int NoParent = 0;
        private static int _lastTaskId;

        public static int GetNewTaskId(TaskBase task)
        {
            lock (_knownTasks)
            {
                _lastTaskId++;

                // Skips any id that a registered task still holds, so a live task never shares its
                // id.
                while (TaskIdInUse(_lastTaskId))
                    _lastTaskId++;

                _knownTasks.Add(_lastTaskId, task);

                // The registry subscribes to TaskEnded here, which is how the ended-task queue
                // below gets filled.
                task.TaskEnded += TaskEnded;

                return _lastTaskId;
            }
        }

        private static void TaskEnded(TaskBase sender)
        {
            if (sender == null) return;

            lock (_knownTasks)
            {
                // Once 50 ended tasks are kept, each further ended task evicts the oldest one from
                // the registry; e.g. the 51st ended task removes the first.
                if (_endedTasks.Count >= MaxSavedEndedTasks)
                {
                    var rTask = _endedTasks.Dequeue();
                    _knownTasks.Remove(rTask.TaskID);
                }

                _endedTasks.Enqueue(sender);
            }
        }

        public static TaskBase GetTaskById(int taskId)
        {
            lock (_knownTasks)
            {
                if (_knownTasks.TryGetValue(taskId, out var task))
                {
                    return task;
                }
                return null;
            }
        }

        public static TaskBase[] GetAllKnownTasks()
        {
            lock (_knownTasks)
                return _knownTasks.Values.ToArray();
        }
    }
}
