/*
 * Adds a next button that appears only after the layer has faded in. PrepareLayer hides the
 * button, Show starts a delayed button fade once the base sequence completes, and a click finishes
 * the layer and hides the button again.
 */
using DG.Tweening;
using Engine.Unity.Core.UI;
using UnityEngine;

namespace Engine.Unity.Core.Tutorial
{
    public class TutorialLayerNextButton : TutorialLayerFade
    {

        [Header("Add elements")]
        public Button2D nextButton;

        public override void PrepareLayer()
        {
            base.PrepareLayer();
            nextButton.gameObject.SetActive(false);
        }

        public override Tween Show()
        {
            Tween tween = base.Show();
            // The button tween is created only when the layer tween completes, and it starts after
            // showButtonDelay.
            tween.OnComplete(() => ShowButton().SetDelay(fadeProperties.showButtonDelay));

            return tween;
        }

        private Tween ShowButton()
        {
            nextButton.gameObject.SetActive(true);
            nextButton.SetAlpha(0);
            // Interactable stays false until the fade reaches full alpha, so Button2D ignores
            // clicks made during the fade.
            nextButton.interactable = false;
            nextButton.onClick += NextButton_onClick;

            Sequence sequence = DOTween.Sequence();
            sequence
                .Append(nextButton.DOFade(1, fadeProperties.showButtonDuration))
                .AppendCallback(() => nextButton.interactable = true);

            return sequence;
        }

        private void NextButton_onClick()
        {
            InvokeFinished();

            nextButton.gameObject.SetActive(false);
            nextButton.onClick -= NextButton_onClick;
            nextButton.interactable = false;
        }
    }
}
