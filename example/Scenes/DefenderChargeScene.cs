/*
 * Builds a titled scene whose settings-charge controller gets a back button and the main menu as
 * the scene to return to.
 */
using Engine.Unity.Core.Scenes;
using ObreVo.Controllers;

namespace Example.Scenes
{
    public static class DefenderChargeScene
    {
        public static void Build()
        {
            var root = Example.Build.Scene("DefenderCharge");
            Example.Build.Text("Title", root, "Defender charge");
            var controller = root.gameObject.AddComponent<SettingsChargeController>();
            controller.toMenuButton = Example.Build.Button("ToMenu", root, "Back to menu");
            controller.menuScene = new SceneField(SceneNames.MainMenu);
        }
    }
}
