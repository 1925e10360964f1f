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
            this.keys = keys;
        }

        public WrapMode preWrapMode { get; set; } = WrapMode.ClampForever;
        public WrapMode postWrapMode { get; set; } = WrapMode.ClampForever;

        public Keyframe[] keys
        {
            get => (Keyframe[])_keys.Clone();
            set => _keys = (value ?? Array.Empty<Keyframe>()).OrderBy(k => k.time).ToArray();
        }

        public int length => _keys.Length;

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float slope = timeEnd == timeStart ? 0f : (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, slope), new Keyframe(timeEnd, valueEnd, slope, 0f));
        }

        public float Evaluate(float time)
        {
            if (_keys.Length == 0)
                return 0f;
            if (_keys.Length == 1)
                return _keys[0].value;

            float start = _keys[0].time;
            float end = _keys[_keys.Length - 1].time;
            if (time < start)
                time = Wrap(time, start, end, preWrapMode);
            else if (time > end)
                time = Wrap(time, start, end, postWrapMode);

            if (time <= start)
                return _keys[0].value;
            if (time >= end)
                return _keys[_keys.Length - 1].value;

            int i = 1;
            while (_keys[i].time < time)
                i++;
            return Interpolate(_keys[i - 1], _keys[i], time);
        }

        private static float Wrap(float time, float start, float end, WrapMode mode)
        {
            float span = end - start;
            if (span <= 0f)
                return start;
            float offset = time - start;
            switch (mode)
            {
                case WrapMode.Loop:
                    return start + (offset % span + span) % span;
                case WrapMode.PingPong:
                    float phase = (offset % (2f * span) + 2f * span) % (2f * span);
                    return start + (phase <= span ? phase : 2f * span - phase);
                default:
                    return time < start ? start : end;
            }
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
