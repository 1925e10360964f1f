/*
 * Checks the sample's main menu: chapter states and their popups, the defender meter and charge
 * scene, the menu tutorial, the settings, rightholders and new-game windows, the licence, and the
 * book. StartInMenu writes a save past chapter one with the menu tutorial marked seen, then lets
 * each test adjust the data. StartInMenuBeforeChapter1 reaches the menu through the loader
 * instead. Tests act through Do and inspect object paths, texts, the scene and the saved data.
 */
using System;
using System.Linq;
using Engine.Unity.Core.Loading;
using Example;
using ObreVo.Models.Save;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    public class MenuTests : SampleGameTest
    {
        /// <summary>
        /// The menu on a save past the first chapter (the tutorial already seen unless told).
        /// </summary>
        private void StartInMenu(Action<UserData> user = null, Action<GlobalData> global = null)
        {
            // The callbacks run after the defaults, so a test can override levelIndex or the
            // tutorial flag.
            StartGame(u => { u.startCutScene = true; u.levelIndex = 1; user?.Invoke(u); },
                g => { g.tutorial.chargeDefenderInMenu = true; global?.Invoke(g); });
        }

        /// <summary>
        /// A player of the sample reaches the menu only past chapter 1, so before it the menu is
        /// opened through the game's loader.
        /// </summary>
        private void StartInMenuBeforeChapter1()
        {
            StartGame(u => u.startCutScene = true);
            // Waiting three seconds lets the loader finish before the test acts.
            Object.FindObjectOfType<LoadControllerBase>().ToScene(SceneNames.MainMenu);
            Do("wait 3");
        }

        /// <summary>
        /// GameObject.Find only returns active objects, so a hidden object counts as not shown.
        /// </summary>
        private static bool Shown(string path) => GameObject.Find(path) != null;

        private static SettingsData savedSettings
        {
            get
            {
                // A fresh model with _fileName set to "settings_save" reads the file the game
                // writes. Each call loads again, so it reflects the latest save.
                var model = Build.Set(Build.Asset<SettingsSaveModel>("settings"), "_fileName", "settings_save");
                model.Load();
                return model.file;
            }
        }

        [Fact]
        public void AfterAChapterItIsMarkedFinishedAndTheNextUnlocksOnce()
        {
            StartInMenu(u => u.needUnlockNewLevel = true, g => g.tutorial.chargeDefenderInMenu = false);
            // The wait lets the finish and unlock steps play out.
            Do("wait 2");

            Assert.True(Shown("Chapter1/FinishPrint"));
            // TapeA being gone means chapter 2's lock was removed.
            Assert.False(Shown("Chapter2/LockLayer/TapeA"));
            // The flag is cleared in the save, so the unlock happens only once.
            Assert.False(savedUser.needUnlockNewLevel);
            // FinishShowSignal, fired at the end, starts the menu tutorial.
            Assert.Contains(texts, t => t.StartsWith("TutorialText:"));
        }

        [Theory]
        [InlineData(1, "Chapter1/Start", "Text: Already played")]
        [InlineData(0, "Chapter2/Start", "Text: Not yet")]
        public void FinishedOrLockedChapterAnswersWithItsPopup(int levelIndex, string button, string popup)
        {
            if (levelIndex == 0)
                StartInMenuBeforeChapter1();
            else
                StartInMenu();
            // Chapter 2 shows its lock tape only while chapter 1 is not yet passed.
            Assert.Equal(levelIndex == 0, Shown("Chapter2/LockLayer/TapeA"));

            Do("click " + button);

            Assert.Contains(popup, texts);
            Do("click Yes");
            // Yes closes the popup, and the menu stays open.
            Assert.DoesNotContain(popup, texts);
            Assert.Equal("MainMenu", scene);
        }

        [Fact]
        public void CurrentChapterOpensTheNovel()
        {
            StartInMenu();
            Do("click Chapter2/Start");
            Assert.Equal("Novel", scene);
        }

        [Fact]
        public void DefenderMeterIsHiddenUntilItsChapterIsPassed()
        {
            StartInMenuBeforeChapter1();
            Assert.False(Shown("Defender"));
        }

        [Fact]
        public void DefenderChargeOpensItsSceneWhoseButtonGoesBack()
        {
            StartInMenu(u => u.defender.chargeCount = 3);
            // The charge count is shown out of a maximum of 5.
            Assert.Contains("Charges: 3/5", texts);

            Do("click Charge");
            Assert.Equal("DefenderCharge", scene);
            Do("click ToMenu");
            Assert.Equal("MainMenu", scene);
        }

        [Fact]
        public void FullDefenderAnswersWithThePopup()
        {
            // At 5 of 5, Charge shows a popup instead of changing the scene.
            StartInMenu(u => u.defender.chargeCount = 5);
            Do("click Charge");
            Assert.Equal("MainMenu", scene);
            Assert.Contains("Text: The defender is fully charged.", texts);
        }

        [Fact]
        public void MenuTutorialShowsOnceTheDefenderIsAvailable()
        {
            StartInMenu(global: g => g.tutorial.chargeDefenderInMenu = false);
            // TutorialNext saves the flag, and leaving the menu for the book and coming back does
            // not show the tutorial again.
            Do("click TutorialNext");

            Assert.True(savedGlobal.tutorial.chargeDefenderInMenu);
            Assert.DoesNotContain(texts, t => t.StartsWith("TutorialText:"));
            Do("click Book");
            Do("click Close");
            Assert.DoesNotContain(texts, t => t.StartsWith("TutorialText:"));
        }

        [Fact]
        public void SettingsWindowOpensAndCloses()
        {
            StartInMenu();
            Do("click Settings");
            Assert.True(Shown("SettingsWindow"));
            Do("click CloseSettings");
            Assert.False(Shown("SettingsWindow"));
        }

        [Fact]
        public void SoundSwitchIsSavedAndMutes()
        {
            StartInMenu();
            Do("click Settings");
            Do("click SoundSwitch");

            // One switch click changes the label, the saved settings and the listener volume. A
            // second click restores all three.
            Assert.Contains("SoundOff: off", texts);
            Assert.False(savedSettings.soundIsOn);
            Assert.Equal(0f, AudioListener.volume);
            Do("click SoundSwitch");
            Assert.True(savedSettings.soundIsOn);
            Assert.Equal(1f, AudioListener.volume);
        }

        [Fact]
        public void RightholdersWindowClosesBackToSettings()
        {
            StartInMenu();
            Do("click Settings");
            // Rightholders replaces the settings window, and closing it brings settings back.
            Do("click Rightholders");
            Assert.True(Shown("RightholdersWindow"));
            Assert.False(Shown("SettingsWindow"));

            Do("click CloseRightholders");
            Assert.True(Shown("SettingsWindow"));
        }

        [Theory]
        [InlineData("Yes", "StartCutScene", 0)]
        [InlineData("No", "MainMenu", 1)]
        public void NewGameAsksToConfirm(string answer, string expectedScene, int expectedLevel)
        {
            StartInMenu();
            Do("click Settings");
            Do("click NewGame");
            Assert.Contains("Text: Start a new game?", texts);

            Do("click " + answer);
            Assert.Equal(expectedScene, scene);
            Assert.Equal(expectedLevel, savedUser.levelIndex);
            Assert.Equal(answer == "No", Shown("SettingsWindow"));
        }

        [Theory]
        [InlineData(1080, 1920, "SectionText")]
        [InlineData(1920, 1080, "WideSectionText")]
        public void LicenceShowsOneSectionPerEntryAndClosesBack(int width, int height, string sectionText)
        {
            // Setting the resolution before the game starts decides whether the licence uses the
            // portrait or the wide section layout. The finally block restores portrait even if an
            // assertion fails.
            Screen.SetResolution(width, height, false);
            try
            {
                StartInMenu();
                Do("click Settings");
                Do("click License");
                Assert.Equal("License", scene);
                // One section text per licence entry, in entry order, with the prefix set by the
                // layout.
                Assert.Equal(SampleAssets.licence.bookContent.Select(s => sectionText + ": " + s._text), texts.Where(t => t.Contains("SectionText")));
            }
            finally
            {
                Screen.SetResolution(1080, 1920, false);
            }
            Do("click Close");
            Assert.Equal("MainMenu", scene);
        }

        [Theory]
        [InlineData(false, 1)]
        [InlineData(true, 2)]
        public void OpeningTheBookRecordsTheSeenSectionsAndClearsTheMarker(bool chapter1Done, int available)
        {
            // Adding both chapter 1 variables raises the available book sections from 1 to 2.
            StartInMenu(global: g => { if (chapter1Done) g.progressVars.AddRange(new[] { "chapter1_help", "chapter1_end" }); });
            Assert.True(Shown("BookNews"));

            Do("click Book");
            Assert.Equal("Book", scene);
            Assert.Equal(SampleAssets.book.bookContent.Take(available).Select(s => "SectionText: " + s._text), texts.Where(t => t.StartsWith("SectionText")));
            // The saved seen count matches the shown sections, and closing the book removes the
            // BookNews marker.
            Assert.Equal(available, savedGlobal.bookSectionSeenCount);

            Do("click Close");
            Assert.False(Shown("BookNews"));
        }
    }
}
