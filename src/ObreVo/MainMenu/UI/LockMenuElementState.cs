/*
 * Shows a menu element as locked. It enables the lock layer, disables the start button, hides the
 * chapter description and sets the button's gradient bottom color to lockButtonColor.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Engine.Unity.Graphics;
using Zenject;
using ObreVo.UI;

namespace ObreVo.MainMenu.UI
{
    public class LockMenuElementState : MenuElementState
    {
        [Header("Button")]
        public Color lockButtonColor;

        GradientMapSprite _gradientMapButton;

        void Awake()
        {
            _gradientMapButton = element.startButton.GetComponent<GradientMapSprite>();
        }
        public override void Activate()
        {
            element.lockLayer.SetActive(true);
            element.startButton.SetInteractable(false);
            element.chapterDescText.gameObject.SetActive(false);
            _gradientMapButton.SetBotColor(lockButtonColor);
        }

        /// <summary>
        /// This returns an empty sequence, so the animated path changes nothing; the locked look
        /// comes only from Activate.
        /// </summary>
        public override Tween ActivateTween()
        {
            return DOTween.Sequence();
        }
    }
}
