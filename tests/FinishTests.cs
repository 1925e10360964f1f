/*
 * Checks the final results scene. StartFinished writes a save marked finished past chapter one,
 * with a player gender, the ink variables family_good and friends_good, and global progress
 * variables, and expects the game to open on FinishGame. Tests then read the shown texts, the
 * scene hierarchy, the saved user and the URLs the host recorded.
 */
using System.Collections.Generic;
using System.Linq;
using ObreVo.Models;
using ObreVo.Models.Save;
using ObreVo.UI;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class FinishTests : SampleGameTest
    {
        private void StartFinished(PlayerGender gender = PlayerGender.Boy, int family = 0, params string[] progressVars)
        {
            StartGame(u =>
            {
                u.startCutScene = true;
                u.levelIndex = 1;
                u.isFinishGame = true;
                u.player.gender = gender;
                // Replaces all ink variables with just these two: family_good from the argument
                // and friends_good fixed at 0.
                u.novelVariables = new Dictionary<string, object> { ["family_good"] = family, ["friends_good"] = 0 };
            }, g => g.progressVars.AddRange(progressVars));
            Assert.Equal("FinishGame", scene);
        }

        [Theory]
        [InlineData(PlayerGender.Boy, 1, "He kept watch to the end.", "Title: Your family trusts you again.", "Description: He came home for good.")]
        [InlineData(PlayerGender.Girl, 0, "She kept watch to the end.", "Title: Your family drifted away.", "Description: She stayed a stranger at home.")]
        public void OneOutcomeCardPerContainerPickedByTheInkVariables(PlayerGender gender, int family, string top, string familyTitle, string familyText)
        {
            StartFinished(gender, family);

            string[] shown = texts;
            Assert.Contains("TopText: " + top, shown);
            // Exactly two titles appear, family before friends.
            Assert.Equal(new[] { familyTitle, "Title: Your friends moved on." }, shown.Where(t => t.StartsWith("Title:")));
            Assert.Contains(familyText, shown);
            // The cards stand before the content's two last children, the total and the buttons.
            Transform content = GameObject.Find("Content").transform;
            Assert.Equal(new[] { "TopText", "Outcome(Clone)", "Outcome(Clone)", "Total", "Buttons" }, Enumerable.Range(0, content.childCount).Select(i => content.GetChild(i).name));
        }

        [Fact]
        public void TotalBarAnimatesToTheAverageAndDetailsShowEachChapter()
        {
            // Both chapter 1 variables make chapter 1 100% and leave chapter 2 at 0%, so the bar
            // animates to (100 + 0) / 2 = 50%.
            StartFinished(progressVars: new[] { "chapter1_help", "chapter1_end" });
            Assert.Equal(0.5f, Object.FindObjectOfType<SpriteProgressBar>().progress, 3);

            Do("click Details");
            Assert.Equal(new[] { "Chapter: 1", "Percent: 100%", "Chapter: 2", "Percent: 0%" }, texts.Where(t => t.StartsWith("Chapter:") || t.StartsWith("Percent:")));
            Do("click CloseDetails");
            // GameObject.Find returns null once the window is inactive or gone.
            Assert.Null(GameObject.Find("ProgressWindow"));
        }

        [Fact]
        public void ReplayClearsTheUserSaveAndStartsOver()
        {
            StartFinished();
            Do("click Replay");

            Assert.Equal("StartCutScene", scene);
            // Replay clears the finish flag, resets the level to 0 in the save, and goes back to
            // the starting cut scene.
            Assert.False(savedUser.isFinishGame);
            Assert.Equal(0, savedUser.levelIndex);
        }

        [Fact]
        public void SiteButtonOpensItsUrl()
        {
            StartFinished();
            Do("click Site");
            // openedUrls records each URL the game asked to open, so exactly one entry is
            // expected.
            Assert.Equal(new[] { "https://example.org/watch" }, UnityHost.openedUrls);
        }
    }
}
