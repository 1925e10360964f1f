/*
 * Plays a looping swipe hint that moves a hint container and the card left and right together
 * through CardSwapController. While active, Update starts the hint once the timer's delta reaches
 * showDelay. Any drag kills the hint and restores its position. Ending the drag fixates the timer
 * again, so the hint waits for another full delay. Three flags gate Update: _isActive set from
 * outside, _isTouched set by drag events and _isRunning set while the tween exists.
 */
using DG.Tweening;
using ObreVo.Card.Controllers;
using ObreVo.Card.InputController;
using UnityEngine;
using static ObreVo.Card.InputController.InputControllerBase;
using Engine.Unity.Core.TimeUtils;

namespace ObreVo.Card.Tutorial
{
    public class CardSwapTutorial : MonoBehaviour
    {
        [Header("Elements")]
        public CardSwapController cardSwapController;
        public Transform swapContainer;
        public ObreVo.Card.InputController.InputControllerBase inputController;

        /// <summary>
        /// Captured once in Awake; DeactivateAnimation snaps the container back here because a
        /// killed tween can stop midway.
        /// </summary>
        private Vector3 startPosition;

        [SerializeField, Header("Properties")]
        private bool _isActive = true;
        public float showDelay = 5f;
        public float swapDuration = 1.5f;
        public float swapMovingDelta = 3f;

        /// <summary>
        /// Keeps Update from building a new tween every frame once the hint is playing; only
        /// DeactivateAnimation clears it.
        /// </summary>
        private bool _isRunning;
        private bool _isTouched;
        private Tween _swapTween;
        private TimeSince _timeSince = new TimeSince();

        private void Awake()
        {
            inputController.onDrag += InputController_onDrag;
            inputController.onEndDrag += InputController_onEndDrag;

            startPosition = swapContainer.localPosition;

            UpdateActive();
        }

        private void Update()
        {
            if(_isTouched || !_isActive || _isRunning)
            {
                return;
            }

            // With showDelay 5, the hint starts when the timer reports 5 or more seconds.
            if(_timeSince.delta >= showDelay)
            {
                ActivateAnimation();
            }
        }

        public void SetActive(bool value)
        {
            // A repeat call with the same value returns early, so the timer is not fixated again
            // and a running hint keeps going.
            if (_isActive == value)
            {
                return;
            }

            _isActive = value;
            UpdateActive();
        }

        private void UpdateActive()
        {
            if (_isActive)
            {
                _timeSince.Fixate();
            }
            else
            {
                // Turning off resets the timer and stops any running hint straight away.
                _timeSince.Reset();
                DeactivateAnimation();
            }
        }

        private void InputController_onDrag(InputData inputData)
        {
            _isTouched = true;
            DeactivateAnimation();
        }

        private void InputController_onEndDrag(InputData inputData)
        {
            _isTouched = false;
            // Calls Fixate again when still active, so the idle wait starts over from the end of
            // the drag.
            UpdateActive();
        }

        public void ActivateAnimation()
        {
            // Public callers such as CardChatTutorial can start the hint at once, without the
            // showDelay wait, but only while active.
            if (!_isActive)
            {
                return;
            }

            _isRunning = true;

            swapContainer.gameObject.SetActive(true);
            _swapTween = BuildSwapAnimation();
        }

        private void DeactivateAnimation()
        {
            _isRunning = false;
            if (_swapTween != null)
            {
                _swapTween.Kill();
            }

            swapContainer.localPosition = startPosition;
            swapContainer.gameObject.SetActive(false);
        }

        private Tween BuildSwapAnimation()
        {
            // This local shadows the field and takes the container's position when the tween is
            // built. With x 0 and swapMovingDelta 3, the container moves to 3, back, to -3 and
            // back.
            var startPosition = swapContainer.localPosition;
            var rightPosition = swapContainer.localPosition.x + swapMovingDelta;
            var leftPosition = swapContainer.localPosition.x - swapMovingDelta;

            // SetLoops(-1) repeats the sequence until it is killed. Each Append starts a phase and
            // Join runs the container move alongside it. Four phases of swapDuration 1.5 make one
            // loop of 6 seconds.
            var tweenSequence = DOTween.Sequence().SetLoops(-1);
            tweenSequence
                .Append(cardSwapController.SwapTween(swapMovingDelta, swapDuration))
                .Join(swapContainer.DOLocalMoveX(rightPosition, swapDuration))
                .Append(cardSwapController.SwapTween(0, swapDuration))
                .Join(swapContainer.DOLocalMove(startPosition, swapDuration))
                .Append(cardSwapController.SwapTween(-swapMovingDelta, swapDuration))
                .Join(swapContainer.DOLocalMoveX(leftPosition, swapDuration))
                .Append(cardSwapController.SwapTween(0, swapDuration))
                .Join(swapContainer.DOLocalMove(startPosition, swapDuration));

            return tweenSequence;
        }
    }
}
