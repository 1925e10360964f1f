/*
 * Assembles the ink debug scene in code. A chapter manager runs the bind-function system at init,
 * then the save and debug systems. The debug system gets a line prefab, a parent for the lines, a
 * continue panel, three choice buttons and its scene targets. Buttons are wired straight to the
 * debug system's handlers, so it must exist before any of them is built.
 */
using System.Collections.Generic;
using Engine.Unity.Core.Scenes;
using ObreVo.Novel.Managers;
using ObreVo.Novel.Systems;
using TMPro;
using UnityEngine.UI;

namespace Example.Scenes
{
    /// <summary>
    /// The ink debug screen: the chapter's story as raw lines, with continue, choice, restart,
    /// save-and-play and back buttons.
    /// </summary>
    public static class DebugInkScene
    {
        public static void Build()
        {
            var root = Example.Build.Scene("DebugInk");
            var manager = root.gameObject.AddComponent<NovelChapterManager>();
            var debug = Example.Build.Add<DebugInkSystem>("DebugInk", root);
            // This must come before the running list below, which reads the field back to include
            // the save system. It comes from NovelScene.SaveSystem, so both chapter scenes set it
            // up the same way.
            manager.novelSaveSystem = NovelScene.SaveSystem(root);
            var bind = Example.Build.Add<BindFunctionSystem>("BindFunctions", root);
            manager.initSystems = new List<NovelSystem> { bind };
            manager.systems = new List<NovelSystem> { manager.novelSaveSystem, debug };

            debug.textPrefab = Example.Build.Prefab<TextMeshProUGUI>("InkLine");
            debug.textScrollContent = Example.Build.Object("Lines", root).transform;
            debug.continueRect = Example.Build.Object("ContinueRect", root);
            // Both continue buttons live inside the continue panel, so hiding that panel hides
            // them together.
            Example.Build.Button("Continue", debug.continueRect.transform).onClick += debug.ContinueStory;
            Example.Build.Button("ToChoice", debug.continueRect.transform).onClick += debug.ContinueToChoice;
            debug.choiceRect = Example.Build.Object("ChoiceRect", root);
            debug.choiceButtons = new List<Button>();
            for (int i = 0; i < 3; i++)
            {
                // This copies the loop counter so each listener keeps its own value. Capturing i
                // directly would leave all three reading its final value, 3. The third button,
                // InkChoice3, therefore calls OnChoice(2).
                int index = i;
                var button = Example.Build.Add<Button>("InkChoice" + (i + 1), debug.choiceRect.transform);
                // Each choice button gets a Label text child to hold the choice's wording.
                Example.Build.Add<TextMeshProUGUI>("Label", button.transform);
                button.onClick.AddListener(() => debug.OnChoice(index));
                debug.choiceButtons.Add(button);
            }
            Example.Build.Button("Restart", root).onClick += debug.OnRestart;
            Example.Build.Button("SaveAndPlay", root).onClick += debug.OnSaveAndPlay;
            Example.Build.Button("Back", root).onClick += debug.OnBack;

            debug.currentScene = new SceneField(SceneNames.DebugInk);
            debug.debugScene = new SceneField(SceneNames.Novel);
            debug.novelScene = new SceneField(SceneNames.Novel);
            debug.loadingType = SampleAssets.transitionLoading;
        }
    }
}
