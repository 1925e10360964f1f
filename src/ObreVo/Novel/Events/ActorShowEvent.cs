/*
 * Shows the actor view set by Construct and completes when Show finishes.
 */
using System.Threading.Tasks;
using Engine.Unity.Core.Asyncs;

namespace ObreVo.Novel.Events
{
    public class ActorShowEvent : ActorViewEvent
    {
        public override async Task InvokeAsync()
        {
            await actorView.Show();
        }
    }
}
