using DG.Tweening;
using UnityEngine;

namespace ObreVo.UI
{
    /// <summary>
    /// Sprite whose shader blends it to greyscale: 0 is full colour, 1 fully grey.
    /// </summary>
    [RequireComponent(typeof(SpriteRenderer))]
    public class GreyScaleSprite : MonoBehaviour
    {
        private const string TransitionProperty = "_GreyScale";

        private Material material => GetComponent<SpriteRenderer>().material;

        public void SetTransition(float t)
        {
            material.SetFloat(TransitionProperty, t);
        }

        public Tween SetTransitionTween(float t, float duration)
        {
            return DOTween.To(() => material.GetFloat(TransitionProperty), SetTransition, t, duration);
        }
    }
}
