/*
 * Choice buttons for one step. Init fills the buttons in order with the step's choices and hides
 * the rest. Show and Hide fade the shown buttons together. A click raises onChoice with the ink
 * choice index kept for that button, not the button's position.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Engine.Unity.Core.UI;
using ObreVo.Novel.Models;
using TMPro;
using UnityEngine;

namespace ObreVo.Novel.UI
{
    /// <summary>
    /// A button for each choice of the step; with a timer, the bar runs while it waits.
    /// </summary>
    public class ChoiceView : MonoBehaviour
    {
        public GameObject view;
        public List<Button2D> choiceButtons = new List<Button2D>();
        public ChoiceTimer timer;
        public float fadeDuration = 0.2f;

        /// <summary>
        /// They start with an empty handler, so they can be raised with no subscriber.
        /// </summary>
        public event Action onFinishShow = delegate { };
        public event Action<int> onChoice = delegate { };

        private readonly List<int> _choiceIndices = new List<int>();

        private void Awake()
        {
            for (int i = 0; i < choiceButtons.Count; i++)
            {
                // Copied on each pass, because a lambda capturing i would read its final value,
                // choiceButtons.Count.
                int buttonIndex = i;
                choiceButtons[i].onClick += () => onChoice(_choiceIndices[buttonIndex]);
            }
        }

        /// <summary>
        /// The defender is not offered in this view, so useDefender changes nothing.
        /// </summary>
        public void Init(ParsedStory story, bool useDefender)
        {
            _choiceIndices.Clear();
            for (int i = 0; i < choiceButtons.Count; i++)
            {
                // Choices beyond the number of buttons get no button, and spare buttons are
                // hidden; e.g. three choices and four buttons leave the fourth hidden.
                bool isUsed = i < story.currentChoices.Count;
                choiceButtons[i].gameObject.SetActive(isUsed);
                if (isUsed)
                {
                    _choiceIndices.Add(story.currentChoices[i].choice.index);
                    // The label is set directly: a button never shown yet has not found its text.
                    choiceButtons[i].GetComponentInChildren<TMP_Text>(true).text = story.currentChoices[i].text.Trim();
                }
            }
            timer.gameObject.SetActive(story.hasChoiceWithTimer);
            // The timer bar starts full each time.
            timer.progressBar.progress = 1f;
        }

        public Tween Show()
        {
            view.SetActive(true);
            var sequence = DOTween.Sequence();
            foreach (var button in ActiveButtons())
            {
                // Alpha is zeroed first and all fades are joined, so the buttons fade in together
                // from transparent; onFinishShow fires when the sequence ends.
                button.SetAlpha(0f);
                sequence.Join(button.DOFade(1f, fadeDuration));
            }
            return sequence.OnComplete(() => onFinishShow());
        }

        public Tween Hide()
        {
            var sequence = DOTween.Sequence();
            foreach (var button in ActiveButtons())
            {
                sequence.Join(button.DOFade(0f, fadeDuration));
            }
            return sequence.OnComplete(() => view.SetActive(false));
        }

        private IEnumerable<Button2D> ActiveButtons()
        {
            return choiceButtons.FindAll(button => button.gameObject.activeSelf);
        }
    }
}
