/*
 * Alpha-only setters for a SpriteRenderer or TMP text. Each reads the current colour and writes
 * back what WithAlpha returns for it.
 */
using Engine.Unity.Colors;
using TMPro;
using UnityEngine;

namespace Engine.Unity.Graphics
{
    public static class GraphicsExtension
    {
        public static void SetAlpha(this SpriteRenderer renderer, float alpha)
        {
            renderer.color = renderer.color.WithAlpha(alpha);
        }

        public static void SetAlpha(this TMP_Text text, float alpha)
        {
            text.color = text.color.WithAlpha(alpha);
        }
    }
}
