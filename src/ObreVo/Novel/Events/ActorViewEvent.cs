/*
 * Base for events acting on a single actor view, which Construct must set before invocation.
 */
using ObreVo.Novel.UI;

namespace ObreVo.Novel.Events
{
    public abstract class ActorViewEvent : NovelEvent
    {
        public ActorNovelView actorView;

        public void Construct(ActorNovelView actorView)
        {
            this.actorView = actorView;
        }
    }
}
