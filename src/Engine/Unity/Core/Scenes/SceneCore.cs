using Engine.Unity.Core.Loading;
using UnityEngine;
using Zenject;

namespace Engine.Unity.Core.Scenes
{
    /// <summary>
    /// Scene entry point: OnInitialize runs when its scene has loaded, StartScene when the loader
    /// starts the scene (input on), each once. Driven by loader events, not Unity messages, since
    /// subclasses declare their own Start and OnDestroy.
    /// </summary>
    public abstract class SceneCore : MonoBehaviour
    {
        protected LoadControllerBase loadController;

        // Not named Construct: subclasses declare their own [Inject] Construct overloads.
        [Inject]
        public void ConstructSceneCore(LoadControllerBase loadController)
        {
            this.loadController = loadController;
            loadController.onLoadStart += LoadController_onLoadStart;
            loadController.onLoadFinished += LoadController_onLoadFinished;
            loadController.onSceneStarted += LoadController_onSceneStarted;
        }

        protected abstract void OnInitialize();

        protected abstract void StartScene();

        private void LoadController_onLoadStart()
        {
            // Leaving the scene before it started: nothing more is called on it.
            Unsubscribe();
        }

        private void LoadController_onLoadFinished()
        {
            loadController.onLoadFinished -= LoadController_onLoadFinished;
            // Unity null: the object was destroyed, so its scene is gone.
            if (this == null)
            {
                Unsubscribe();
                return;
            }

            OnInitialize();
        }

        private void LoadController_onSceneStarted()
        {
            Unsubscribe();
            if (this != null)
                StartScene();
        }

        private void Unsubscribe()
        {
            loadController.onLoadStart -= LoadController_onLoadStart;
            loadController.onLoadFinished -= LoadController_onLoadFinished;
            loadController.onSceneStarted -= LoadController_onSceneStarted;
        }
    }
}
