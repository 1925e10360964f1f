// Stand-in for AsyncAwaitUtil's IEnumeratorAwaitExtensions: awaiting Unity yield instructions and coroutines; continuations run on the host's frame loop.
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// GetResult returns nothing for every awaiter in this stub, whereas AsyncAwaitUtil's awaiters for
/// an AsyncOperation, a WWW or an IEnumerator hand back the operation, the WWW or the coroutine's
/// last yielded value.
/// </summary>
public static class IEnumeratorAwaitExtensions
{
    public static CoroutineAwaiter GetAwaiter(this WaitForSeconds instruction) => new CoroutineAwaiter(Wrap(instruction));

    public static CoroutineAwaiter GetAwaiter(this WaitForEndOfFrame instruction) => new CoroutineAwaiter(Wrap(instruction));

    public static CoroutineAwaiter GetAwaiter(this AsyncOperation instruction) => new CoroutineAwaiter(instruction.isDone ? null : Wrap(instruction));

    // WWW reads at once here, so this usually completes immediately.
    public static CoroutineAwaiter GetAwaiter(this WWW www) => new CoroutineAwaiter(www.isDone ? null : WaitUntilDone(www));

    public static CoroutineAwaiter GetAwaiter(this IEnumerator coroutine) => new CoroutineAwaiter(coroutine);

    private static IEnumerator Wrap(object instruction)
    {
        yield return instruction;
    }

    private static IEnumerator WaitUntilDone(WWW www)
    {
        while (!www.isDone)
            yield return null;
    }

    public sealed class CoroutineAwaiter : INotifyCompletion
    {
        private Action _continuation;
        private Exception _error;

        // Starts the routine at once, as StartCoroutine would, on the host's coroutine scheduler.
        internal CoroutineAwaiter(IEnumerator routine)
        {
            if (routine == null)
            {
                IsCompleted = true;
                return;
            }
            Coroutines.Start(routine, null, Complete);
        }

        public bool IsCompleted { get; private set; }

        public void GetResult()
        {
            if (_error != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(_error).Throw();
        }

        public void OnCompleted(Action continuation)
        {
            if (IsCompleted)
                continuation();
            else
                _continuation = continuation;
        }

        private void Complete(Exception error)
        {
            IsCompleted = true;
            _error = error;
            Action continuation = _continuation;
            _continuation = null;
            continuation?.Invoke();
        }
    }
}
