// Stand-in for UnityEngine.MonoBehaviour (Unity engine), for running the game headless.
using System;
using System.Collections;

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

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return Coroutines.Start(routine, this);
        }

        public void StopCoroutine(Coroutine routine) => Coroutines.Stop(routine);

        public void StopAllCoroutines() => Coroutines.StopAll(this);
    }
}
