/*
 * Speaker view driven by ActorSystem's events: InitActor must come before ChangeEmotion, which
 * looks the sprite up in that actor's emotions.
 */
using DG.Tweening;
using ObreVo.Models;
using UnityEngine;

namespace ObreVo.Novel.UI
{
    /// <summary>
    /// A speaker on screen: the portrait in the line's emotion and the text block.
    /// </summary>
    public class ActorNovelView : MonoBehaviour
    {
        public SpriteRenderer portrait;
        public TextBlock textBlock;
        public float fadeDuration = 0.2f;

        private ActorSingle _actor;

        public void InitActor(ActorSingle actor)
        {
            _actor = actor;
        }

        public void ChangeEmotion(EmotionModel emotion)
        {
            portrait.sprite = _actor.emotions.GetEmotionSprite(emotion);
        }

        public Tween Show()
        {
            // The object is activated first so the fade-in can be seen; Hide deactivates it only
            // once its fade-out completes.
            gameObject.SetActive(true);
            return portrait.DOFade(1f, fadeDuration);
        }

        public Tween Hide()
        {
            return portrait.DOFade(0f, fadeDuration).OnComplete(() => gameObject.SetActive(false));
        }
    }
}
