/*
 * Serializable int bounds; Clamp uses Mathf.Clamp, so with min 1 and max 5, 0 gives 1, 7 gives 5,
 * and 3 stays 3.
 */
using System;
using UnityEngine;

namespace Engine.Unity.Core.Mathl
{
    [Serializable]
    public struct RangeInteger
    {
        public int min;
        public int max;

        public RangeInteger(int min, int max)
        {
            this.min = min;
            this.max = max;
        }

        public int Clamp(int value)
        {
            return Mathf.Clamp(value, min, max);
        }
    }
}
