/*
 * Shows a text mesh at a point, fades it in while moving it by moveVector, holds, then fades it
 * out and hides it. Animate builds the outer sequence, whose final callback starts a separate move
 * sequence, so the returned tween completes once the move begins, not when the text hides. Both
 * tweens are kept so a new call can cancel a running popup.
 */
using DG.Tweening;
using Engine.Unity.Graphics;
using TMPro;
using UnityEngine;
using Zenject;

namespace ObreVo.Models.Animators
{
    public class PopupTextAnimator:MonoBehaviour
    {
        [Header("Elements")] 
        public TextMeshPro textMesh;

        private Tween _mainTween;
        private Tween _moveTween;

        [Header("Animation params")] 
        public Vector3 moveVector = new Vector3(0, 1, 0);

        public float fadeInDuration = 1;
        public float fadeOutDuration = 1;

        public float moveDuration = 1;
        public float delayDuration = 1;

        public float cancelHideDuration = 0.1f;

        public Tween Animate(string text, Vector3 startPosition)
        {
            var outputTween = DOTween.Sequence();

            if (_mainTween != null)
            {
                // Killing the old sequence does not stop the move tween it spawned, so that is
                // killed too, before the cancel fade.
                _mainTween.Kill();
                _moveTween.Kill();
                // A popup that is still running fades out over cancelHideDuration before the new
                // text is placed.
                outputTween.Append(textMesh.DOFade(0, cancelHideDuration));
            }

            _mainTween = outputTween;
            
            outputTween.AppendCallback(() =>
            {
                textMesh.gameObject.SetActive(true);
                textMesh.SetAlpha(0);
                textMesh.text = text;
                textMesh.transform.position = startPosition;
            });

            outputTween.AppendCallback(AnimateMoveText);

            return outputTween;
        }

        private void AnimateMoveText()
        {
            if (_moveTween != null)
                _moveTween.Kill();
            
            var outputTween = DOTween.Sequence();
            _moveTween = outputTween;
            
            outputTween.Join(textMesh.DOFade(1, fadeInDuration));
            // The target is read when this runs, after the setup callback has placed the text at
            // startPosition.
            outputTween.Join(textMesh.transform.DOLocalMove(textMesh.transform.localPosition + moveVector, moveDuration));
            // With defaults the fade-out starts after the 1s fade-in and move plus a 1s delay,
            // ending 3s in.
            outputTween.Append(textMesh.DOFade(0, fadeOutDuration).SetDelay(delayDuration));
            outputTween.AppendCallback(() => OnCompleteAnimation());
        }

        private void OnCompleteAnimation()
        {
            textMesh.gameObject.SetActive(false);
            _mainTween = null;
            _moveTween = null;
        }
    }
}
