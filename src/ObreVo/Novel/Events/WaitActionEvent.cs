using System.Threading.Tasks;
using Engine.Core.Asyncs;

namespace ObreVo.Novel.Events
{
    /// <summary>
    /// Holds the events after it until its owner completes the state.
    /// </summary>
    public class WaitActionEvent : NovelEvent
    {
        private AsyncState _state;

        public void Construct(AsyncState state)
        {
            _state = state;
        }

        public override async Task InvokeAsync()
        {
            await _state;
        }
    }
}
