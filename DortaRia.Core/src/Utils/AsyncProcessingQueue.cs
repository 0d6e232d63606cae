/*
 * Runs a caller-supplied action on posted items one at a time, in posting order, on a thread-pool
 * task. Post enqueues the item and then starts a worker unless one is already running. The
 * _processing flag, read and written under a lock on the instance, keeps at most one worker
 * draining the queue at once. Exceptions from the action are logged and the worker moves on to the
 * next item.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using DortaRia.Common.MobileLogging;

namespace DortaRia.Core.Utils
{
    public class AsyncProcessingQueue<T>
    {
       
        private readonly ConcurrentQueue<T> _items = new ConcurrentQueue<T>();
        private readonly Action<T> _action;
        private bool _processing;

        public AsyncProcessingQueue(Action<T> action)
        {
            _action = action;
        }

        public void Post(T item)
        {
            _items.Enqueue(item);
            StartProcessing();
        }

        private void StartProcessing()
        {
            lock (this)
            {
                if (_processing)
                {
                    return;
                }

                _processing = true;
            }
            Task.Run(() =>
            {
                while (true)
                {
                    if (_items.TryDequeue(out T item))
                    {
                        try
                        {
                            _action(item);
                        }
                        catch (Exception e)
                        {
                            Log.Error(e);
                        }
                    }
                    else
                    {
                        // The emptiness check is repeated under the lock so an item enqueued after
                        // the failed dequeue is not stranded: either this worker sees it and keeps
                        // looping, or Post's StartProcessing runs after the flag is cleared and
                        // starts a new worker.
                        lock (this)
                        {
                            if (_items.IsEmpty)
                            {
                                _processing = false;
                                break;
                            }
                        }
                    }
                }
            });
        }
    }
}
