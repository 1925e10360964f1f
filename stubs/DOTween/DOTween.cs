// Stand-in for DG.Tweening.DOTween (DOTween), for running the game headless.
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Init only creates the update object on its first call; unlike DOTween.Init, it reads no
    /// settings asset and takes no recycling, safe-mode or log options.
    /// </summary>
    public static class DOTween
    {
        public static IDOTweenInit Init()
        {
            return TweenManager.EnsureDriver();
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float start = 0f;
            return new TweenerCore<float, float, FloatOptions>(null, duration,
                () => start = getter(),
                e => setter(start + (endValue - start) * e));
        }

        // Tweens a Vector3 property; axes is a mask (1 = x, 2 = y, 4 = z) of the components written, the others stay live.
        internal static TweenerCore<Vector3, Vector3, VectorOptions> ToVector(UnityEngine.Object target, DOGetter<Vector3> getter,
            DOSetter<Vector3> setter, Vector3 endValue, float duration, int axes = 7, bool snapping = false)
        {
            Vector3 start = default;
            return new TweenerCore<Vector3, Vector3, VectorOptions>(target, duration,
                () => start = getter(),
                e =>
                {
                    Vector3 v = getter();
                    if ((axes & 1) != 0)
                        v.x = Lerp(start.x, endValue.x, e, snapping);
                    if ((axes & 2) != 0)
                        v.y = Lerp(start.y, endValue.y, e, snapping);
                    if ((axes & 4) != 0)
                        v.z = Lerp(start.z, endValue.z, e, snapping);
                    setter(v);
                });
        }

        internal static TweenerCore<Color, Color, ColorOptions> ToColor(UnityEngine.Object target, DOGetter<Color> getter,
            DOSetter<Color> setter, Color endValue, float duration, bool alphaOnly)
        {
            Color start = default;
            return new TweenerCore<Color, Color, ColorOptions>(target, duration,
                () => start = getter(),
                e =>
                {
                    Color c = getter();
                    if (!alphaOnly)
                    {
                        c.r = Lerp(start.r, endValue.r, e, false);
                        c.g = Lerp(start.g, endValue.g, e, false);
                        c.b = Lerp(start.b, endValue.b, e, false);
                    }
                    c.a = Lerp(start.a, endValue.a, e, false);
                    setter(c);
                });
        }

        internal static float Lerp(float a, float b, float t, bool snapping)
        {
            float v = a + (b - a) * t;
            return snapping ? (float)System.Math.Round(v) : v;
        }
    }
}
