/*
 * Builds and runs the end-of-game scene. During initialization it creates one result card per
 * configured container, choosing each card's variant from the saved novel variables. It also fills
 * the detail window with one slider per chapter and averages chapter progress into a total. On
 * scene start, input is disabled while the scroll moves to position 0 and the progress bar tweens
 * to that total, then input is re-enabled. The buttons wipe the save and load the start scene,
 * show or hide the detail window, or open a configured URL.
 */
using DG.Tweening;
using Engine.Core.Asyncs;
using Engine.Unity.AssetManagers;
using Engine.Unity.Core.Asyncs;
using Engine.Unity.Core.Scenes;
using Engine.Unity.Core.UI;
using Engine.Unity.Models;
using Engine.Unity.Scroll;
using ObreVo.FinishGame.Models;
using ObreVo.FinishGame.UI;
using ObreVo.Models;
using ObreVo.Models.Save;
using ObreVo.Novel.Models;
using ObreVo.Systems;
using ObreVo.UI;
using System;
using UnityEngine;
using Zenject;

namespace ObreVo.FinishGame.Managers
{
    public class FinishGameManager : SceneCore
    {
        [Header("Scroll")]
        public ScrollController scrollController;
        public RectTransform scrollContent;
        public FinishUIElement finishUIElementPrefab;

        [Header("Main UI")]
        public ProgressBarBase progressBar;
        public Button2D replayButton;

        [Header("Detail Progress UI")]
        public Button2D openDetailButton;
        public Button2D closeDetailButton;
        public LevelProgressWindow progressWindow;

        [Header("Text")]
        public TMPro.TextMeshPro topText;
        public GenderTextModel topTextModel;

        [Header("Model")]
        public FinishMenuModel modelInfo;

        [Header("Site")]
        public Button2D siteButton;
        public StringModel siteUrl;

        /// <summary>
        /// Number of existing scrollContent children that stay after each new card. With 3 existing
        /// children, a new card gives childCount 4, so it moves to index 4 - 1 - 2 = 1 and leaves
        /// two after it; later cards land one index further, so the order from the model is kept.
        /// </summary>
        public int elementIndexOffset = 2;

        [Header("Scenes")]
        public SceneField startScene;

        [Header("Enter animation")]
        public float scrollMoveDuration = 1f;
        public float progressChangeDuration = 1f;

        /// <summary>
        /// Mean of all chapter progress values, computed in InitProgressElements and used as the
        /// progress bar's target during the enter animation.
        /// </summary>
        private float _totalProgress;
        private GameInfo _gameInfo;
        private UserSaveModel _userData;
        private InteractiveSystem _interactiveSystem;
        private WindowControllerBase _windowController;

        [Inject]
        public void ConstructInfo(GameInfo gameInfo, UserSaveModel userData)
        {
            _gameInfo = gameInfo;
            _userData = userData;
        }

        [Inject]
        public void ConstructSystems(InteractiveSystem interactiveSystem, WindowControllerBase windowController)
        {
            _interactiveSystem = interactiveSystem;
            _windowController = windowController;
        }

        /// <summary>
        /// Cards and sliders are built here, before StartScene runs the animation that scrolls over
        /// them and reads _totalProgress.
        /// </summary>
        protected override void OnInitialize()
        {
            InitMenuElements();
            InitProgressElements();

            replayButton.onClick += ReplayButton_onClick;

            openDetailButton.onClick += DetailButton_onClick;
            closeDetailButton.onClick += CloseDetailButton_onClick;

            siteButton.onClick += SiteButton_onClick;
        }

        private void InitMenuElements()
        {
            // The heading text depends on the player's gender stored in GameInfo.
            topText.text = topTextModel.GetByGender(_gameInfo.playerGender);

            for (int i = 0; i < modelInfo.elements.Length; i++)
            {
                FinishElementContainer elementContainer = modelInfo.elements[i];
                // Each container resolves to its first element whose conditions match the saved
                // ink variables, or to its default element.
                FinishElementInfo element = elementContainer.GetElement(_userData.file.novelVariables);
                CreateMenuElement(element);
            }
        }

        private void InitProgressElements()
        {
            _totalProgress = 0;
            LevelModelBase[] chapters = _gameInfo.GetAllLevels();
            for (int i = 0; i < chapters.Length; i++)
            {
                NovelChapter chapter = chapters[i] as NovelChapter;
                float chapterProgress = _gameInfo.GetChapterProgress(chapter);
                _totalProgress += chapterProgress;
                // The window receives the zero-based index and labels the slider with index + 1.
                progressWindow.CreateSliderElement(i, chapterProgress);
            }
            // Sum divided by the level count; for example, chapters at 1, 0.5 and 0 give (1 + 0.5
            // + 0) / 3 = 0.5.
            _totalProgress /= chapters.Length;
        }

        protected override void StartScene()
        {
            AnimateSceneEnter();
        }

        private void CreateMenuElement(FinishElementInfo elementModel)
        {
            FinishUIElement createdObject = Instantiate(finishUIElementPrefab, scrollContent);
            createdObject.Init(elementModel, _gameInfo.playerGender);
            // Computed after Instantiate, so childCount already includes the new card, which is
            // not counted among the trailing children.
            int childIndex = scrollContent.childCount - 1 - elementIndexOffset;
            createdObject.transform.SetSiblingIndex(childIndex);
        }

        /// <summary>
        /// Because each step is awaited, the scroll move finishes before the bar tween starts, and
        /// interaction stays off for both.
        /// </summary>
        private async void AnimateSceneEnter()
        {
            _interactiveSystem.SetInteractive(false);

            // Scrolling waits until the end of the current frame, one frame boundary after the
            // cards were instantiated.
            await new WaitForEndOfFrame();
            await scrollController.MoveToTarget(0, scrollMoveDuration, Ease.OutCirc);
            await progressBar.SetProgressTween(_totalProgress, progressChangeDuration).SetEase(Ease.OutCirc);

            _interactiveSystem.SetInteractive(true);
        }

        private void ReplayButton_onClick()
        {
            // The save is cleared before the scene change, so the start scene sees the cleared
            // data.
            _userData.ClearData();
            loadController.ToScene(startScene.name);
        }

        private void DetailButton_onClick()
        {
            _windowController.Show(progressWindow);
        }

        private void CloseDetailButton_onClick()
        {
            _windowController.Hide(progressWindow, HideType.Full);
        }

        private void SiteButton_onClick()
        {
            Application.OpenURL(siteUrl.value);
        }
    }
}
