using UnityEngine;

namespace Engine.Unity.Core.TimeUtils
{
    /// <summary>
    /// Value that moves from a start to a finish over a duration of game time (Time.time); it is
    /// read, not ticked. A fresh instance is finished at 0.
    /// </summary>
    public class TimeLerp
    {
        public float startValue { get; private set; }
        public float finishValue { get; private set; }
        public float duration { get; private set; }

        private float _startTime;

        public void SetValues(float start, float finish, float duration)
        {
            startValue = start;
            finishValue = finish;
            this.duration = duration;
            _startTime = Time.time;
        }

        /// <summary>
        /// 0..1; a zero or negative duration is finished at once.
        /// </summary>
        public float progress
        {
            get { return duration > 0 ? Mathf.Clamp01((Time.time - _startTime) / duration) : 1f; }
        }

        public bool isFinished
        {
            get { return progress >= 1f; }
        }

        public float currentValue
        {
            get { return Mathf.Lerp(startValue, finishValue, progress); }
        }
    }
}
