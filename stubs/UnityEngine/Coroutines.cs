// Part of the Unity engine stand-in: the coroutine scheduler (yield null, WaitForSeconds, WaitForEndOfFrame, AsyncOperation, nested IEnumerator).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Coroutines
    {
        private static readonly List<Coroutine> s_running = new List<Coroutine>();
        private static readonly Predicate<Coroutine> s_isDone = c => c.done;

        // Runs the first step at once, as Unity does.
        internal static Coroutine Start(IEnumerator routine, MonoBehaviour owner, Action<Exception> onDone = null)
        {
            // No check for an inactive owner here; Unity refuses to start a coroutine on an
            // inactive GameObject and logs an error.
            var c = new Coroutine { owner = owner, onDone = onDone };
            c.stack.Push(routine ?? throw new ArgumentNullException(nameof(routine)));
            s_running.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine c in s_running)
            {
                if (c.owner == (object)owner)
                    c.done = true;
            }
        }

        internal static void Clear() => s_running.Clear();

        internal static void Step(bool endOfFrame)
        {
            int count = s_running.Count;
            for (int i = 0; i < count; i++)
            {
                Coroutine c = s_running[i];
                if (c.done)
                    continue;
                if ((object)c.owner != null && (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy))
                {
                    c.done = true;
                    continue;
                }
                if ((c.waitingFor is WaitForEndOfFrame) == endOfFrame && Ready(c))
                    Advance(c);
            }
            s_running.RemoveAll(s_isDone);
        }

        private static bool Ready(Coroutine c)
        {
            if (c.waitingFor is WaitForEndOfFrame)
                return true;
            if (Time.frameCount <= c.yieldFrame)
                return false;
            switch (c.waitingFor)
            {
                case WaitForSeconds _:
                    return Time.time >= c.resumeTime;
                case AsyncOperation op:
                    return op.isDone;
                case Coroutine other:
                    return other.done;
                default:
                    return true;
            }
        }

        private static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    c.error = e;
                    if (c.onDone == null)
                        Debug.LogException(e);
                    Finish(c);
                    return;
                }
                if (!moved)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0)
                    {
                        Finish(c);
                        return;
                    }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    c.stack.Push(nested);
                    continue;
                }
                c.waitingFor = current;
                c.yieldFrame = Time.frameCount;
                if (current is WaitForSeconds wait)
                    c.resumeTime = Time.time + wait.seconds;
                return;
            }
        }

        private static void Finish(Coroutine c)
        {
            c.done = true;
            if (c.onDone != null)
                Lifecycle.Call(() => c.onDone(c.error));
        }
    }
}
