/*
 * Emotion asset that holds only a string tag.
 */
using UnityEngine;

namespace ObreVo.Models
{
    [CreateAssetMenu(fileName = "EmotionModel", menuName = "ObreVo/Emotion")]
    public class EmotionModel:ScriptableObject
    {
        public string tag;
    }
}
