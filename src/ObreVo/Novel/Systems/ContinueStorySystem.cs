using Engine.Unity.Core.Loading;
using Engine.Unity.Core.Scenes;
using ObreVo.Models;
using ObreVo.Models.Save;
using ObreVo.Novel.Events;
using UnityEngine;
using Zenject;

namespace ObreVo.Novel.Systems
{
    /// <summary>
    /// Moves the story on once a step's events are done; past the chapter's end it moves the save
    /// on to the next chapter, or to the end of the game.
    /// </summary>
    public class ContinueStorySystem : NovelEventSystem
    {
        [Header("Scenes")]
        public SceneField mainMenuScene;
        public SceneField finishGameScene;

        private GameInfo _gameInfo;
        private UserSaveModel _userData;
        private LoadControllerBase _loadController;

        [Inject]
        public void Construct(GameInfo gameInfo, UserSaveModel userData, LoadControllerBase loadController)
        {
            _gameInfo = gameInfo;
            _userData = userData;
            _loadController = loadController;
        }

        public override void ParseEvents()
        {
            CreateActionEvent(NovelEventType.ContinueStory, story.Continue);
        }

        public override void ParseExitEvents()
        {
            CreateActionEvent(NovelEventType.ContinueStory, FinishChapter);
        }

        private void FinishChapter()
        {
            bool isLastLevel = _gameInfo.IsLastLevel();
            _gameInfo.ClearNovelData();
            if (isLastLevel)
            {
                _userData.file.isFinishGame = true;
            }
            else
            {
                // The menu shows the next chapter unlocking.
                _userData.file.levelIndex++;
                _userData.file.needUnlockNewLevel = true;
            }
            _userData.Save();

            _loadController.ToScene(isLastLevel ? finishGameScene.name : mainMenuScene.name);
        }
    }
}
