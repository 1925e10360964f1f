/*
 * Queues one-shot awaiters under string keys and completes every awaiter queued under a key when
 * that key is invoked. An EventAwaiter wraps an AsyncState. Its Invoke completes the state once
 * and then drops it, so any later call does nothing. Keys for Unity objects are their instance IDs
 * as strings, so they share one key space with plain string IDs.
 */
using UnityEngine;
using System.Collections.Generic;
using Engine.Core.Asyncs;
using Zenject;

namespace Engine.Unity.Core.Asyncs
{
    public class EventAwaiter
    {
        public AsyncState State = new AsyncState();

        public void Invoke()
        {
            if (State == null)
            {
                return;
            }

            State.Complete();
            // Setting State to null makes a repeated Invoke a no-op instead of completing the
            // state twice.
            State = null;
        }
    }

    public class EventAwaiters
    {
        private Dictionary<string, Queue<EventAwaiter>> _awaiters;

        public EventAwaiters()
        {
        }

        private Dictionary<string, Queue<EventAwaiter>> GetAwaiters()
        {
            // The dictionary is created on first use, by either Enqueue or Invoke.
            if (_awaiters == null)
            {
                _awaiters = new Dictionary<string, Queue<EventAwaiter>>();
            }

            return _awaiters;
        }

        public EventAwaiter Enqueue(string eventId)
        {
            var awaiters = GetAwaiters();

            if (!awaiters.ContainsKey(eventId))
            {
                awaiters.Add(eventId, new Queue<EventAwaiter>());
            }

            var queue = awaiters[eventId];
            var eventAwaiter = new EventAwaiter();
            queue.Enqueue(eventAwaiter);
            return eventAwaiter;
        }

        public EventAwaiter Enqueue(UnityEngine.Object unityObj)
        {
            return Enqueue(unityObj.GetInstanceID().ToString());
        }

        /// <summary>
        /// Drains the whole queue, so awaiters enqueued after this call wait for the next Invoke.
        /// An unknown key does nothing.
        /// </summary>
        public void Invoke(string eventId)
        {
            var awaiters = GetAwaiters();
            if (!awaiters.ContainsKey(eventId))
            {
                return;
            }

            var queue = awaiters[eventId];
            while (queue.Count > 0)
            {
                var eventAwaiter = queue.Dequeue();
                eventAwaiter.Invoke();
            }
        }

        public void Invoke(UnityEngine.Object unityObj)
        {
            Invoke(unityObj.GetInstanceID().ToString());
        }
    }
}
