/*
 * Holds an ordered list of candidate finish elements plus a fallback. It returns the first
 * candidate whose conditions all match the given ink variables, or the fallback if none match.
 */
using ObreVo.Models;
using ObreVo.Systems;
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace ObreVo.FinishGame.Models
{
    [CreateAssetMenu(fileName = "FinishElementContainer", menuName = "ObreVo/Finish/Element Container")]
    public class FinishElementContainer : ScriptableObject
    {
        [Header("Elements")]
        public FinishElementInfo[] elements;

        public FinishElementInfo defaultElement;

        public FinishElementInfo GetElement(Dictionary<string, object> inkVariables)
        {
            // Earlier entries win when several match, and an entry with no conditions always
            // matches, so entries after it are never reached.
            for (int i = 0; i < elements.Length; i++)
            {
                FinishElementInfo element = elements[i];
                if (element.ConditionIsFits(inkVariables))
                {
                    return element;
                }
            }

            return defaultElement;
        }
    }
}
