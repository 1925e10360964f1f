// Stand-in for DG.Tweening.ShortcutExtensionsTMPro (DOTween Pro), for running the game headless: the TextMesh Pro shortcuts.
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using TMPro;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensionsTMPro
    {
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this TMP_Text target, float endValue, float duration)
        {
            return DOTween.ToColor(target, () => target.color, c => target.color = c, new Color(0f, 0f, 0f, endValue), duration, true);
        }
    }
}
