/*
 * Lets code await a DOTween Tween. The GetAwaiter extension creates a TweenAwaiter, and the
 * tween's onComplete callback completes that awaiter.
 */
using DG.Tweening;
using Engine.Core.Asyncs;
using Zenject;

namespace Engine.Unity.Core.Asyncs
{
    public class TweenAwaiter : AsyncState
    {
        #region SELF_METHODS

        public TweenAwaiter(Tween tween)
        {
            // Using += adds Complete alongside any existing onComplete callbacks instead of
            // replacing them.
            tween.onComplete += Complete;
        }

        #endregion
    }

    public static class TweenExtensions
    {
        public static AsyncState GetAwaiter(this Tween tween)
        {
            return new TweenAwaiter(tween);
        }
    }
}
