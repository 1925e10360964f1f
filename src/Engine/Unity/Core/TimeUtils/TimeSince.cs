using UnityEngine;

namespace Engine.Unity.Core.TimeUtils
{
    /// <summary>
    /// Game time (Time.time) passed since Fixate; 0 until fixated and after Reset.
    /// </summary>
    public class TimeSince
    {
        private float _fixedTime;
        private bool _isFixed;

        public float delta
        {
            get { return _isFixed ? Time.time - _fixedTime : 0f; }
        }

        public void Fixate()
        {
            _fixedTime = Time.time;
            _isFixed = true;
        }

        public void Reset()
        {
            _isFixed = false;
        }
    }
}
