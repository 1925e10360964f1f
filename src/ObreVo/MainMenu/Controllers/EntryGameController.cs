/*
 * Routes the entry scene to the right scene based on the save file. In a debug build with a test
 * scene set, it loads the test scene. Otherwise it checks, in priority order, for a pending
 * opening cutscene, a finished game, a saved card chat, then a fresh start or saved novel state,
 * and falls back to the main menu.
 */
using Engine.Unity.Core.Scenes;
using ObreVo.Models;
using ObreVo.Models.Save;
using ObreVo.Novel.Models;
using Zenject;
using UnityEngine;

namespace ObreVo.MainMenu.Controllers
{
    public class EntryGameController : SceneCore
    {
        [Header("Scenes")]
        public SceneField startCutScene;
        public SceneField mainMenuScene;
        public SceneField novelScene;
        public SceneField cardScene;
        public SceneField finishGameScene;

        [Header("Test")]
        public SceneField testScene;

        private GameInfo _gameInfo;
        private UserSaveModel _userData;

        [Inject]
        public void Construct(GameInfo gameInfo, UserSaveModel userData)
        {
            _gameInfo = gameInfo;
            _userData = userData;
        }

        protected override void OnInitialize()
        {
        }

        protected override void StartScene()
        {
            // Debug.isDebugBuild is true in the editor and in development builds, so release
            // builds never reach the test scene.
            if (Debug.isDebugBuild && !testScene.isNull)
            {
                loadController.ToScene(testScene.name);
            }
            else
            {
                LoadGameScene();
            }
        }

        private void LoadGameScene()
        {
            // A level index of 0 counts as a fresh start and goes to the novel scene even without
            // a saved story state.
            bool isStartGame = _userData.file.levelIndex == 0;
            bool haveSavedNovel = !string.IsNullOrEmpty(_userData.file.novelLevel.storyJsonState);
            bool haveSavedCard = !string.IsNullOrEmpty(_userData.file.novelLevel.cardChatName);
            bool isFinish = _userData.file.isFinishGame;
            bool isNecessaryCutscene = !_userData.file.startCutScene;

            // Order decides ties: a save with startCutScene false goes to the cutscene even if
            // isFinishGame is true, and one with both a card chat name and a story state goes to
            // the card scene.
            if(isNecessaryCutscene)
            {
                loadController.ToScene(startCutScene.name);
            }
            else if (isFinish)
            {
                loadController.ToScene(finishGameScene.name);
            }
            else if (haveSavedCard)
            {
                loadController.ToScene(cardScene.name);
            }
            else if (isStartGame || haveSavedNovel)
            {
                loadController.ToScene(novelScene.name);
            }
            else
            {
                loadController.ToScene(mainMenuScene.name);
            }
        }
    }
}
