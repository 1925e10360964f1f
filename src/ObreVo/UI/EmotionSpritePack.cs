/*
 * Picks an actor's sprite for an emotion. A null emotion, or one without an entry, gets
 * defaultSprite. If an emotion is listed twice, the first entry wins.
 */
using ObreVo.Models;
using UnityEngine;

namespace ObreVo.UI
{
    /// <summary>
    /// An actor's sprite for each emotion; emotions not listed get the default sprite.
    /// </summary>
    [CreateAssetMenu(fileName = "EmotionSpritePack", menuName = "ObreVo/Actor/EmotionSpritePack")]
    public class EmotionSpritePack : ScriptableObject
    {
        public Sprite defaultSprite;
        public EmotionSprite[] emotionSprites = new EmotionSprite[0];

        public Sprite GetEmotionSprite(EmotionModel emotion)
        {
            if (emotion == null)
                return defaultSprite;

            foreach (EmotionSprite emotionSprite in emotionSprites)
            {
                if (emotionSprite.emotion == emotion)
                    return emotionSprite.sprite;
            }

            // An empty emotionSprites array also ends up here.
            return defaultSprite;
        }
    }
}
