using UnityEngine;

namespace Engine.Unity.Colors
{
    public static class ColorExtension
    {
        #region Public API

        /// <summary>
        /// Return color with replaced alpha
        /// </summary>
        public static Color WithAlpha(this Color color, float alpha)
        {
            color.a = alpha;
            return color;
        }

        /// <summary>
        /// Возвращает hex формат цвета, без учета альфа-канала
        /// </summary>
        public static string ToRGBHex(this Color color)
        {
            return string.Format("#{0:X2}{1:X2}{2:X2}", ToByte(color.r), ToByte(color.g), ToByte(color.b));
        }

        /// <summary>
        /// Clamping makes out-of-range channels give 00 or FF. The cast truncates, so 0.5 gives 127
        /// (7F).
        /// </summary>
        private static byte ToByte(float f)
        {
            f = Mathf.Clamp01(f);
            return (byte) (f * 255);
        }

        #endregion
    }
}
