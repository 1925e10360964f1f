/*
 * Fills a result card from a finish element. The result type picks the line colour and smile
 * sprite, the texts come from the model, and the actor sprite is the model's emotion for the
 * gender-specific actor.
 */
using ObreVo.FinishGame.Models;
using ObreVo.Models;
using UnityEngine;

namespace ObreVo.FinishGame.UI
{
    public class FinishUIElement : MonoBehaviour
    {
        [Header("Fill sprite")]
        public SpriteRenderer fillLineSprite;

        [Header("Text")]
        public TMPro.TextMeshPro titleText;
        public TMPro.TextMeshPro descriptionText;

        [Header("Sprites")]
        public SpriteRenderer actorSprite;
        public SpriteRenderer smileSprite;

        [Header("Smile")]
        public ElementInfo goodInfo;
        public ElementInfo badInfo;

        public void Init(FinishElementInfo model, PlayerGender gender)
        {
            // Colour and smile both come from this one ElementInfo, so they always match the
            // result type.
            ElementInfo info = GetInfo(model.resultType);
            fillLineSprite.color = info.color;
            titleText.text = model.title;
            descriptionText.text = model.GetDescription(gender);
            ActorSingle actorSingle = model.actor.GetByGender(gender);
            actorSprite.sprite = actorSingle.emotions.GetEmotionSprite(model.emotion);
            smileSprite.sprite = info.smile;
        }

        /// <summary>
        /// Good and Bad map to the two serialized infos; any other ResultType value gives null.
        /// </summary>
        private ElementInfo GetInfo(ResultType type)
        {
            if (type == ResultType.Good)
            {
                return goodInfo;
            }
            else if (type == ResultType.Bad)
            {
                return badInfo;
            }

            return null;
        }
    }

    [System.Serializable]
    public class ElementInfo
    {
        public Sprite smile;
        public Color color;
    }
}
