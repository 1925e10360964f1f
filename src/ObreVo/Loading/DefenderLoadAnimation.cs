/*
 * Animates two balls that turn with their roots and dip in local Y, with a ripple under the big
 * ball. ResetElement must run first, since it creates the queue that every rotation and bounce
 * tween is pushed onto, and it poses both balls. StartAnimation starts one looping cycle per ball,
 * and KillTweens drains the queue. A cycle is two bounce passes at different depths plus a plain
 * turn, each a full -360 degree rotation over progressDuration.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DG.Tweening;
using Engine.Unity.Core.Asyncs;
using Engine.Unity.Core.Mathl;
using UnityEngine;
using Zenject;

namespace ObreVo.Loading
{
    public class DefenderLoadAnimation:MonoBehaviour
    {
        [Header("Circle Animation Objects")]
        public Transform bigBall;
        public Transform bigBallRoot;
        public Transform smallBall;
        public Transform smallBallRoot;
        [Header("Circle Animation Params")]
        public float progressDuration = 3f;
        public float ballBounceDuration = 0.3f;
        public float ballMaxY = 1.3f;
        public float ballFirstCycleMinY = 0.3f;
        public float ballSecondCycleMinY = 0.2f;
        public float smallBallDelay = 0.1f;
        public float smallBallStartAngleOffset = 16f;
        [Range(0f, 1f)]
        public float firstCycleProgress = 0.2f;
        [Range(0f, 1f)]
        public float secondCycleProgress = 0.6f;
        
        [Header("Ripple")]
        public SpriteRenderer rippleSprite;
        public float rippleMinScale = 0.4f;
        public float rippleMaxScale = 1.2f;
        public float rippleStartHideDelayPercent = 0.75f;
        public float rippleDuration = 1f;
        
        private Queue<Tween> _tweens;
        
        public void ResetElement()
        {
            _tweens = new Queue<Tween>();

            bigBallRoot.localEulerAngles = Vector3.zero;
            // The small ball's root starts turned by smallBallStartAngleOffset degrees, so the two
            // balls begin apart on the circle.
            smallBallRoot.localEulerAngles = new Vector3(0f, 0f, smallBallStartAngleOffset);
            
            bigBall.localPosition = new Vector3(0f, ballMaxY, 0f);
            smallBall.localPosition = new Vector3(0f, ballMaxY, 0f);
        }
        
        public void StartAnimation()
        {
            StartBounceCycle(bigBallRoot, bigBall, true);
            // Only the big ball spawns ripples, and the small one also holds its dips back by
            // smallBallDelay.
            StartBounceCycle(smallBallRoot, smallBall, false, smallBallDelay);
        }
        
        private async void StartBounceCycle(Transform rootT, Transform ballT, bool ripple, float moveDelay = 0)
        {
            await GetBounceProgressTween(
                rootT,
                ballT,
                new RangeFloat(ballFirstCycleMinY, ballMaxY),
                firstCycleProgress,
                moveDelay,
                ripple
            ).GetAwaiter();
            
            await GetBounceProgressTween(
                rootT,
                ballT,
                new RangeFloat(ballSecondCycleMinY, ballMaxY),
                secondCycleProgress,
                moveDelay,
                ripple
            ).GetAwaiter();
            
            // The third turn has no bounce, so each cycle spans three rotations, 9s with defaults.
            await RotateRoot(rootT).GetAwaiter();
            
            if (gameObject.activeSelf)
                StartBounceCycle(rootT, ballT, ripple, moveDelay);
        }

        private Tween GetBounceProgressTween(
            Transform rootT, 
            Transform ballT, 
            RangeFloat range, 
            float bounceProgress, 
            float moveDelay,
            bool ripple)
        {
            var output = DOTween.Sequence();

            // Bounce start is a fraction of one turn: with defaults 3 * 0.2 = 0.6s for the first
            // pass and 3 * 0.6 = 1.8s for the second.
            var bounceProgressTime = Mathf.Lerp(0, progressDuration, bounceProgress);
            // Rotation and delayed bounce are joined, so the pass lasts as long as the longer of
            // the two.
            output.Join(RotateRoot(rootT));
            var moveSequence = DOTween.Sequence().SetDelay(bounceProgressTime);

            var moveDown = ballT.DOLocalMoveY(range.min, ballBounceDuration).SetEase(Ease.Linear).SetDelay(moveDelay);
            moveSequence.Append(moveDown);

            if (ripple)
                moveSequence.AppendCallback(() => RippleAnimation(ballT.position));
            
            var moveUp = ballT.DOLocalMoveY(range.max, ballBounceDuration).SetEase(Ease.Linear);
            moveSequence.Append(moveUp);

            output.Join(moveSequence);
            // Queued so KillTweens can stop it later.
            _tweens.Enqueue(output);
            
            return output;
        }

        private void ResetRippleSprite(Vector3 pos)
        {
            rippleSprite.transform.localScale = new Vector3(rippleMinScale, rippleMinScale, 1);
            rippleSprite.transform.position = pos;
            var color = rippleSprite.color;
            color.a = 1;
            rippleSprite.color = color;
        }

        private void RippleAnimation(Vector3 pos)
        {
            var outputTween = DOTween.Sequence();

            // The reset runs as the first step, so each ripple restarts from min scale and full
            // alpha at the new spot.
            outputTween.AppendCallback(() => ResetRippleSprite(pos));
            
            var scaleTween = rippleSprite.transform.DOScale(rippleMaxScale, rippleDuration);
            outputTween.Join(scaleTween);
            
            // With defaults the fade waits 1 * 0.25 = 0.25s and lasts 0.75s, ending together with
            // the 1s scale.
            var fadeTween = rippleSprite
                .DOFade(0, rippleStartHideDelayPercent * rippleDuration)
                .SetDelay(rippleDuration * (1 - rippleStartHideDelayPercent));
            outputTween.Join(fadeTween);
        }

        private Tween RotateRoot(Transform rootT)
        {
            // LocalAxisAdd adds -360 degrees to the current angle, so the root keeps its start
            // offset after each turn.
            var output = rootT.DOLocalRotate(new Vector3(0f, 0f, -360f), progressDuration, RotateMode.LocalAxisAdd).SetEase(Ease.Linear);
            _tweens.Enqueue(output);
            return output;
        }
        
        public void KillTweens()
        {
            // Kills every queued tween and leaves the queue empty.
            while (_tweens.Count > 0)
                _tweens.Dequeue().Kill();
        }
    }
}
