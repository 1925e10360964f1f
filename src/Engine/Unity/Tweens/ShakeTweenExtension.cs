using DG.Tweening;
using UnityEngine;

namespace Engine.Unity.Tweens
{
    public static class ShakeTweenExtension
    {
        /// <summary>
        /// Softer DOShakePosition: vibrato eased moves to offsets within strength, then a move back
        /// to the start, all of equal length. Offsets swing from side to side; randomness (0..180,
        /// as in DOShakePosition) blends them towards fully random points. fadeOut shrinks them
        /// towards the end, snapping rounds them to whole units.
        /// </summary>
        public static Tween DOShakeSoftPosition(this Transform target, float duration, Vector3 strength,
            int vibrato, float randomness, bool snapping, bool fadeOut)
        {
            Vector3 startPosition = target.localPosition;
            int steps = Mathf.Max(1, vibrato);
            float stepDuration = duration / (steps + 1);
            float spread = Mathf.Clamp01(randomness / 180f);

            Sequence sequence = DOTween.Sequence();
            for (int i = 0; i < steps; i++)
            {
                float side = i % 2 == 0 ? 1f : -1f;
                float fade = fadeOut ? 1f - (float)i / steps : 1f;
                Vector3 offset = new Vector3(
                    strength.x * Mathf.Lerp(side, Random.Range(-1f, 1f), spread),
                    strength.y * Mathf.Lerp(side, Random.Range(-1f, 1f), spread),
                    strength.z * Mathf.Lerp(side, Random.Range(-1f, 1f), spread)) * fade;

                if (snapping)
                    offset = new Vector3(Mathf.Round(offset.x), Mathf.Round(offset.y), Mathf.Round(offset.z));

                sequence.Append(target.DOLocalMove(startPosition + offset, stepDuration).SetEase(Ease.InOutSine));
            }
            sequence.Append(target.DOLocalMove(startPosition, stepDuration).SetEase(Ease.InOutSine));

            return sequence;
        }
    }
}
