/*
 * Switch system whose active state follows whether the configured long tag event is present.
 */
using ObreVo.Models;

namespace ObreVo.Novel.Systems
{
    public abstract class LongEventSystem : SwitchEventSystem
    {
        [UnityEngine.Header("Tag")]
        public StringModel longTagEvent;

        protected override bool ValidateActive()
        {
            return IsHasLongTagEvent(longTagEvent);
        }
    }
}
