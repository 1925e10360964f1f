/*
 * Accepts any story step that offers choices; otherwise it accepts the step only when IsValidActor
 * passes.
 */
using ObreVo.Novel.Systems.Commands.Inquire;
using ObreVo.Novel.UI.Controllers;

namespace ObreVo.Novel.Systems
{
    public class PlayerActorSystem : ActorSystem
    {

        public override bool IsValidStory()
        {
            
            if (story.isHaveChoices)
            {
                return true;
            }

            return IsValidActor();
        }
    }
}
