// Stand-in for DG.Tweening.TweenExtensions (DOTween), for running the game headless; renamed so it cannot clash with the project's own TweenExtensions.
namespace DG.Tweening
{
    public static class TweenControlExtensions
    {
        // Null-safe; no effect on a killed or completed tween, or on one nested in a Sequence. Kill(true) completes it first.
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active || t.parent != null)
                return;
            if (complete)
                t.DoComplete();
            t.KillTree();
        }

        // Jumps to the end (firing the callbacks on the way and onComplete), then autokills; not for infinite loops.
        public static void Complete(this Tween t)
        {
            if (t == null || !t.active || t.parent != null)
                return;
            t.DoComplete();
            if (t.isComplete)
                t.KillTree();
        }

        public static bool IsActive(this Tween t) => t != null && t.active;

        public static bool IsPlaying(this Tween t) => t != null && t.active && t.playing && !t.isComplete;

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null)
                t.playing = false;
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null)
                t.playing = true;
            return t;
        }
    }
}
