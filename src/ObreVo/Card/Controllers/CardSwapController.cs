/*
 * Turns drag input into sideways card movement and choice events. Awake subscribes to the input
 * controller. Drags do nothing until ActivateAnimateDrag runs, and SetCardView must supply the
 * card first. Every position change, from a drag or from a tween built by SwapTween, goes through
 * SetSwapDelta, which fires onPreviewChoice only when the previewed side changes. A release past
 * the threshold turns drag off and fires onChoice once.
 */
using System;
using DG.Tweening;
using ObreVo.Card.InputController;
using ObreVo.Card.Models;
using ObreVo.Card.UI;
using UnityEngine;
using static ObreVo.Card.InputController.InputControllerBase;

namespace ObreVo.Card.Controllers
{
    /// <summary>
    /// Moves the card sideways with the drag. Past choiceDelta the side is previewed; releasing
    /// there chooses it, releasing short of it sends the card back.
    /// </summary>
    public class CardSwapController : MonoBehaviour
    {
        [Header("Input")]
        public InputControllerBase inputController;

        [Header("Swap")]
        public float choiceDelta = 1.5f;
        public float returnDuration = .3f;

        public event Action<CardChoiceType> onChoice = delegate { };
        public event Action<CardChoiceType> onPreviewChoice = delegate { };

        private CardViewElement _cardView;
        private float _swapDelta;
        private CardChoiceType _previewChoice;
        private bool _isDragActive;
        private Tween _returnTween;

        private void Awake()
        {
            inputController.onDrag += InputController_onDrag;
            inputController.onEndDrag += InputController_onEndDrag;
        }

        public void SetCardView(CardViewElement view)
        {
            _cardView = view;
        }

        /// <summary>
        /// Lets the player drag the card that has just turned in; it stays until a choice is made.
        /// </summary>
        public void ActivateAnimateDrag()
        {
            _swapDelta = 0;
            _previewChoice = CardChoiceType.None;
            _isDragActive = true;
        }

        public Tween SwapTween(float offset, float duration)
        {
            // The tween reads and writes through _swapDelta and SetSwapDelta, so tweened moves
            // also update the position and the preview.
            return DOTween.To(() => _swapDelta, SetSwapDelta, offset, duration);
        }

        public void SetSwapDelta(float delta)
        {
            _swapDelta = delta;
            var position = _cardView.transform.localPosition;
            position.x = delta;
            _cardView.transform.localPosition = position;

            // With choiceDelta at 1.5, a delta of 1.6 previews Right, -1.5 previews Left and 1.4
            // previews None. The threshold counts as reached at exactly its value.
            var choice = delta >= choiceDelta ? CardChoiceType.Right
                : delta <= -choiceDelta ? CardChoiceType.Left
                : CardChoiceType.None;
            if (choice != _previewChoice)
            {
                _previewChoice = choice;
                onPreviewChoice(choice);
            }
        }

        private void InputController_onDrag(InputData data)
        {
            if (!_isDragActive)
            {
                return;
            }
            // A new drag stops any return tween still pulling the card back, so the two don't both
            // write the position.
            _returnTween.Kill();
            SetSwapDelta(data.delta.x);
        }

        private void InputController_onEndDrag(InputData data)
        {
            if (!_isDragActive)
            {
                return;
            }
            if (_previewChoice == CardChoiceType.None)
            {
                // Short of the threshold the card tweens back to x 0, and drag stays active for
                // another try.
                _returnTween = SwapTween(0, returnDuration);
                return;
            }
            // Drag is turned off before onChoice, so later drags and releases are ignored until
            // ActivateAnimateDrag runs again.
            _isDragActive = false;
            onChoice(_previewChoice);
        }
    }
}
