// Stand-in for DG.Tweening.TweenSettingsExtensions (DOTween), for running the game headless: settings and Sequence building.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        // On a Sequence this prepends an interval, shifting its content; no effect once started or nested.
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t == null || !t.active || t.creationLocked)
                return t;
            if (t is Sequence s)
                s.DoPrependInterval(delay);
            else
                t.delay = delay;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null && t.active)
                t.ease = ease;
            return t;
        }

        // -1 loops forever.
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            if (t == null || !t.active || t.creationLocked)
                return t;
            t.loops = loops < 0 ? -1 : loops == 0 ? 1 : loops;
            return t;
        }

        // Replaces the callback (the project's awaiter adds to the field instead).
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && t.active)
                t.onComplete = action;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t) => s.DoInsert(s.duration, t);

        public static Sequence Join(this Sequence s, Tween t) => s.DoJoin(t);

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) => s.DoInsertCallback(s.duration, callback);
    }
}
