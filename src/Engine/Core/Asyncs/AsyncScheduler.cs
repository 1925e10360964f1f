/*
 * Collects continuations and runs them in batches whenever Invoke is called, and one shared static
 * instance is available to all callers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Engine.Core.Asyncs
{
    public class AsyncScheduler
    {
        private static AsyncScheduler _instance = new AsyncScheduler();

        private List<Action> _invokes = new List<Action>();
        private List<Action> _actions = new List<Action>();

        public AsyncScheduler()
        {
        }

        public static AsyncScheduler Instance => _instance;

        public void Schedule(Action continuation)
        {
            if (continuation == null)
            {
                Debug.LogError("Null continuation");
                return;
            }

            _actions.Add(continuation);
        }

        public void Clear()
        {
            _actions.Clear();
        }

        public void Invoke()
        {
            // Each pass copies the pending actions into a second list and clears the pending list
            // before running them. Continuations scheduled during a pass therefore run in the next
            // pass of this same call, and an action that always reschedules itself keeps this loop
            // from ending.
            while (_actions.Count > 0)
            {
                foreach (var action in _actions)
                {
                    _invokes.Add(action);
                }

                _actions.Clear();

                foreach (var action in _invokes)
                {
                    action.Invoke();
                }

                _invokes.Clear();
            }
        }
    }
}
