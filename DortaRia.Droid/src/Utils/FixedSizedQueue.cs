using System.Collections.Generic;

namespace DortaRia.Droid.Utils
{
    /// <summary>
    /// Queue that drops the oldest item when an Enqueue pushes Count past maxQueueSize. Only
    /// Enqueue is locked, and calls through a Queue&lt;T&gt; reference bypass it.
    /// </summary>
    public class FixedSizedQueue<T> : Queue<T>
    {
        private readonly object syncRoot = new object();
        private readonly int maxQueueSize;

        public FixedSizedQueue(int maxQueueSize)
        {
            this.maxQueueSize = maxQueueSize;
        }

        public new void Enqueue(T item)
        {
            lock (syncRoot)
            {
                base.Enqueue(item);
                if (Count > maxQueueSize)
                {
                    Dequeue();
                }
            }
        }
    }
}
