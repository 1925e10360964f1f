/*
 * Builds the StartCutScene scene: a story text plus a StartCutSceneController on the scene root,
 * which is given the Novel scene as nextScene and a Continue button.
 */
using Engine.Unity.Core.Scenes;
using ObreVo.Controllers;

namespace Example.Scenes
{
    public static class StartCutScene
    {
        public static void Build()
        {
            var root = Example.Build.Scene("StartCutScene");
            Example.Build.Text("Story", root, "The city sleeps. Someone has to keep watch.");
            var controller = root.gameObject.AddComponent<StartCutSceneController>();
            controller.nextScene = new SceneField(SceneNames.Novel);
            controller.continueButton = Example.Build.Button("Continue", root);
        }
    }
}
