using System.Collections.Generic;
using ObreVo.Novel.Events;
using UnityEngine;

namespace ObreVo.Novel.Systems
{
    /// <summary>
    /// A system that holds the story step only while it is valid for it. When a stronger state is
    /// valid on the same step (a choice over the tap wait), this one gives the step up.
    /// </summary>
    public abstract class StateSystem : NovelEventSystem
    {
        [Header("State")]
        public List<StateSystem> strongerStates = new List<StateSystem>();

        protected bool isActiveState { get; private set; }

        public abstract bool IsValidStory();

        public override void Prepare()
        {
            base.Prepare();
            isActiveState = IsValidStory() && !strongerStates.Exists(state => state.IsValidStory());
        }

        /// <summary>
        /// An inactive state keeps none of the events it parses.
        /// </summary>
        protected override void AddEvent(NovelEvent novelEvent)
        {
            if (isActiveState)
            {
                base.AddEvent(novelEvent);
            }
        }
    }
}
