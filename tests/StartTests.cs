using ObreVo.Models.Save;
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
            StartGame(user =>
            {
                user.startCutScene = true;
                user.levelIndex = 1;
                user.isFinishGame = save == "finished";
                user.novelLevel.cardChatName = save == "card" || save == "finished" ? "Mission1" : null;
                user.novelLevel.storyJsonState = save == "story" ? "{}" : null;
            });

            Assert.Equal(expectedScene, scene);
        }
    }
}
