/*
 * Starts or finishes a transition of a given type as a `DOTween` tween, or resets it.
 */
namespace Engine.Unity.Core.Transition
{
    using DG.Tweening;

    public interface ITransitionController
    {
        Tween Begin(TransitionType type);
        Tween Finish(TransitionType type);

        void Reset(TransitionType type);
    }
}
