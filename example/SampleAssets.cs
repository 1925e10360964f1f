/*
 * Creates the sample game's shared assets in memory: save models, loading types, the two chapters
 * and the level sequence, then the novel, card and menu assets through CreateNovelAssets,
 * CreateCardAssets and CreateMenuAssets. Everything lands in public static fields that the scene
 * builders read. Create must run before them and before Text, which reads files relative to the
 * data folder Create stores.
 */
using System.IO;
using System.Linq;
using Engine.Unity.Core.Loading;
using Engine.Unity.Core.Transition;
using ObreVo.Models;
using ObreVo.Models.Save;
using ObreVo.Novel.Models;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The sample game's assets, made from example/data as Unity would load them from the project.
    /// Each area of the game adds its own in a part of this class.
    /// </summary>
    public static partial class SampleAssets
    {
        public static string dataDir;

        public static UserSaveModel userSave;
        public static GlobalSaveModel globalSave;
        public static SettingsSaveModel settingsSave;

        public static LoadingType transitionLoading;
        public static LoadingType tipsLoading;
        public static LoadingType progressLoading;
        public static LoadingType defenderLoading;

        public static LevelSequence levelSequence;
        public static NovelChapter[] chapters;

        public static void Create(string dataDirectory)
        {
            dataDir = dataDirectory;
            // _fileName is non-public; each save model gets its own file name through Build.Set.
            userSave = Build.Set(Build.Asset<UserSaveModel>("UserSaveModel"), "_fileName", "user_save");
            globalSave = Build.Set(Build.Asset<GlobalSaveModel>("GlobalSaveModel"), "_fileName", "global_save");
            settingsSave = Build.Set(Build.Asset<SettingsSaveModel>("SettingsSaveModel"), "_fileName", "settings_save");

            // All four fade; only the transition type skips the loading screen.
            transitionLoading = Loading("TransitionLoading", false);
            tipsLoading = Loading("TipsLoading", true);
            progressLoading = Loading("ProgressLoading", true);
            defenderLoading = Loading("DefenderLoading", true);

            // Chapter 1 lists two progress variables and Chapter 2 one; the same array becomes the
            // level sequence.
            chapters = new[] { Chapter(1, "Chapter 1", "chapter1_help", "chapter1_end"), Chapter(2, "Chapter 2", "chapter2_end") };
            levelSequence = Build.Asset<LevelSequence>("LevelSequence");
            levelSequence.levels = chapters;

            // The card part writes into chapters[0] and the menu part walks chapters, so both must
            // follow the chapter setup above.
            CreateNovelAssets();
            CreateCardAssets();
            CreateMenuAssets();
        }

        static partial void CreateNovelAssets();
        static partial void CreateCardAssets();
        static partial void CreateMenuAssets();

        public static TextAsset Text(string relativePath)
        {
            // The path is relative to dataDir, so Text works only after Create has set it.
            var asset = new TextAsset(File.ReadAllText(Path.Combine(dataDir, relativePath)));
            asset.name = Path.GetFileNameWithoutExtension(relativePath);
            return asset;
        }

        private static LoadingType Loading(string name, bool withLoadingScreen)
        {
            var loadingType = Build.Asset<LoadingType>(name);
            Build.Set(loadingType, "_transitionType", TransitionType.Fade);
            return Build.Set(loadingType, "_withLoadingScreen", withLoadingScreen);
        }

        private static NovelChapter Chapter(int id, string title, params string[] progressVars)
        {
            var chapter = Build.Asset<NovelChapter>("Chapter" + id);
            chapter.levelId = id;
            chapter.levelName = title;
            chapter.description = title;
            chapter.chargeTickets = new TextAsset[0];
            chapter.cardMissions = new ObreVo.Card.Models.CardMissionBase[0];
            // The ink variables of these names that any playthrough has set make the chapter's progress.
            chapter.progressVars = progressVars.Select(Build.Asset<GenderTextModel>).ToArray();
            string ink = "ink/chapter" + id + ".json";
            // A chapter whose ink file is absent keeps inkJsonAsset unset instead of failing.
            if (File.Exists(Path.Combine(dataDir, ink)))
                chapter.inkJsonAsset = Text(ink);
            return chapter;
        }
    }
}
