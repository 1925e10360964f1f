/*
 * Sets the save flag that makes the defender available when the story carries the configured tag
 * event. This happens in Prepare, and ParseEvents does nothing.
 */
using ObreVo.Models;
using UnityEngine;

namespace ObreVo.Novel.Systems
{
    public class DefenderActivateSystem : NovelEventSystem
    {
        public StringModel eventTag;

        public override void ParseEvents()
        {
        }

        public override void Prepare()
        {
            base.Prepare();

            if (IsHasTagEvent(eventTag))
            {
                story.saveData.isDefenderAvailable = true;
            }
        }
    }
}
