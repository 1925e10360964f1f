/*
 * Float that drifts around startValue. Each Update call after the current lerp finishes starts a
 * new one, which runs from the previous target to a random offset in [0, valueDelta] over a random
 * duration taken from timeRange.
 */
using Engine.Core.Asyncs;
using Engine.Unity.Core.Asyncs;
using UnityEngine;

namespace Engine.Unity.Core.Mathl
{
    [System.Serializable]
    public class ChangingFloat
    {
        public float startValue;

        public float valueDelta;
        [Space(10)] public RangeFloat timeRange;

        private TimeUtils.TimeLerp deltaTimeLerp = new TimeUtils.TimeLerp();

        public float value
        {
            get { return startValue + deltaTimeLerp.currentValue; }
        }

        public void Update()
        {
            if (deltaTimeLerp.isFinished)
            {
                SetDelta();
            }
        }

        public void SetDelta()
        {
            float finishDelta = deltaTimeLerp.finishValue;
            deltaTimeLerp.SetValues(finishDelta, Random.Range(0, valueDelta), timeRange.Random());
        }
    }
}
