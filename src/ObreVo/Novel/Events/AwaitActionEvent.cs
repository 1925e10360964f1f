/*
 * Wraps a task-returning callback as a novel event whose completion follows that task.
 */
using System.Threading.Tasks;

namespace ObreVo.Novel.Events
{
    public class AwaitActionEvent : NovelEvent
    {
        public delegate Task ActionEventDelegate();
        
        private ActionEventDelegate _action;

        public void Construct(ActionEventDelegate action)
        {
            _action = action;
        }
        
        public override async Task InvokeAsync()
        {
            // Awaiting here passes any exception from the callback's task to the caller.
            await _action.Invoke();
        }
    }
}
