/*
 * Shows and hides a dimming sprite by tweening its alpha, keeping one sequence in _sequence. Show,
 * Hide and ResetElement each kill the running sequence before starting their own. Initialize must
 * run first so _sequence exists when the others kill it.
 */
using DG.Tweening;
using Engine.Unity.Graphics;
using UnityEngine;

namespace Engine.Unity.Core.UI
{
    public class BlockRaycastFade : MonoBehaviour
    {

        [Header("View")]
        public SpriteRenderer fadeSprite;

        private Sequence _sequence;

        [Header("Animation")]
        public float fadeAlpha = 0.75f, duration = 0.5f;

        public void Initialize()
        {
            _sequence = DOTween.Sequence();
            fadeSprite.SetAlpha(0);
            gameObject.SetActive(false);
        }

        public Tween Show()
        {
            // Killing without completing stops the previous fade in place, so the new fade starts
            // from the current alpha.
            _sequence.Kill(false);
            gameObject.SetActive(true);
            _sequence = DOTween.Sequence();
            _sequence.Append(fadeSprite.DOFade(fadeAlpha, duration));
            return _sequence;
        }

        public Tween Hide()
        {
            _sequence.Kill(false);
            _sequence = DOTween.Sequence();
            _sequence.Append(fadeSprite.DOFade(0, duration))
                .AppendCallback(() => gameObject.SetActive(false));
            return _sequence;
        }

        public void ResetElement()
        {
            _sequence.Kill(false);
            // This fade is stored in _sequence, so a later Show stops it.
            _sequence = DOTween.Sequence().Append(fadeSprite.DOFade(0,duration));
            gameObject.SetActive(false);
        }
    }
}
