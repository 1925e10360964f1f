/*
 * Chapter-specific manager: the start ink comes from the current level in gameInfo, each loaded
 * story is handed to the save system, the scene starts by parsing events, and finishing the ink
 * fires the exit events.
 */
using ObreVo.Novel.Models;
using ObreVo.Novel.Systems;
using UnityEngine;

namespace ObreVo.Novel.Managers
{
    public class NovelChapterManager : NovelManager
    {
        [Header("Custom systems")]
        public NovelSaveSystem novelSaveSystem;
        
        protected override void StartScene()
        {
            ParseEvents();
        }
        
        protected override TextAsset GetStartInkFile()
        {
            var chapter = gameInfo.GetCurrentLevel();

            return chapter.inkJsonAsset;
        }

        public override void InitInkFile(TextAsset textAsset)
        {
            base.InitInkFile(textAsset);
            novelSaveSystem.InitStory(parsedStory);
        }

        protected override void OnInkChapterFinished()
        {
            InvokeExitEvents();
        }
    }
}
