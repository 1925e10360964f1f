/*
 * A manually completed awaitable. Awaiting it calls GetAwaiter, which returns the same object,
 * then checks IsCompleted, stores the continuation through OnCompleted, and reads GetResult after
 * resuming. Complete stores the result and marks the state done before passing the continuation to
 * the shared AsyncScheduler.
 */
using System;
using System.Runtime.CompilerServices;

namespace Engine.Core.Asyncs
{
    /// <summary>
    /// Variant with no result value; Complete() passes Void.Empty as the result.
    /// </summary>
    public class AsyncState : AsyncState<Void>
    {
        public void Complete()
        {
            Complete(Void.Empty);
        }
    }

    public class AsyncState<T> : IAsyncAwaiter<T>, INotifyCompletion
    {
        private bool _completed;
        private T _result;
        private Action _continuation;

        public AsyncState()
        {
        }

        private AsyncScheduler _scheduler => AsyncScheduler.Instance;

        public void Complete(T result)
        {
            _result = result;
            _completed = true;
            // The continuation goes to the scheduler instead of being called here. The field is
            // then cleared so a finished state no longer holds it.
            _scheduler.Schedule(_continuation);
            _continuation = null;
        }

        public bool IsCompleted => _completed;

        public IAsyncAwaiter<T> GetAwaiter()
        {
            return this;
        }

        public T GetResult()
        {
            return _result;
        }

        public void OnCompleted(Action continuation)
        {
            // Only one continuation is kept, and a later call replaces an earlier one.
            _continuation = continuation;
        }
    }
}
