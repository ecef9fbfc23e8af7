using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ELTADOR.CoPilot.Central.Business
{
    /// <summary>
    /// Helper class for maintaining a queue in a synchronized manner
    /// </summary>
    public class CentralQueue
    {
        /// <summary>
        /// Static, so every CentralQueue instance shares this one lock.
        /// </summary>
        private static readonly object _syncLock = new object();
        private List<IQueuedProcess> _queue;

        /// <summary>
        /// Public delegate fields, not events, so any caller can replace or invoke them.
        /// </summary>
        public EventHandler Enqueued;
        public EventHandler Dequeued;

        public int Count
        {
            get
            {
                return _queue.Count;
            }
        }

        public ReadOnlyCollection<IQueuedProcess> Items
        {
            get
            {
                ReadOnlyCollection<IQueuedProcess> result;

                lock (_syncLock)
                {
                    // AsReadOnly wraps a copy of the list taken under the lock, so later changes
                    // do not show through and enumeration outside the lock is safe.
                    result = new List<IQueuedProcess>(_queue).AsReadOnly();
                }

                return result;
            }
        }

        public CentralQueue()
        {
            _queue = new List<IQueuedProcess>();
        }

        public void Clear()
        {
            lock (_syncLock)
            {
                _queue.Clear();
            }
        }

        public bool Contains(IQueuedProcess item)
        {
            bool result = false;

            lock (_syncLock)
            {
                // Matches on Name, Action and Size, so two distinct jobs with equal values count
                // as present. item must not be null.
                result = _queue.Exists(delegate(IQueuedProcess q)
                {
                    return q.Name == item.Name &&
                            q.Action == item.Action &&
                            q.Size == item.Size;
                });
            }

            return result;
        }

        /// <summary>
        /// Returns the first object in the queue, and removes it.
        /// </summary>
        public IQueuedProcess Dequeue()
        {
            // Returns null on an empty queue. Dequeued is still raised then.
            IQueuedProcess result = null;

            lock (_syncLock)
            {
                if (_queue.Count > 0)
                {
                    result = _queue[0];
                    _queue.RemoveAt(0);
                }
            }

            OnDequeue();

            return result;
        }

        public void Enqueue(IQueuedProcess o)
        {
            lock (_syncLock)
            {
                _queue.Add(o);
            }

            // Raised after the lock is released, so handlers run without holding it.
            OnEnqueue();
        }

        /// <summary>
        /// Returns the first object, but does not remove it.
        /// </summary>
        public IQueuedProcess Peek()
        {
            IQueuedProcess result = null;

            lock (_syncLock)
            {
                if (_queue.Count > 0)
                {
                    result = _queue[0];
                }
            }

            return result;
        }

        /// <summary>
        /// Removes the first occurence of the specified object
        /// from the queue.
        /// </summary>
        /// <param name="o">The IQueuedProcess object to remove</param>
        /// <returns>True if the specified object is removed successfully, 
        /// false otherwise</returns>
        public bool Remove(IQueuedProcess o)
        {
            bool result = false;

            lock (_syncLock)
            {
                // Uses the list's equality, unlike Contains, which compares Name, Action and Size.
                result = _queue.Remove(o);
            }

            return result;
        }

        public void Remove(int index)
        {
            lock (_syncLock)
            {
                // Throws for an index outside 0 to Count - 1.
                _queue.RemoveAt(index);
            }
        }

        public void OnEnqueue()
        {
            EventHandler handler = Enqueued;
            if (handler != null)
            {
                Enqueued(this, EventArgs.Empty);
            }
        }

        public void OnDequeue()
        {
            EventHandler handler = Dequeued;
            if (handler != null)
            {
                Dequeued(this, EventArgs.Empty);
            }
        }
    }
}
