// Stand-in for UnityEngine.MonoBehaviour (Unity engine), for running the game headless.
using System;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal Messages messages;
        internal bool awoken;
        internal bool started;
        internal bool enableCalled;
        internal Action updateCall, fixedUpdateCall, lateUpdateCall;

        public MonoBehaviour()
        {
            messages = Messages.For(GetType());
        }
    }
}
