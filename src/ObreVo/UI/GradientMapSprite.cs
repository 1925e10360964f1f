using DG.Tweening;
using UnityEngine;

namespace ObreVo.UI
{
    /// <summary>
    /// Sprite drawn by a gradient-map shader; the bottom colour of the gradient is a material
    /// property of its renderer.
    /// </summary>
    [RequireComponent(typeof(SpriteRenderer))]
    public class GradientMapSprite : MonoBehaviour
    {
        private const string BotColorProperty = "_BotColor";

        private Material material => GetComponent<SpriteRenderer>().material;

        public void SetBotColor(Color color)
        {
            material.SetColor(BotColorProperty, color);
        }

        public Tween SetBotColorTween(Color color, float duration)
        {
            // The start colour is read when the tween starts, so in a sequence it follows earlier
            // steps.
            Color startColor = color;
            return DOTween.To(() =>
            {
                startColor = material.GetColor(BotColorProperty);
                return 0f;
            }, t => SetBotColor(Color.Lerp(startColor, color, t)), 1f, duration);
        }
    }
}
