/*
 * Serializable float bounds; Random draws through UnityEngine.Random.Range, and the constructor
 * stores min and max as given, without ordering or checking them.
 */
using System;

namespace Engine.Unity.Core.Mathl
{
    [Serializable]
    public struct RangeFloat
    {
        public float min;
        public float max;

        public RangeFloat(float min, float max)
        {
            this.min = min;
            this.max = max;
        }

        /// <summary>
        /// Uniform value in [min, max].
        /// </summary>
        public float Random()
        {
            return UnityEngine.Random.Range(min, max);
        }
    }
}
