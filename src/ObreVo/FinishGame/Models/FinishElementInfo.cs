/*
 * Describes one finish card: its good or bad result, title, boy and girl descriptions, actor with
 * emotion, and a list of ink-variable conditions that decide whether the card applies.
 */
using Engine.Unity.Models;
using ObreVo.Models;
using System.Collections.Generic;
using UnityEngine;

namespace ObreVo.FinishGame.Models
{
    [CreateAssetMenu(fileName = "FinishElementInfo", menuName = "ObreVo/Finish/Element Info")]
    public class FinishElementInfo : ScriptableObject
    {
        [Header("Result")]
        public ResultType resultType;

        [Header("Text")]
        [TextArea]
        public string title;
        [Header("Decription")]
        [TextArea]
        public string descriptionBoy;
        [TextArea]
        public string descriptionGirl;

        [Header("Actor")]
        public ActorModelBase actor;
        public EmotionModel emotion;

        [Header("Condition")]
        public ConditionElement[] conditionElements;

        /// <summary>
        /// Every condition must hold, and an empty condition list returns true.
        /// </summary>
        public bool ConditionIsFits(Dictionary<string, object> inkVariables)
        {
            for (int i = 0; i < conditionElements.Length; i++)
            {
                ConditionElement conditionElement = conditionElements[i];
                // The key is the ScriptableValue asset's name. A missing key throws
                // KeyNotFoundException, and a value that isn't a boxed int throws
                // InvalidCastException.
                int inkValue = (int)inkVariables[conditionElement.inkVariable.name];
                // Only 1 reads as true; 0, 2 or -1 all read as false.
                bool boolValue = inkValue == 1;
                if (conditionElement.expectedValue != boolValue)
                {
                    return false;
                }
            }

            return true;
        }

        public string GetDescription(PlayerGender gender)
        {
            // For a girl player, a null or empty girl description falls back to the boy text.
            if(gender == PlayerGender.Girl && !string.IsNullOrEmpty(descriptionGirl))
            {
                return descriptionGirl;
            }

            return descriptionBoy;
        }
    }

    [System.Serializable]
    public class ConditionElement
    {
        public ScriptableValue inkVariable;
        public bool expectedValue;
    }
}
