/*
 * Drives the AsyncScheduler from Unity's frame loop. Initialize creates one GameObject that is
 * kept across scene loads and carries this component. Its Update calls the scheduler's Invoke once
 * per frame.
 */
using UnityEngine;
using Engine.Core.Asyncs;
using Zenject;

namespace Engine.Unity.Core.Asyncs
{
    public class UnityAsync : MonoBehaviour
    {
        private static bool _isInit;

        private static AsyncScheduler _asyncScheduler => AsyncScheduler.Instance;
        #region PUBLIC_API

        public static void Initialize()
        {
            // The static flag makes repeated calls no-ops, so at most one such object is created
            // through Initialize.
            if (_isInit == false)
            {
                var obj = new GameObject("UnityAsync");
                DontDestroyOnLoad(obj);
                obj.AddComponent<UnityAsync>();

                _isInit = true;
            }
        }

        #endregion

        #region MONO_BEHAVIOUR_METHODS

        private void Update()
        {
            _asyncScheduler.Invoke();
        }

        #endregion
    }
}
