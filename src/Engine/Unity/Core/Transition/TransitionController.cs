using DG.Tweening;
using Engine.Unity.Graphics;
using UnityEngine;

namespace Engine.Unity.Core.Transition
{
    /// <summary>
    /// Full-screen fade: Begin fades the cover in until the view is hidden, Finish fades it out
    /// and deactivates it. Fade is the only type, so the type does not change the animation.
    /// </summary>
    public class TransitionController : MonoBehaviour, ITransitionController
    {
        [Header("View")]
        public SpriteRenderer fadeSprite;

        [Header("Animation")]
        public float duration = 0.5f;

        private Tween _tween;

        private void Awake()
        {
            Clear();
        }

        public Tween Begin(TransitionType type)
        {
            // Killing without completing leaves the cover at its current alpha, so the fade
            // continues from there.
            _tween.Kill();
            fadeSprite.gameObject.SetActive(true);
            _tween = fadeSprite.DOFade(1, duration);
            return _tween;
        }

        public Tween Finish(TransitionType type)
        {
            _tween.Kill();
            _tween = fadeSprite.DOFade(0, duration).OnComplete(Clear);
            return _tween;
        }

        public void Reset(TransitionType type)
        {
            _tween.Kill();
            Clear();
        }

        private void Clear()
        {
            fadeSprite.SetAlpha(0);
            fadeSprite.gameObject.SetActive(false);
        }
    }
}
