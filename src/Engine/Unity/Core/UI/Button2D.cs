/*
 * A sprite-based selectable that raises onClick on pointer clicks only while it is active and
 * interactable. It fades its sprite and child text together through one alpha value, which the
 * DOFade extension tweens by calling SetAlpha each step.
 */
using DG.Tweening;
using Engine.Unity.Graphics;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Engine.Unity.Core.UI
{
    public class Button2D : Selectable, IPointerClickHandler
    {
        /// <summary>
        /// Mirrors the last alpha set, starting from the sprite's alpha in Awake; DOFade reads it
        /// as the tween's start value.
        /// </summary>
        public float alpha { get; private set; }

        public SpriteRenderer sprite { get; private set; }
        public ButtonAudio buttonAudio { get; private set; }

        private TextMeshPro _textMesh;

        /// <summary>
        /// Starts with an empty handler, so raising it needs no null check.
        /// </summary>
        public event System.Action onClick = () => { };

        protected override void Awake()
        {
            base.Awake();
            sprite = GetComponent<SpriteRenderer>();
            if (sprite != null)
                alpha = sprite.color.a;

            _textMesh = GetComponentInChildren<TextMeshPro>();

            buttonAudio = GetComponent<ButtonAudio>();
        }

        public void SetInteractable(bool value)
        {
            // Only the audio component's flag changes; the Selectable interactable state is left
            // as it was.
            if (buttonAudio != null)
                buttonAudio.interactable = value;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (!IsActive() || !IsInteractable())
                return;

            onClick();
        }

        public void SetAlpha(float alpha)
        {
            this.alpha = alpha;
            // Needs both a SpriteRenderer and a child TextMeshPro, since Awake leaves either field
            // null when the component is missing.
            sprite.SetAlpha(alpha);
            _textMesh.SetAlpha(alpha);
        }

        public void SetText(string text)
        {
            _textMesh.text = text;
        }
    }

    public static class Button2DExtension
    {
        public static Tween DOFade(this Button2D button, float alpha, float duration)
        {
            return DOTween.To(() => button.alpha, x => button.SetAlpha(x), alpha, duration);
        }
    }
}
