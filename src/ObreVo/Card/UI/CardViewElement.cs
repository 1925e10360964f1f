/*
 * Shows the left or right choice label on a card. SetChoice hides the previous choice and shows
 * the new one. A hide turns off its text, slides the root to yChoicePosRange.min, fades the
 * background out and then disables the root. A show does the reverse, sliding the root to max and
 * fading in. A single Sequence field holds the running animation, and every show or hide kills it
 * before starting. ResetElement snaps everything to the hidden state without animating.
 */
using DG.Tweening;
using Engine.Unity.Core.Mathl;
using ObreVo.Card.Models;
using TMPro;
using UnityEngine;

namespace ObreVo.Card.UI
{
    public class CardViewElement : MonoBehaviour
    {
        [Header("Elements")]
        public TextMeshPro leftChoiceText;
        public TextMeshPro rightChoiceText;
        public SpriteRenderer sheetSprite;
        public SpriteRenderer choiceBackground;
        public Transform choiceRoot;
        public RangeFloat yChoicePosRange;

        [Header("Animation")]
        public float showHideChoiceDuration = 1f;

        /// <summary>
        /// ResetElement leaves this unchanged, so the next SetChoice still hides this choice's text
        /// first.
        /// </summary>
        private CardChoiceType _currentChoice;
        private Sequence _tween;

        private void Awake()
        {
            // Starts with an empty sequence so that Kill has an object to act on before any
            // animation has run.
            _tween = DOTween.Sequence();
        }

        public void ResetElement()
        {
            _tween.Kill();
            leftChoiceText.gameObject.SetActive(false);
            rightChoiceText.gameObject.SetActive(false);

            var hiddenPosition = choiceRoot.localPosition;
            // The hidden state sits at the minimum y and the shown state at the maximum.
            hiddenPosition.y = yChoicePosRange.min;
            choiceRoot.localPosition = hiddenPosition;

            choiceRoot.gameObject.SetActive(false);
        }

        public void SetChoice(CardChoiceType choiceType)
        {
            // Going from Left to Right turns off the left text and starts the hide tween, then
            // ShowChoice kills that tween at once. The root therefore stays enabled and heads
            // straight to max.
            if(_currentChoice != CardChoiceType.None)
            {
                HideChoice(_currentChoice);
            }

            // Passing None only hides the current choice.
            if(choiceType != CardChoiceType.None)
            {
                ShowChoice(choiceType);
            }
       
            _currentChoice = choiceType;
        }

        public void InitText(string leftText, string rightText)
        {
            leftChoiceText.text = leftText;
            rightChoiceText.text = rightText;
        }

        // Private Methods

        private void ShowChoice(CardChoiceType choiceType)
        {
            _tween.Kill();

            var text = GetTextByChoice(choiceType);
            text.gameObject.SetActive(true);
            choiceRoot.gameObject.SetActive(true);

            _tween = DOTween.Sequence()
                .Join(choiceRoot.DOLocalMoveY(yChoicePosRange.max, showHideChoiceDuration))
                .Join(choiceBackground.DOFade(1f, showHideChoiceDuration));
        }

        private void HideChoice(CardChoiceType choiceType)
        {
            _tween.Kill();

            var text = GetTextByChoice(choiceType);
            text.gameObject.SetActive(false);

            _tween = DOTween.Sequence()
                .Join(choiceRoot.DOLocalMoveY(yChoicePosRange.min, showHideChoiceDuration))
                .Join(choiceBackground.DOFade(0f, showHideChoiceDuration))
                .AppendCallback(() => choiceRoot.gameObject.SetActive(false));
        }

        private TextMeshPro GetTextByChoice(CardChoiceType choiceType)
        {
            // Any value other than Left, None included, maps to the right text.
            return choiceType == CardChoiceType.Left ? leftChoiceText : rightChoiceText;
        }
    }
}
