/*
 * Wraps a synchronous callback as a novel event that completes as soon as the callback returns.
 */
using System.Threading.Tasks;

namespace ObreVo.Novel.Events
{
    public class ActionEvent : NovelEvent
    {
        public delegate void ActionEventDelegate();
        
        private ActionEventDelegate _action;

        public void Construct(ActionEventDelegate action)
        {
            _action = action;
        }
        
        public override Task InvokeAsync()
        {
            // Throws if Construct was never called, since the delegate is still null.
            _action.Invoke();
            return Task.CompletedTask;
        }
    }
}
