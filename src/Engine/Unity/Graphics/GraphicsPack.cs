using System;
using DG.Tweening;
using Engine.Unity.Colors;
using TMPro;
using UnityEngine;

namespace Engine.Unity.Graphics
{
    /// <summary>
    /// Sprites and texts faded and tinted together.
    /// </summary>
    public class GraphicsPack : MonoBehaviour
    {
        [Header("Elements")]
        public SpriteRenderer[] sprites = new SpriteRenderer[0];
        public TMP_Text[] texts = new TMP_Text[0];

        public void SetAlpha(float alpha)
        {
            foreach (SpriteRenderer sprite in sprites)
                sprite.SetAlpha(alpha);
            foreach (TMP_Text text in texts)
                text.SetAlpha(alpha);
        }

        public void SetColor(Color color)
        {
            foreach (SpriteRenderer sprite in sprites)
                sprite.color = color;
            foreach (TMP_Text text in texts)
                text.color = color;
        }

        public Tween DOFade(float endAlpha, float duration)
        {
            return DOLerp(color => color.WithAlpha(endAlpha), duration);
        }

        public Tween DOColor(Color endColor, float duration)
        {
            return DOLerp(color => endColor, duration);
        }

        /// <summary>
        /// One tween drives every element. Start colours are read on the first update, as DOTween
        /// reads a tweener's start value when it starts, so a tween appended in a sequence starts
        /// from the colours left by the steps before it.
        /// </summary>
        private Tween DOLerp(Func<Color, Color> getEndColor, float duration)
        {
            Color[] startColors = null;
            return DOTween.To(() => 0f, t =>
            {
                startColors = startColors ?? GetColors();
                for (int i = 0; i < startColors.Length; i++)
                {
                    SetColor(i, Color.Lerp(startColors[i], getEndColor(startColors[i]), t));
                }
            }, 1f, duration);
        }

        private Color[] GetColors()
        {
            Color[] colors = new Color[sprites.Length + texts.Length];
            for (int i = 0; i < sprites.Length; i++)
                colors[i] = sprites[i].color;
            for (int i = 0; i < texts.Length; i++)
                colors[sprites.Length + i] = texts[i].color;
            return colors;
        }

        private void SetColor(int index, Color color)
        {
            if (index < sprites.Length)
                sprites[index].color = color;
            else
                texts[index - sprites.Length].color = color;
        }
    }
}
