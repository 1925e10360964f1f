// Stand-in for UnityEngine.AnimationCurve (Unity engine), for running the game headless.
using System;
using System.Linq;

namespace UnityEngine
{
    [Serializable]
    public class AnimationCurve
    {
        private Keyframe[] _keys;

        public AnimationCurve(params Keyframe[] keys)
        {
            _keys = (keys ?? Array.Empty<Keyframe>()).OrderBy(k => k.time).ToArray();
        }

        public float Evaluate(float time)
        {
            if (_keys.Length == 0)
                return 0f;
            if (_keys.Length == 1)
                return _keys[0].value;

            float start = _keys[0].time;
            float end = _keys[_keys.Length - 1].time;
            // Outside the keys the end values are always held; the stub has no wrap modes, while
            // Unity's curves can also loop or ping-pong.
            if (time <= start)
                return _keys[0].value;
            if (time >= end)
                return _keys[_keys.Length - 1].value;

            int i = 1;
            while (_keys[i].time < time)
                i++;
            return Interpolate(_keys[i - 1], _keys[i], time);
        }

        // Cubic Hermite between two keys; an infinite tangent holds the left value (a step).
        private static float Interpolate(Keyframe k0, Keyframe k1, float time)
        {
            float dt = k1.time - k0.time;
            if (dt <= 0f || float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent))
                return k0.value;
            float t = (time - k0.time) / dt;
            float t2 = t * t;
            float t3 = t2 * t;
            float h00 = 2f * t3 - 3f * t2 + 1f;
            float h10 = t3 - 2f * t2 + t;
            float h01 = -2f * t3 + 3f * t2;
            float h11 = t3 - t2;
            return h00 * k0.value + h10 * dt * k0.outTangent + h01 * k1.value + h11 * dt * k1.inTangent;
        }
    }
}
