/*
 * Drives scene changes. ToScene either takes a loading-screen path or a plain transition path.
 * Both paths clear scheduled async work, lock interaction, swap to an empty scene to free memory
 * and load the target. Both then raise the base events in the order load start, load finished,
 * scene started. Loading screens are cloned at Awake and looked up by their LoadingType asset, and
 * the injected transition controller and interactive system are shared by every step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using DG.Tweening.Core;
using Engine.Core.Asyncs;
using Engine.Unity.Core.Asyncs;
using Engine.Unity.Core.Scenes;
using Engine.Unity.Core.Transition;
using ObreVo.Systems;
using UnityEngine;
using UnityEngine.SceneManagement;
using Zenject;
using Object = UnityEngine.Object;

namespace Engine.Unity.Core.Loading
{
    public class LoadController : LoadControllerBase
    {
        /// <summary>
        /// Prefabs cloned once in Awake; each needs a different loadingType, since a repeated key
        /// makes Dictionary.Add throw.
        /// </summary>
        [SerializeField] private List<LoadingScreen> _loadingScreens;

        public LoadingType defaultLoadingType;

        [SerializeField] private SceneField _emptyScene;

        private Dictionary<LoadingType, LoadingScreen> _screenDict;

        private LoadingScreen _currentScreen;
        private ITransitionController _transitionController;
        private InteractiveSystem _interactiveSystem;

        private void Awake()
        {
            // Handles only the first scene load after Awake; the handler removes itself, so later
            // loads go through ToScene.
            SceneManager.sceneLoaded += SceneManager_sceneLoaded;
            _interactiveSystem.ReInitialize();
            _interactiveSystem.SetInteractive(false);
            _screenDict = new Dictionary<LoadingType, LoadingScreen>();
            foreach (LoadingScreen screen in _loadingScreens)
            {
                // Clones are parented under this object so they live as long as it does, and they
                // start hidden until PrepareToLoad shows one.
                LoadingScreen copy = Object.Instantiate(screen);
                copy.transform.SetParent(transform);
                copy.gameObject.SetActive(false);
                _screenDict.Add(screen.loadingType, copy);
            }
        }

        [Inject]
        public void Construct(ITransitionController transitionController,InteractiveSystem interactiveSystem)
        {
            _transitionController = transitionController;
            _interactiveSystem = interactiveSystem;
        }

        private async void SceneManager_sceneLoaded(Scene scene, LoadSceneMode mode)
        {
            SceneManager.sceneLoaded -= SceneManager_sceneLoaded;

            LoadFinishedEventInvoke();
            // Lets the rest of the frame run before interaction is enabled and the scene-started
            // event fires.
            await new WaitForEndOfFrame();
            StartScene();
        }


        public override void ToScene(string sceneName)
        {
            ToScene(sceneName, defaultLoadingType);
        }

        public override void ToScene(string sceneName, LoadingType loadingType)
        {
            if (loadingType.withLoadingScreen)
            {
                ToSceneLoadingScreen(sceneName, loadingType);
            }
            else
            {
                ToSceneTransition(sceneName, loadingType.transitionType);
            }
        }

        private async void ToSceneLoadingScreen(string sceneName, LoadingType loadingType)
        {
            PrepareToLoad();
          
            // Throws KeyNotFoundException if no configured screen carries this loadingType.
            _currentScreen = _screenDict[loadingType];
            // The first Begin/Finish pair covers the switch to the loading screen; the second pair
            // near the end covers its removal before the scene starts.
            await _transitionController.Begin(loadingType.transitionType);
            _currentScreen.PrepareToLoad();
            await _transitionController.Finish(loadingType.transitionType);

            _currentScreen.StartLoading();
            await UnloadClearFunc();
            await LoadSceneAsyncScreen(sceneName);

            PreloadFinish();

            await _transitionController.Begin(loadingType.transitionType);
            _currentScreen.FinishLoad();
            await _transitionController.Finish(loadingType.transitionType);

            StartScene();

            _currentScreen = null;
        }

        private async void ToSceneTransition(string sceneName, TransitionType transitionType)
        {
            PrepareToLoad();
            await _transitionController.Begin(transitionType);
            await UnloadClearFunc();
            await LoadSceneAsync(sceneName);

            PreloadFinish();

            await _transitionController.Finish(transitionType);

            StartScene();
        }

        private void PrepareToLoad()
        {
            _interactiveSystem.SetInteractive(false);
            AsyncScheduler.Instance.Clear();
            LoadStartEventInvoke();
        }

        private async Task UnloadClearFunc()
        {
            // Loading an empty scene first releases the old scene's objects, so UnloadUnusedAssets
            // and GC.Collect can free its assets before the target loads.
            await SceneManager.LoadSceneAsync(_emptyScene.name);
            await Resources.UnloadUnusedAssets();
            GC.Collect();
        }


        private async Task LoadSceneAsync(string sceneName)
        {
            await SceneManager.LoadSceneAsync(sceneName);
        }

        private async Task LoadSceneAsyncScreen(string sceneName)
        {
            await LoadSceneAsyncScreenOperation(sceneName);
        }

        private IEnumerator LoadSceneAsyncScreenOperation(string sceneName)
        {
            AsyncOperation asop = SceneManager.LoadSceneAsync(sceneName);
            float progress = 0;
            while (!asop.isDone)
            {
                // Unity reports progress up to 0.9 while loading and only reaches 1 on activation,
                // so dividing by 0.9 fills the bar; for example 0.45 becomes 0.5.
                progress = Mathf.Clamp01(asop.progress / 0.9f);
                _currentScreen.SetProgress(progress);

                yield return null;
            }
        }

        private void PreloadFinish()
        {
            // Interaction is rebuilt for the new scene but kept off until StartScene, after the
            // closing transition.
            _interactiveSystem.ReInitialize();
            _interactiveSystem.SetInteractive(false);
            LoadFinishedEventInvoke();
        }

        private void StartScene()
        {
            _interactiveSystem.SetInteractive(true);
            AsyncScheduler.Instance.Clear();
            SceneStartedEventInvoke();
        }
    }
}
