// Stand-in for DG.Tweening.DOTweenModuleSprite (DOTween), for running the game headless: the SpriteRenderer shortcuts.
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTweenModuleSprite
    {
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return DOTween.ToColor(target, () => target.color, c => target.color = c, new Color(0f, 0f, 0f, endValue), duration, true);
        }

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            return DOTween.ToColor(target, () => target.color, c => target.color = c, endValue, duration, false);
        }
    }
}
