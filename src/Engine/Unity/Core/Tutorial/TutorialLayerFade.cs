/*
 * Fades a tutorial layer in and out. PrepareLayer resets it to hidden with the mask collapsed.
 * Show grows the mask to full scale while fading the graphics in, and Hide reverses both before
 * disabling the layer. PrepareLayer should run before Show, because Show only tweens toward scale
 * one and alpha one from whatever state it finds. Subclasses reuse the fade properties and the
 * object toggling helpers.
 */
using DG.Tweening;
using Engine.Unity.Graphics;
using UnityEngine;

namespace Engine.Unity.Core.Tutorial
{
    public class TutorialLayerFade : TutorialLayer
    {

        [Header("Elements")]
        public Transform maskContainer;
        public GraphicsPack graphicsPack;
        public GameObject[] objectsToActivate;
        public GameObject[] objectsToDeactivate;

        [Header("Animations Params")]
        public TutorialFadeProperties fadeProperties;

        public override void PrepareLayer()
        {
            gameObject.SetActive(true);
            ActivateObjects();
            // Scale zero and alpha zero are the starting point Show tweens from; without this
            // reset, Show would animate from the previous state.
            maskContainer.localScale = Vector3.zero;
            graphicsPack.SetAlpha(0);
        }

        public override Tween Show()
        {
            Sequence sequence = DOTween.Sequence();
            sequence
                .Join(maskContainer.DOScale(Vector3.one, fadeProperties.showMaskDuration))
                .Join(graphicsPack.DOFade(1, fadeProperties.showHideDuration));
            return sequence;
        }

        public override Tween Hide()
        {
            Sequence sequence = DOTween.Sequence();

            // Both tweens are joined at time zero, and the callback is appended after the longer
            // of the two. So the layer and the listed objects switch off only once both animations
            // end.
            sequence
                .Join(maskContainer.DOScale(Vector3.zero, fadeProperties.showMaskDuration))
                .Join(graphicsPack.DOFade(0, fadeProperties.showHideDuration))
                .AppendCallback(() =>
                {
                    gameObject.SetActive(false);
                    DeactivateObjects();
                });

            return sequence;
        }

        protected void ActivateObjects()
        {
            foreach (GameObject gameObject in objectsToActivate)
                gameObject.SetActive(true);
        }

        protected void DeactivateObjects()
        {
            foreach (GameObject gameObject in objectsToDeactivate)
                gameObject.SetActive(false);
        }
    }
}
