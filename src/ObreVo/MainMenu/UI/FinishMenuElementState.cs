/*
 * Gives a menu element its finished look, either at once through Activate or animated through
 * ActivateTween. Both paths enable the finish print and disable the start button. They also set
 * every grey-scale sprite's transition to 1 and switch the black, white and button colors to their
 * finished values. The tween runs those changes in parallel over fadeDuration, then fades and
 * scales the print in together.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using ObreVo.UI;
using Engine.Unity.Graphics;
using Zenject;

namespace ObreVo.MainMenu.UI
{
    public class FinishMenuElementState : MenuElementState
    {
        [Header("Elements")]
        public GraphicsPack whiteGraphics;
        public GraphicsPack blackGraphics;
        public GraphicsPack printGraphics;
        public GreyScaleSprite[] greyScaleSprites;
        
        [Header("Print")]
        public float finishPrintMaxAlpha;
        public float finishPrintMaxScale;

        [Header("Colors")]
        public Color deactiveButtonColor;
        public Color finishedBlackColor;
        public Color finishedWhiteColor;

        [Header("Durations")]
        public float fadeDuration = 1f;
        public float printFadeDuration = 1f;
        public float printScaleDuration = 1f;

        GradientMapSprite _gradientMapButton;

        void Awake()
        {
            _gradientMapButton = element.startButton.GetComponent<GradientMapSprite>();
        }

        public override void Activate()
        {
            element.finishPrint.gameObject.SetActive(true);
            element.startButton.SetInteractable(false);
            foreach (var greyScaleSprite in greyScaleSprites)
            {
                greyScaleSprite.SetTransition(1f);
            }
            blackGraphics.SetColor(finishedBlackColor);
            whiteGraphics.SetColor(finishedWhiteColor);
            _gradientMapButton.SetBotColor(deactiveButtonColor);
        }
        
        /// <summary>
        /// Unlike Activate, this path also resets the print to finishPrintMaxScale and alpha 0. The
        /// appended step can then shrink it to scale 1 while fading it to finishPrintMaxAlpha.
        /// </summary>
        public override Tween ActivateTween()
        {
            element.finishPrint.gameObject.SetActive(true);
            element.startButton.SetInteractable(false);
            element.finishPrint.transform.localScale = finishPrintMaxScale * Vector3.one;
            printGraphics.SetAlpha(0f);
            
            Sequence sequence = DOTween.Sequence();
            foreach (var greyScaleSprite in greyScaleSprites)
            {
                sequence.Join(greyScaleSprite.SetTransitionTween(1f, fadeDuration));
            }
            sequence.Join(blackGraphics.DOColor(finishedBlackColor, fadeDuration));
            sequence.Join(whiteGraphics.DOColor(finishedWhiteColor, fadeDuration));
            sequence.Join(_gradientMapButton.SetBotColorTween(deactiveButtonColor, fadeDuration));
            // Append starts the print step only after the whole joined color group.
            sequence.Append(printGraphics.DOFade(finishPrintMaxAlpha, printFadeDuration));
            // Ease.InQuart starts slowly and speeds up, so most of the shrink happens near the end
            // of printScaleDuration. With a max scale of 2, the print is still close to 2 at the
            // halfway point.
            sequence.Join(element.finishPrint.transform.DOScale(1f, printScaleDuration)
                .SetEase(Ease.InQuart));
            
            return sequence;
        }
    }
}
