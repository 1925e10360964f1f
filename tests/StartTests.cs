/*
 * Checks which scene the sample game opens first. A new save goes through the start cutscene, and
 * Continue records in the save that it was seen. With the cutscene marked as seen, the saved
 * progress picks FinishGame, Card, Novel or MainMenu.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Tests
{
    public class StartTests : SampleGameTest
    {
        [Fact]
        public void NewGameGoesThroughTheCutsceneToTheNovel()
        {
            StartGame();
            Assert.Equal("StartCutScene", scene);

            Do("click Continue");

            Assert.Equal("Novel", scene);
            Assert.True(savedUser.startCutScene);
        }

        [Theory]
        [InlineData("finished", "FinishGame")]
        [InlineData("card", "Card")]
        [InlineData("story", "Novel")]
        [InlineData("menu", "MainMenu")]
        public void SavedProgressPicksTheFirstScene(string save, string expectedScene)
        {
            // Each case sets its fields together. card keeps levelIndex 0 with a card chat.
            // finished sets isFinishGame with a card chat still named. story holds a chapter 2
            // start state. menu has none of these, and the menu is then expected.
            StartGame(user =>
            {
                user.startCutScene = true;
                user.levelIndex = save == "card" ? 0 : 1;
                user.isFinishGame = save == "finished";
                // A finished game has its outcome variables saved.
                user.novelVariables = new Dictionary<string, object> { ["family_good"] = 0, ["friends_good"] = 0 };
                user.novelLevel.cardChatName = save == "card" || save == "finished" ? "Mission1" : null;
                user.novelLevel.storyJsonState = save == "story" ? ChapterStartState() : null;
            });

            Assert.Equal(expectedScene, scene);
        }

        /// <summary>
        /// Builds the state at the start of chapter 2 from its compiled JSON next to the test
        /// binaries, so the story case resumes a real position.
        /// </summary>
        private static string ChapterStartState()
        {
            string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "ink", "chapter2.json"));
            return new Ink.Runtime.Story(json).state.ToJson();
        }
    }
}
