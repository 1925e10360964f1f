/*
 * Builds the chapter menu of a scene. At initialization it picks a card prefab by screen aspect
 * and creates one card per menu entry under the scroll content. Each card gets a finished, current
 * or locked look and a click handler, based on its position against the current level, and the
 * menu then scrolls to a target card. When the scene starts, a saved needUnlockNewLevel flag
 * triggers a one-time animation that stamps the previous chapter finished, scrolls to the current
 * one and unlocks it. Both paths end by firing FinishShowSignal.
 */
using System;
using DG.Tweening;
using Engine.Core.Asyncs;
using Engine.Unity.Core.Asyncs;
using Engine.Unity.Core.UI;
using Engine.Unity.Scroll;
using ObreVo.MainMenu.Models;
using ObreVo.MainMenu.Signals;
using ObreVo.MainMenu.UI;
using ObreVo.Models;
using ObreVo.Models.Save;
using ObreVo.Novel.Models;
using ObreVo.Sounds.Models;
using ObreVo.Systems;
using Engine.Unity.Core.Scenes;
using ObreVo.Sounds;
using Zenject;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace ObreVo.MainMenu.Managers
{
    public class MainMenuManager : SceneCore
    {
        [Header("Menu")]
        public MenuElements menuElementsModel;
        public ScrollController scrollController;

        [Header("UI Prefabs")]
        public NovelChapterElement defaultUIContainer;
        public NovelChapterElement wideUIContainer;

        public AudioModel unlockAudio;

        [Header("Scenes")]
        public SceneField novelScene;
        public SceneField cardScene;

        [Header("Popup Messages")]
        [Header("Not Available")]
        [TextArea] public string notAvailableMessage;

        [TextArea] public string notAvailableInfo;

        [TextArea]
        [Header("Finished")] public string finishedMessage;

        [TextArea] public string finishedInfo;

        /// <summary>
        /// Delay before, and length of, the scroll from the just-finished card to the newly
        /// unlocked one, in seconds as taken by the tween.
        /// </summary>
        [Header("Unlock propeties")] public float scrollMoveDelay = 0.25f;
        public float scrollMoveDuration = 1f;

        /// <summary>
        /// Prefab chosen by InitUIContainer; InitMenu clones it for every menu entry.
        /// </summary>
        private NovelChapterElement _elementPrefabContainer;
        /// <summary>
        /// These three are filled in by SetLevelFinished and SetLevelCurrent while InitMenu runs,
        /// and read afterwards by OnInitialize and AnimateUnlockNewLevel.
        /// </summary>
        private MenuUIElement _levelScrollTarget;
        private MenuUIElement _levelToFinish;
        private MenuUIElement _levelToUnlock;
        private GameInfo _gameInfo;
        private UserSaveModel _userData;
        
        private PopupController _popupController;
        private InteractiveSystem _interactiveSystem;
        private SignalBus _signalBus;
        private ISoundController _soundController;

        [Inject]
        public void ConstructInfo(GameInfo gameInfo, UserSaveModel userSave)
        {
            _gameInfo = gameInfo;
            _userData = userSave;
        }
        
        [Inject]
        public void ConstructSystems(PopupController popupController, InteractiveSystem interactiveSystem, SignalBus signalBus, ISoundController soundController)
        {
            _popupController = popupController;
            _interactiveSystem = interactiveSystem;
            _signalBus = signalBus;
            _soundController = soundController;
        }
        
        protected override async void OnInitialize()
        {
            // InitUIContainer must run before InitMenu, which clones the prefab it chooses.
            InitUIContainer();
            InitMenu();
            // The initial scroll position is set only after the end of the frame, once the new
            // cards have gone through that frame.
            await new WaitForEndOfFrame();
            scrollController.SetPosition(_levelScrollTarget.transform);
        }

        protected override void StartScene()
        {
            AnimateUnlockNewLevel();
        }

        private async void AnimateUnlockNewLevel()
        {
            // Without a pending unlock the menu counts as shown right away, so listeners still
            // receive the signal.
            if (!_userData.file.needUnlockNewLevel)
            {
                _signalBus.Fire<FinishShowSignal>();
                return;
            }

            // The flag is cleared and saved before any animation, so the unlock plays only once
            // even if the scene is left partway through.
            _userData.file.needUnlockNewLevel = false;
            _userData.Save();

            _soundController.Play(unlockAudio);
            // Input stays blocked for the whole sequence and is restored only after the unlocked
            // card's tween completes.
            _interactiveSystem.SetInteractive(false);
            await _levelToFinish.SetFinishedTween();

            var scrollToTween = scrollController.MoveToTarget(_levelToUnlock.transform, scrollMoveDuration, Ease.OutCirc);
            // SetDelay is applied before awaiting, so the scroll starts scrollMoveDelay seconds
            // (0.25 by default) after the finish tween and lasts scrollMoveDuration.
            await scrollToTween.SetDelay(scrollMoveDelay);

            await _levelToUnlock.SetActiveTween();
            _interactiveSystem.SetInteractive(true);
            _signalBus.Fire<FinishShowSignal>();
        }

        private void InitUIContainer()
        {
            // Screens wider than 0.75 width to height use the wide prefab. A 1080x1920 portrait
            // screen gives 0.5625 and takes the default one, while a square screen gives 1.0 and
            // takes the wide one.
            float cameraAspect = Camera.main.aspect;
            float maxDefaultAspect = 0.75f;

            if (cameraAspect >= maxDefaultAspect + Mathf.Epsilon)
            {
                _elementPrefabContainer = wideUIContainer;
            }
            else
            {
                _elementPrefabContainer = defaultUIContainer;
            }
        }

        private void InitMenu()
        {
            LevelModelBase[] allLevels = _gameInfo.GetAllLevels();
            // IndexOf compares level references; a level missing from the list yields -1.
            int currentIndex = Array.IndexOf(allLevels, _gameInfo.GetCurrentLevel());

            // Entries are walked from last to first, so each new card is parented after the
            // previous one and sibling order under the scroll content is the reverse of the list.
            for (int i = menuElementsModel.elements.Count; i > 0; i--)
            {
                MenuElementBase element = menuElementsModel.elements[i - 1];
                MenuUIElement elementUI = Instantiate(_elementPrefabContainer);

                elementUI.name = element.level.name;
                elementUI.gameObject.SetActive(true);
                elementUI.transform.SetParent(scrollController.scrollTransform);

                // Chapter numbers come from a level's position in GetAllLevels, not in the menu
                // list, so the third level there is shown as 3.
                int elementIndex = Array.IndexOf(allLevels, element.level);

                elementUI.Init(element, elementIndex + 1, _gameInfo.playerGender);
                elementUI.InitAudio(_soundController);
                UpdateLevelView(elementUI, elementIndex, currentIndex);
            }
        }

        /// <summary>
        /// With currentLevelIndex 2, elements 0 and 1 are finished, 2 is current and 3 onward are
        /// locked.
        /// </summary>
        private void UpdateLevelView(MenuUIElement uiElement, int elementIndex, int currentLevelIndex)
        {
            bool isCurrentLevel = elementIndex == currentLevelIndex;
            bool isFinishedLevel = elementIndex < currentLevelIndex;
            bool isLockLevel = elementIndex > currentLevelIndex;

            if (isFinishedLevel)
            {
                SetLevelFinished(uiElement, elementIndex, currentLevelIndex);
            }
            else if (isLockLevel)
            {
                SetLevelLock(uiElement);
            }
            else if (isCurrentLevel)
            {
                SetLevelCurrent(uiElement);
            }
        }

        private void SetLevelFinished(MenuUIElement uiElement, int elementIndex, int currentLevelIndex)
        {
            // Only the level just before the current one can be waiting for its finish animation;
            // with current index 2 that is index 1.
            bool isNeedUnlockState = elementIndex == currentLevelIndex - 1;
            
            if (_userData.file.needUnlockNewLevel && isNeedUnlockState)
            {
                // That card keeps its unfinished look so SetFinishedTween can animate it later,
                // and the menu opens scrolled to it.
                _levelScrollTarget = uiElement;
                _levelToFinish = uiElement;
            }
            else
            {
                uiElement.SetFinished();
            }

            // Every finished card shows the finished popup on click, including the one still
            // waiting for its animation.
            uiElement.onClick += FinishedLevel_onClick;
        }

        private void SetLevelLock(MenuUIElement uiElement)
        {
            uiElement.Lock();
            uiElement.onClick += NotAvailableLevel_onClick;
        }

        private void SetLevelCurrent(MenuUIElement uiElement)
        {
            if (_userData.file.needUnlockNewLevel)
            {
                // The new current card is shown locked until AnimateUnlockNewLevel plays its
                // activate tween, but a click still goes to CurrentLevel_onClick.
                uiElement.Lock();
                _levelToUnlock = uiElement;
            }
            else
            {
                _levelScrollTarget = uiElement;
            }

            uiElement.onClick += CurrentLevel_onClick;
        }

        private void FinishedLevel_onClick(MenuUIElement uiElement)
        {
            _popupController.Show(finishedMessage, finishedInfo, HideType.Full);
        }

        private void CurrentLevel_onClick(MenuUIElement uiElement)
        {
            // Only novel chapters start a scene; a click on a current level of any other type does
            // nothing.
            if (uiElement.level is NovelChapter)
            {
                ToNovel();
                return;
            }
        }

        private void NotAvailableLevel_onClick(MenuUIElement uiElement)
        {
            _popupController.Show(notAvailableMessage, notAvailableInfo, HideType.Full);
        }

        private void ToNovel()
        {
            // loadController comes from SceneCore and is given the scene's name.
            loadController.ToScene(novelScene.name);
        }

        private void ToCard()
        {
            loadController.ToScene(cardScene.name);
        }

        private void OnDestroy()
        {
            _popupController = null;
        }
    }
}
