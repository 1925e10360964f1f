/*
 * Awaiter contract for `await`: completion flag and typed result, with continuations registered
 * via `INotifyCompletion`.
 */
namespace Engine.Core.Asyncs
{
    using System.Runtime.CompilerServices;

    public interface IAsyncAwaiter<out T> : INotifyCompletion
    {
        bool IsCompleted { get; }
        T GetResult();
    }
}
