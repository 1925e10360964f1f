// Stand-in for UnityEngine.Keyframe (Unity engine), for running the game headless.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;
    }
}
