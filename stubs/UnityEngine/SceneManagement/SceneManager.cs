// Stand-in for UnityEngine.SceneManagement.SceneManager (Unity engine), for running the game headless; scenes come from builders registered with UnityHost.
using System;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        // The load proceeds at the end of frames; the old scene goes when the new one activates.
        public static AsyncOperation LoadSceneAsync(string sceneName) => SceneRegistry.RequestLoad(sceneName);

        public static Scene GetActiveScene() => new Scene(SceneRegistry.activeHandle);

        internal static void RaiseSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            UnityAction<Scene, LoadSceneMode> handlers = sceneLoaded;
            if (handlers == null)
                return;
            foreach (Delegate d in handlers.GetInvocationList())
                Lifecycle.Call(() => ((UnityAction<Scene, LoadSceneMode>)d)(scene, mode));
        }

        internal static void ClearHandlers() => sceneLoaded = null;
    }
}
