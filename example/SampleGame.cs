/*
 * Drives the sample game without the editor: Start clears host state, points it at the save and
 * data folders, makes the assets, registers every scene builder by name and loads Entry. Command
 * turns each text line into waiting, clicking or swiping and runs game time after it, and Describe
 * reports the active scene with every visible text. Start must run before Command or Describe,
 * since both act on the loaded scene.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Example.Scenes;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Example
{
    /// <summary>
    /// Plays Unity's part for the sample game: registers the scenes, makes the assets, loads the
    /// first scene and runs frames for each command.
    /// </summary>
    public static class SampleGame
    {
        /// <summary>Game time run after a click or a swipe, so what it starts can finish.</summary>
        public const float settleSeconds = 3f;

        public static void Start(string savePath)
        {
            // Clearing Build drops the old prefab holder, so a second Start makes a new one.
            UnityHost.Reset();
            Build.Reset();
            // Data is read from beside the executable, independent of the save path and the
            // working directory.
            string dataDir = Path.Combine(AppContext.BaseDirectory, "data");
            UnityHost.persistentDataPath = savePath;
            UnityHost.streamingAssetsPath = Path.Combine(dataDir, "StreamingAssets");
            // Assets come before scenes are registered and loaded, since the scene builders read
            // SampleAssets fields.
            SampleAssets.Create(dataDir);
            UnityHost.RegisterResource("ProjectContext", ProjectPrefab.Build());

            UnityHost.RegisterScene(SceneNames.Entry, EntryScene.Build);
            UnityHost.RegisterScene(SceneNames.Empty, EmptyScene.Build);
            UnityHost.RegisterScene(SceneNames.StartCutScene, StartCutScene.Build);
            UnityHost.RegisterScene(SceneNames.MainMenu, MainMenuScene.Build);
            UnityHost.RegisterScene(SceneNames.Novel, NovelScene.Build);
            UnityHost.RegisterScene(SceneNames.Card, CardScene.Build);
            UnityHost.RegisterScene(SceneNames.FinishGame, FinishGameScene.Build);
            UnityHost.RegisterScene(SceneNames.License, LicenseScene.Build);
            UnityHost.RegisterScene(SceneNames.Book, BookScene.Build);
            UnityHost.RegisterScene(SceneNames.DefenderCharge, DefenderChargeScene.Build);
            UnityHost.RegisterScene(SceneNames.DebugInk, DebugInkScene.Build);

            // Running settleSeconds lets Entry's startup play out before the first Describe.
            UnityHost.LoadScene(SceneNames.Entry);
            UnityHost.Run(settleSeconds);
        }

        public static string sceneName => SceneManager.GetActiveScene().name;

        /// <summary>
        /// Runs one command line; returns false on quit.
        /// </summary>
        public static bool Command(string line)
        {
            // Splits into at most a command and one argument, so "click Close" gives ["click",
            // "Close"] and any later spaces stay in the argument.
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return true;
            string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
            switch (words[0])
            {
                case "quit":
                    return false;
                case "wait":
                    // Invariant culture reads "1.5" the same everywhere; a bad number throws and
                    // Program prints the message.
                    UnityHost.Run(float.Parse(argument, System.Globalization.CultureInfo.InvariantCulture));
                    break;
                case "click":
                    UnityHost.Click(argument);
                    UnityHost.Run(settleSeconds);
                    break;
                case "swipe":
                    // Drags the object named Card by half the screen width, left for "left" and
                    // right for any other argument.
                    UnityHost.Drag("Card", new Vector2(argument == "left" ? -Screen.width / 2f : Screen.width / 2f, 0));
                    UnityHost.Run(settleSeconds);
                    break;
                default:
                    throw new ArgumentException("Unknown command: " + words[0]);
            }
            return true;
        }

        /// <summary>
        /// Every text shown, named by its object (a button's label by the button).
        /// </summary>
        public static string[] Texts()
        {
            return UnityEngine.Object.FindObjectsOfType<TMP_Text>()
                .Where(text => !string.IsNullOrEmpty(text.text) && text.color.a > 0.01f)
                .Select(text => (text.name == "Label" ? text.transform.parent.name : text.name) + ": " + text.text)
                .ToArray();
        }

        public static string Describe()
        {
            var builder = new StringBuilder("scene: " + sceneName + "\n");
            foreach (string text in Texts())
                builder.Append("  ").Append(text).Append('\n');
            return builder.ToString();
        }
    }
}
