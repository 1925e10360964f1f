/*
 * Static math helpers for 2D orientation tests and linear range remapping, with float extensions
 * built on them.
 */
using DG.Tweening.Plugins;
using UnityEngine;

namespace Engine.Unity.Core.Mathl
{
    public static class Mathl
    {
        public static bool IsClockWise(Vector2 center, Vector2 orientationVec, Vector2 currentVec)
        {
            // Takes the 2D cross product of both vectors measured from center, and zero or
            // negative counts as clockwise; for example, orientation (1,0) and current (0,-1) give
            // -1, so the result is true.
            float result = (orientationVec.x - center.x) * (currentVec.y - center.y) -
                           (orientationVec.y - center.y) * (currentVec.x - center.x);

            return result <= 0;
        }

        public static float Map(float value, float fromA, float toA, float fromB, float toB)
        {
            float dA = Mathf.Abs(fromA - value);
            float dBase = Mathf.Abs(toA - fromA);
            // Progress uses absolute distances and is clamped to [0,1]. Map(5, 0, 10, 100, 200)
            // gives 0.5 and then 150; with fromB and toB swapped it gives 200 - 50 = 150.
            float progress = dA / dBase;
            progress = Mathf.Clamp01(progress);
            
            float dResult = Mathf.Abs(fromB - toB);
            float finalDelta = dResult * progress;

            bool minusDelta = fromB > toB;
            if (minusDelta)
            {
                finalDelta = fromB - finalDelta;
            }
            else
            {
                finalDelta += fromB;
            }

            return finalDelta;
        }

        public static float MapOne(this float value, float fromA, float toA)
        {
            return Map(value, fromA, toA, 0, 1);
        }

        public static float OneMinus(this float value)
        {
            return 1f - value;
        }
    }
}
