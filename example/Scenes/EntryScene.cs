/*
 * Builds the first scene: a game initializer plus an entry controller that is given every scene it
 * may route to, from the start cut scene to the finish screen.
 */
using Engine.Unity.Core.Scenes;
using ObreVo.Controllers;
using ObreVo.MainMenu.Controllers;

namespace Example.Scenes
{
    /// <summary>
    /// The first scene: boots the game and routes the player by the save.
    /// </summary>
    public static class EntryScene
    {
        public static void Build()
        {
            var root = Example.Build.Scene("Entry");
            root.gameObject.AddComponent<GameInitializer>();
            var entry = root.gameObject.AddComponent<EntryGameController>();
            entry.startCutScene = new SceneField(SceneNames.StartCutScene);
            entry.mainMenuScene = new SceneField(SceneNames.MainMenu);
            entry.novelScene = new SceneField(SceneNames.Novel);
            entry.cardScene = new SceneField(SceneNames.Card);
            entry.finishGameScene = new SceneField(SceneNames.FinishGame);
            // The test target is a SceneField built with no scene given.
            entry.testScene = new SceneField();
        }
    }
}
