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
    }
}
