/*
 * Base for novel events, where Initialize stores the type model, Prepare raises onStart, and
 * subclasses supply the awaited work.
 */
using System;
using System.Threading.Tasks;

namespace ObreVo.Novel.Events
{
    public abstract class NovelEvent
    {
        public NovelEventTypeModel eventModel { get; private set; }

        /// <summary>
        /// The empty default delegate keeps onStart() callable with no subscribers.
        /// </summary>
        public event Action onStart = delegate { };

        public void Initialize(NovelEventTypeModel model)
        {
            eventModel = model;
        }
        
        public virtual void Prepare()
        {
            onStart();
        }

        public abstract Task InvokeAsync();

        public async void InvokeWithoutAwait()
        {
            await InvokeAsync();
        }
    }
}
