/*
 * Abstract base for scene loaders. It declares the two ToScene overloads and owns three events,
 * which subclasses raise through the protected helpers as a load starts, as it finishes and as the
 * new scene starts.
 */
using UnityEngine;

namespace Engine.Unity.Core.Loading
{
    public abstract class LoadControllerBase : MonoBehaviour
    {
        public abstract void ToScene(string sceneName);
        public abstract void ToScene(string sceneName, LoadingType loadingType);

        #region Events

        public delegate void LoadStartDelegate();

        public delegate void LoadFinishedDelegate();

        public delegate void SceneStartDelegate();
        

        public event LoadStartDelegate     onLoadStart;
        public event LoadFinishedDelegate  onLoadFinished;
        public event SceneStartDelegate    onSceneStarted;


        protected void LoadStartEventInvoke()
        {
            // The null check skips raising the event when nobody has subscribed; the two helpers
            // below do the same.
            if (onLoadStart == null) return;

            onLoadStart();
        }


        protected void LoadFinishedEventInvoke()
        {
            if (onLoadFinished == null) return;

            onLoadFinished();
        }


        protected void SceneStartedEventInvoke()
        {
            if (onSceneStarted == null) return;

            onSceneStarted();
        }

        #endregion
    }
}
