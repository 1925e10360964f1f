/*
 * Popup view contract: `Show` and `Hide` return tweens of a given duration, with reset and
 * post-show hooks.
 */
namespace Engine.Unity.Core.View
{
    using DG.Tweening;

    public interface IPopupView
    {
        void ResetElement();

        Tween Show(float duration);
        void OnFinishShow();

        Tween Hide(float duration);
    }
}
