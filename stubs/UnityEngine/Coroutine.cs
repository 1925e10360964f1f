// Stand-in for UnityEngine.Coroutine (Unity engine), for running the game headless.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal MonoBehaviour owner;
        internal object waitingFor;
        internal int yieldFrame;
        internal float resumeTime;
        internal bool done;
        // Set for coroutines run by an await: called once when finished, and errors go to the awaiter.
        internal Action<Exception> onDone;
        internal Exception error;

        internal Coroutine()
        {
        }
    }
}
