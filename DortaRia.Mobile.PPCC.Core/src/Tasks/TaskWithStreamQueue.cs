/*
 * Queue of tasks worked off one at a time. Add appends a task and gives it the queued status, and
 * reading CurrentTask moves the head of the list into the current slot. CloseCurrentTask or
 * CloseTask then ends a task with a given status, closes its stream if asked and raises
 * TaskClosed. The current task is held outside QueuedTasks, so Count and Peek add it back in at
 * position 0. All changes to the list and the current slot lock QueuedTasks, which SyncRoot
 * exposes so callers can make several calls act as one.
 */
using System;
using System.Collections.Generic;
using DortaRia.Common.MobileLogging;
using System.Linq;
using DortaRia.Mobile.Ppcc.Core.FileTransfer;
using DortaRia.Mobile.Ppcc.Core.Helper;

namespace DortaRia.Mobile.Ppcc.Core.Tasks
{
    public abstract class TaskWithStreamQueue : ITaskQueue
    {
        public event TaskQueueEvent TaskAdded = (a, b) => { };
        public event TaskQueueEvent TaskClosed = (a, b) => { };

        /// <summary>
        /// Status values given by the subclass: _forQueued is set on Add, _forCanceled ends a
        /// queued task that is aborted.
        /// </summary>
        private readonly int _forQueued;
        private readonly int _forCanceled;

        public TaskWithStreamQueue(int forQueued, int forCanceled)
        {
            _forQueued = forQueued;
            _forCanceled = forCanceled;
        }

        protected readonly List<ITask> QueuedTasks = new List<ITask>();

        private ITask _currentTask;

        public object SyncRoot => QueuedTasks;

        public void Add(ITask task)
        {
            if (task == null) return;

            lock (QueuedTasks)
            {
                // A task that is already current or already queued is not added a second time.
                if (task == _currentTask || QueuedTasks.Contains(task))
                    return;

                // An upload is refused when a queued upload has the same server file name and the
                // same UploadAfterPpccRestarts flag; only queued tasks are compared, not the
                // current one.
                if (task is TaskUpload newUploadTask && QueuedTasks.Any(t => t is TaskUpload tu &&
                        tu.FileNameOnServer == newUploadTask.FileNameOnServer && tu.UploadAfterPpccRestarts == newUploadTask.UploadAfterPpccRestarts))
                {
                    Log.Trace("Duplicate file not added: " + newUploadTask.FileNameOnServer, LogCategory.ServerCommunication);
                    return;
                }

                QueuedTasks.Add(task);
                // The Status setter raises StatusChanged when the value differs from the old one.
                task.Status = _forQueued;
                task.QueuedEnvironmentTick = PpccEnvironment.GetTickCount64();
                TaskAdded(this, task);
            }
        }

        public void AbortAndRemoveIfQueued(ITask task)
        {
            if (task == null) return;

            lock (QueuedTasks)
            {
                // The running task is only told to abort and stays current, so the code processing
                // it must still close it. A queued task is aborted and closed at once with the
                // canceled status.
                if (task == _currentTask)
                    task.Abort();
                else
                {
                    task.Abort();
                    CloseTask(task, _forCanceled);
                }
            }
        }

        /// <summary>
        /// Removes a task from the queue. There will be no status-change or closing of the stream.
        /// </summary>
        /// <param name="task"></param>
        public void Detach(ITask task)
        {
            if (task == null) return;

            lock (QueuedTasks)
            {
                if (task == _currentTask)
                    _currentTask = null;
                else
                    QueuedTasks.Remove(task);
            }
        }

        public void MoveCurrentTaskToListEnd()
        {
            // _currentTask is checked before the lock is taken. If the task is already in the
            // list, the current slot is left unchanged.
            if (_currentTask == null) return;
            lock (QueuedTasks)
            {
                if (!QueuedTasks.Contains(_currentTask))
                {
                    QueuedTasks.Add(_currentTask);
                    _currentTask = null;
                }
            }
        }

        public void AttachAtListEnd(ITask task)
        {
            if (task == null) return;

            lock (QueuedTasks)
            {
                if (task != _currentTask && !QueuedTasks.Contains(task))
                    QueuedTasks.Add(task);
            }
        }

        public ITask Peek(int pos)
        {
            lock (QueuedTasks)
            {
                if (_currentTask != null)
                {
                    if (pos == 0)
                        return _currentTask;
                    pos--;
                }

                // Position 0 is the current task if there is one, otherwise the head of the queue.
                // E.g. with a current task and two queued tasks, Peek(2) returns the second queued
                // task; a position out of range throws from the list indexer.
                return QueuedTasks[pos];
            }
        }

        public int Count
        {
            get
            {
                lock (QueuedTasks)
                {
                    var c = QueuedTasks.Count;
                    if (_currentTask != null)
                        c++;

                    return c;
                }
            }
        }

        public abstract bool HasImportantTasksToProcess { get; }

        /// <summary>
        /// Reading this property has a side effect: when no task is current it promotes the head of
        /// the queue, so even a plain query takes the next task off the queue.
        /// </summary>
        public ITask CurrentTask
        {
            get
            {
                lock (QueuedTasks)
                {
                    if (_currentTask == null && QueuedTasks.Count > 0)
                    {
                        _currentTask = QueuedTasks[0];
                        QueuedTasks.RemoveAt(0);
                    }

                    return _currentTask;
                }
            }
        }

        public void CloseCurrentTask(int endStatus)
        {
            ITask task;
            lock (QueuedTasks)
            {
                if (_currentTask == null)
                    return;

                // The slot is cleared under the lock, but DoClosing runs after it, so status and
                // TaskClosed handlers run without the queue locked.
                task = _currentTask;
                _currentTask = null;
            }

            DoClosing(task, endStatus);
        }

        public void CloseTask(ITask task, int endStatus)
        {
            if (task == null) return;

            lock (QueuedTasks)
            {
                // Unlike CloseCurrentTask, this runs DoClosing while the lock is still held.
                QueuedTasks.Remove(task);
                DoClosing(task, endStatus);

                //Sonderfall testweise:
                if (_currentTask == task)
                    _currentTask = null;
            }
        }

        private void DoClosing(ITask task, int endStatus)
        {
            // Errors from closing the stream are logged and swallowed, so the task still gets its
            // end status and TaskClosed is still raised.
            if (task is ITaskWithStream taskWithStream)
            {
                if (taskWithStream.CloseStream)
                {
                    try
                    {
                        taskWithStream.DoCloseStream();
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex);
                    }
                }
            }

            // SetStatusEnded only logs an error for a status that is not an ended one; TaskClosed
            // is raised either way.
            task.SetStatusEnded(endStatus);
            TaskClosed(this, task);
        }
    }
}
