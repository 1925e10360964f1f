/*
 * External function asset that changes an integer ink variable by a delta, passing the result
 * through relPointsInfo.relationRange.Clamp.
 */
using Ink.Runtime;
using UnityEngine;

namespace ObreVo.Novel.Models
{
    public class RelPointsFunction : InkExternalFunction
    {
        public RelPointsInfo relPointsInfo;
        
        public override void BindFunction(Story story)
        {
        }

        /// <summary>
        /// The variable must already hold an integer, or the cast fails; the clamped value is
        /// written back to the story.
        /// </summary>
        public void ChangeRelPoints(Story story, string varName, int valueChange)
        {
            var value = (int)story.variablesState[varName];

            value += valueChange;

            value = relPointsInfo.relationRange.Clamp(value);

            story.variablesState[varName] = value;
        }
    }
}
