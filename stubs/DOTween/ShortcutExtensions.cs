// Stand-in for DG.Tweening.ShortcutExtensions (DOTween), for running the game headless: the Transform shortcuts.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.ToVector(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, 7, snapping);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.ToVector(target, () => target.localPosition, v => target.localPosition = v, new Vector3(endValue, 0f, 0f), duration, 1, snapping);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.ToVector(target, () => target.localPosition, v => target.localPosition = v, new Vector3(0f, endValue, 0f), duration, 2, snapping);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.ToVector(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        // Fast turns each axis the short way, LocalAxisAdd turns by endValue about the local axes.
        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Quaternion startRotation = default;
            Vector3 start = default, change = default;
            return new TweenerCore<Quaternion, Vector3, QuaternionOptions>(target, duration,
                () =>
                {
                    startRotation = target.localRotation;
                    start = target.localEulerAngles;
                    change = mode == RotateMode.Fast
                        ? new Vector3(ShortAngle(start.x, endValue.x), ShortAngle(start.y, endValue.y), ShortAngle(start.z, endValue.z))
                        : endValue;
                },
                e =>
                {
                    // Modes other than Fast and LocalAxisAdd add endValue to the start Euler
                    // angles here, while DOTween's WorldAxisAdd turns about the world axes.
                    if (mode == RotateMode.LocalAxisAdd)
                        target.localRotation = startRotation * Quaternion.Euler(change * e);
                    else
                        target.localRotation = Quaternion.Euler(start + change * e);
                });
        }

        // A random shake of the local position around where it starts, back there at the end.
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f,
            bool snapping = false, bool fadeOut = true)
        {
            Vector3 start = default;
            Vector3[] points = null;
            return new TweenerCore<Vector3, Vector3[], Vector3ArrayOptions>(target, duration,
                () =>
                {
                    start = target.localPosition;
                    points = ShakePoints(duration, strength, vibrato, randomness, fadeOut);
                },
                e =>
                {
                    // The eased fraction runs along the path start -> points[0] -> ... -> points[n-1] (= start).
                    float f = e * points.Length;
                    int k = Math.Clamp((int)MathF.Floor(f), 0, points.Length - 1);
                    Vector3 from = k == 0 ? Vector3.zero : points[k - 1];
                    Vector3 offset = e >= 1f ? Vector3.zero : from + (points[k] - from) * (f - k);
                    Vector3 p = start + offset;
                    target.localPosition = snapping ? new Vector3(MathF.Round(p.x), MathF.Round(p.y), MathF.Round(p.z)) : p;
                });
        }

        private static float ShortAngle(float from, float to)
        {
            float d = (to - from) % 360f;
            if (d > 180f)
                d -= 360f;
            else if (d < -180f)
                d += 360f;
            return d;
        }

        // Each point swings roughly opposite the previous one (within `randomness` degrees), shrinking when fadeOut; the last is the start.
        private static Vector3[] ShakePoints(float duration, Vector3 strength, int vibrato, float randomness, bool fadeOut)
        {
            int n = Math.Max(2, (int)(vibrato * duration));
            var points = new Vector3[n];
            float angle = UnityEngine.Random.Range(0f, 360f);
            for (int i = 0; i < n - 1; i++)
            {
                float decay = fadeOut ? 1f - (float)i / (n - 1) : 1f;
                if (i > 0)
                    angle += 180f + UnityEngine.Random.Range(-randomness, randomness);
                float rad = angle * MathF.PI / 180f;
                points[i] = new Vector3(MathF.Cos(rad) * strength.x * decay, MathF.Sin(rad) * strength.y * decay,
                    UnityEngine.Random.Range(-1f, 1f) * strength.z * decay);
            }
            points[n - 1] = Vector3.zero;
            return points;
        }
    }
}
