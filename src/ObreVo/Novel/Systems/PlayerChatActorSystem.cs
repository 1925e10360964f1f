/*
 * Accepts a step only when it has no choices, the actor is valid, and save data holds a non-empty
 * chatTag.
 */
namespace ObreVo.Novel.Systems
{
    public class PlayerChatActorSystem : ActorSystem
    {
        public override bool IsValidStory()
        {
            return !story.isHaveChoices &&
                   IsValidActor() &&
                   !string.IsNullOrEmpty(story.saveData.chatTag);
        }
    }
}
