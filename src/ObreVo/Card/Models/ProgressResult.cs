/*
 * Maps a progress value to a ProgressType using ordered threshold ranges, falling back to a
 * configurable best type above the last threshold.
 */
using System;
using UnityEngine;
namespace ObreVo.Card.Models
{
    public class ProgressResult : ScriptableObject
    {
        [Header("Range")]
        public RangeInfo[] ranges;

        public ProgressType bestRangeType = ProgressType.Best;
        
        /// <summary>
        /// Returns the type of the first range whose rangePoint is at or above progress, so ranges
        /// must be sorted ascending; with points 0.3 and 0.7, progress 0.5 gives the second entry's
        /// type and 0.9 gives bestRangeType.
        /// </summary>
        public ProgressType GetResultType (float progress)
        {
            for(int i = 0; i < ranges.Length; i++)
            {
                var info = ranges[i];

                if(progress <= info.rangePoint)
                {
                    return info.progressType;
                }
            }

            var bestInfo = ranges[ranges.Length - 1];

            if(progress > bestInfo.rangePoint)
            {
                return bestRangeType;
            }

            return ProgressType.None;
        }
    }

    [Serializable]
    public class RangeInfo
    {
        public float rangePoint;

        public ProgressType progressType;
    }
}
