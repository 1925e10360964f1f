// Stand-in for DG.Tweening.Core.Easing.EaseManager (DOTween), for running the game headless: the easing curves.
using System;

namespace DG.Tweening.Core
{
    /// <summary>
    /// Back eases always use DOTween's default overshoot of 1.70158, and elastic eases a fixed
    /// period of 0.3 of a loop (0.45 for InOutElastic), which are DOTween's defaults when no period
    /// is set; nothing per tween can change them here. INTERNAL_Custom plays as linear in this
    /// stub, while DOTween evaluates the tween's custom curve or function.
    /// </summary>
    internal static class EaseManager
    {
        private const float BackS = 1.70158f;
        private const int Flashes = 2;

        // t is the elapsed fraction of one loop (0..1); the result is the eased fraction.
        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                case Ease.INTERNAL_Custom:
                    return t;
                case Ease.InSine:
                    return 1f - MathF.Cos(t * MathF.PI / 2f);
                case Ease.OutSine:
                    return MathF.Sin(t * MathF.PI / 2f);
                case Ease.InOutSine:
                    return -0.5f * (MathF.Cos(MathF.PI * t) - 1f);
                case Ease.InQuad:
                    return In(t, 2);
                case Ease.Unset:
                case Ease.OutQuad:
                    return Out(t, 2);
                case Ease.InOutQuad:
                    return InOut(t, 2);
                case Ease.InCubic:
                    return In(t, 3);
                case Ease.OutCubic:
                    return Out(t, 3);
                case Ease.InOutCubic:
                    return InOut(t, 3);
                case Ease.InQuart:
                    return In(t, 4);
                case Ease.OutQuart:
                    return Out(t, 4);
                case Ease.InOutQuart:
                    return InOut(t, 4);
                case Ease.InQuint:
                    return In(t, 5);
                case Ease.OutQuint:
                    return Out(t, 5);
                case Ease.InOutQuint:
                    return InOut(t, 5);
                case Ease.InExpo:
                    return t <= 0f ? 0f : MathF.Pow(2f, 10f * (t - 1f));
                case Ease.OutExpo:
                    return t >= 1f ? 1f : 1f - MathF.Pow(2f, -10f * t);
                case Ease.InOutExpo:
                    if (t <= 0f || t >= 1f)
                        return t <= 0f ? 0f : 1f;
                    return t < 0.5f ? MathF.Pow(2f, 20f * t - 10f) / 2f : (2f - MathF.Pow(2f, -20f * t + 10f)) / 2f;
                case Ease.InCirc:
                    return 1f - MathF.Sqrt(MathF.Max(0f, 1f - t * t));
                case Ease.OutCirc:
                    return MathF.Sqrt(MathF.Max(0f, 1f - (t - 1f) * (t - 1f)));
                case Ease.InOutCirc:
                    return t < 0.5f
                        ? (1f - MathF.Sqrt(MathF.Max(0f, 1f - 4f * t * t))) / 2f
                        : (MathF.Sqrt(MathF.Max(0f, 1f - (-2f * t + 2f) * (-2f * t + 2f))) + 1f) / 2f;
                case Ease.InElastic:
                    return 1f - OutElastic(1f - t, 0.3f);
                case Ease.OutElastic:
                    return OutElastic(t, 0.3f);
                case Ease.InOutElastic:
                    return t < 0.5f ? (1f - OutElastic(1f - 2f * t, 0.45f)) / 2f : (1f + OutElastic(2f * t - 1f, 0.45f)) / 2f;
                case Ease.InBack:
                    return t * t * ((BackS + 1f) * t - BackS);
                case Ease.OutBack:
                    return 1f + (t - 1f) * (t - 1f) * ((BackS + 1f) * (t - 1f) + BackS);
                case Ease.InOutBack:
                    const float s = BackS * 1.525f;
                    return t < 0.5f
                        ? 2f * t * 2f * t * ((s + 1f) * 2f * t - s) / 2f
                        : ((2f * t - 2f) * (2f * t - 2f) * ((s + 1f) * (2f * t - 2f) + s) + 2f) / 2f;
                case Ease.InBounce:
                    return 1f - OutBounce(1f - t);
                case Ease.OutBounce:
                    return OutBounce(t);
                case Ease.InOutBounce:
                    return t < 0.5f ? (1f - OutBounce(1f - 2f * t)) / 2f : (1f + OutBounce(2f * t - 1f)) / 2f;
                case Ease.Flash:
                    return Triangle(t);
                case Ease.InFlash:
                    return Triangle(t) * t;
                case Ease.OutFlash:
                    return Triangle(t) * (1f - t);
                case Ease.InOutFlash:
                    return Triangle(t) * (1f - MathF.Abs(2f * t - 1f));
                case Ease.INTERNAL_Zero:
                    return 1f;
                default:
                    return t;
            }
        }

        private static float In(float t, int p) => MathF.Pow(t, p);

        private static float Out(float t, int p) => 1f - MathF.Pow(1f - t, p);

        private static float InOut(float t, int p) => t < 0.5f ? MathF.Pow(2f, p - 1) * MathF.Pow(t, p) : 1f - MathF.Pow(-2f * t + 2f, p) / 2f;

        private static float OutElastic(float t, float period)
        {
            if (t <= 0f || t >= 1f)
                return t <= 0f ? 0f : 1f;
            return MathF.Pow(2f, -10f * t) * MathF.Sin((t - period / 4f) * 2f * MathF.PI / period) + 1f;
        }

        private static float OutBounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1f / d)
                return n * t * t;
            if (t < 2f / d)
                return n * (t -= 1.5f / d) * t + 0.75f;
            if (t < 2.5f / d)
                return n * (t -= 2.25f / d) * t + 0.9375f;
            return n * (t -= 2.625f / d) * t + 0.984375f;
        }

        // Flash eases blink between start and end: an even number of blinks ends back at the start, as in DOTween.
        private static float Triangle(float t)
        {
            float phase = Math.Clamp(t, 0f, 1f) * Flashes;
            int k = Math.Min((int)phase, Flashes - 1);
            float f = phase - k;
            return k % 2 == 0 ? f : 1f - f;
        }
    }
}
