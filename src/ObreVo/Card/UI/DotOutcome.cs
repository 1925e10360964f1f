/*
 * Shows a dot whose size grows with the size of a change and slides between two anchor transforms.
 * Show scales the dot, moves it to the finish anchor and fades it in. Hide moves it back, fades it
 * out and disables the object at the end. One sequence field tracks the animation, and each call
 * kills it first.
 */
using DG.Tweening;
using Engine.Unity.Graphics;
using UnityEngine;

namespace ObreVo.Card.UI
{
    public class DotOutcome : OutcomeElementBase
    {
        [Header("Animation")]
        public SpriteRenderer sprite;
        public float animationDuration = 1f;
        public Transform finishPositionT;
        public Transform startPositionT;

        [Header("Size")]
        public float startSize = .25f;
        public float eachPointSize = .2f;

        private Sequence _tween;

        private void Awake()
        {
            // An empty sequence gives the first Kill call an object to act on.
            _tween = DOTween.Sequence();
        }

        public override void ResetElement()
        {
            _tween.Kill();
            sprite.SetAlpha(0);

            gameObject.SetActive(false);
            // Resets position instantly, after any tween in flight was killed above.
            sprite.transform.localPosition = startPositionT.localPosition;
    
        }

        public override void Show(float change, float currentValue)
        {
            _tween.Kill();
            // Activates first because a finished Hide leaves the object disabled.
            gameObject.SetActive(true);

            var changeAbs = Mathf.Abs(change);

            // The sign of the change is ignored. With startSize .25 and eachPointSize .2, a change
            // of -3 gives .25 + .2 × 2 = .65, a change of 1 gives .25 and a change of 0 gives .05.
            var scale = startSize + eachPointSize * (changeAbs - 1);

            sprite.transform.localScale = Vector3.one * scale;

            _tween = DOTween
                .Sequence()
                .Join(sprite.transform.DOLocalMove(finishPositionT.localPosition, animationDuration))
                .Join(sprite.DOFade(1, animationDuration));
        }

        public override void Hide()
        {
            _tween.Kill();

            _tween = DOTween
                .Sequence()
                .Join(sprite.transform.DOLocalMove(startPositionT.localPosition, animationDuration))
                .Join(sprite.DOFade(0, animationDuration))
                .AppendCallback(() => gameObject.SetActive(false));
        }
    }
}
