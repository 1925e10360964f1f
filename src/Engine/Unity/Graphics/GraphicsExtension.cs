using TMPro;
using UnityEngine;

namespace Engine.Unity.Graphics
{
    public static class GraphicsExtension
    {
        public static void SetAlpha(this SpriteRenderer renderer, float alpha)
        {
            Color color = renderer.color;
            color.a = alpha;
            renderer.color = color;
        }

        public static void SetAlpha(this TMP_Text text, float alpha)
        {
            Color color = text.color;
            color.a = alpha;
            text.color = color;
        }
    }
}
