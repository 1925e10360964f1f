/*
 * Animates a menu element into its playable state. The start button becomes interactable, and the
 * two tapes slide to their finish positions at the same time. The tapes are then hidden, and the
 * button's gradient color and the chapter description fade in together. Activate is empty, so only
 * ActivateTween changes anything.
 */
using DG.Tweening;
using ObreVo.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Engine.Unity.Graphics;
using Zenject;

namespace ObreVo.MainMenu.UI
{
    public class ActiveMenuElementState : MenuElementState
    {
        [Header("Button")] 
        public Color activeButtonColor;
        
        [Header("Tape")] 
        public TapeInfo tapeA;
        public TapeInfo tapeB;

        [Header("Durations")]
        public float tapeMoveDuration = 1f;
        public float fadeDuration = 1f;

        /// <summary>
        /// Read in Awake from the element's start button; ActivateTween uses it without a null
        /// check.
        /// </summary>
        GradientMapSprite _gradientMapButton;

        void Awake()
        {
            _gradientMapButton = element.startButton.GetComponent<GradientMapSprite>();
        }
        
        public override void Activate()
        {
        }

        public override Tween ActivateTween()
        {
            element.startButton.SetInteractable(true);
            
            Sequence sequence = DOTween.Sequence();

            var text = element.chapterDescText;
            text.gameObject.SetActive(true);
            // The text is enabled and made transparent first, so the later DOFade to 1 shows it
            // appearing.
            text.SetAlpha(0);
            sequence.Join(tapeA.tape.DOLocalMove(tapeA.finishPositionT.localPosition, tapeMoveDuration)
                .SetEase(Ease.InBack));
            sequence.Join(tapeB.tape.DOLocalMove(tapeB.finishPositionT.localPosition, tapeMoveDuration)
                .SetEase(Ease.InBack));
            // AppendCallback runs only after both joined tape moves end, and the next Append waits
            // for it, so the tapes vanish before the color fade starts.
            sequence.AppendCallback(DeactivateTapes);
            sequence.Append(_gradientMapButton.SetBotColorTween(activeButtonColor, fadeDuration));
            sequence.Join(text.DOFade(1f, fadeDuration));

            return sequence;
        }

        void DeactivateTapes()
        {
            tapeA.tape.gameObject.SetActive(false);
            tapeB.tape.gameObject.SetActive(false);
        }

        [System.Serializable]
        public class TapeInfo
        {
            public Transform tape;
            public Transform finishPositionT;
        }
    }
}
