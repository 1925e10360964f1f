/*
 * Drives the sample game's novel chapters end to end through the shared base class. Each test
 * starts or resumes a save, then taps and clicks through lines by command. It then checks the
 * texts on screen, the scene name and what the user save holds on disk. The private helpers build
 * on one another in order: StartChapter1 passes the cutscene, PlayToFirstChoice reaches the first
 * choice, and PlayToCards goes on until the card scene opens. Restart clears the game's statics
 * and starts it again on the same data path, so a test can check what survives a quit.
 */
using System.IO;
using System.Linq;
using Example;
using Story = Ink.Runtime.Story;
using ObreVo.Novel.Systems;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    public class NovelTests : SampleGameTest
    {
        /// <summary>
        /// The property looks the object up again on every read, so after Restart it finds the
        /// BackgroundSystem of the new run rather than one from before.
        /// </summary>
        private static ObreVo.Novel.Location.NovelLocation location => Object.FindObjectOfType<BackgroundSystem>().currentLocation;

        /// <summary>
        /// Each click on TouchArea moves the story on by one step, so Tap(7) means seven steps.
        /// </summary>
        private void Tap(int times = 1)
        {
            for (int i = 0; i < times; i++)
                Do("click TouchArea");
        }

        /// <summary>
        /// A new game through the cutscene to chapter 1's first line.
        /// </summary>
        private void StartChapter1(System.Action<ObreVo.Models.Save.GlobalData> prepareGlobal = null)
        {
            StartGame(prepareGlobal: prepareGlobal);
            Do("click Continue");
        }

        /// <summary>
        /// Chapter 1 up to its first choice.
        /// </summary>
        private void PlayToFirstChoice(System.Action<ObreVo.Models.Save.GlobalData> prepareGlobal = null)
        {
            StartChapter1(prepareGlobal);
            // Seven taps from chapter 1's first line reach the choice offering Sure and No way, as
            // GoodOrBadChoiceLeadsToItsBranch checks.
            Tap(7);
        }

        private void PlayToCards(string firstChoice = "Choice1", System.Action<ObreVo.Models.Save.GlobalData> prepareGlobal = null)
        {
            PlayToFirstChoice(prepareGlobal);
            Do("click " + firstChoice);
            // Two taps bring up the timed choice, and waiting six seconds lets it run out to its
            // last option. The last tap then leaves the game on the Card scene, as
            // CardsTagOpensTheCardSceneAndTheStoryGoesOnAfterIt asserts.
            Tap(2);
            Do("wait 6");
            Tap();
        }

        /// <summary>
        /// The game closed and opened again on the same save.
        /// </summary>
        private void Restart()
        {
            // Statics are cleared first so that the second Start acts like a fresh launch that
            // knows only what was saved under dataPath.
            ResetGameStatics();
            SampleGame.Start(dataPath);
        }

        [Fact]
        public void ChapterPlaysNarratorActorAndPlayerLinesWithNames()
        {
            StartChapter1();
            Assert.Equal("Novel", scene);
            Assert.Contains("NarratorText: The city wakes up.", texts);

            Tap();
            // Only texts starting with Actor are compared, and in order, so the name label and the
            // line must be the only actor texts shown.
            Assert.Equal(new[] { "ActorName: Alex", "ActorText: Morning! Look at my new car." }, texts.Where(t => t.StartsWith("Actor")));
            // Once an actor speaks, no narrator text may remain on screen.
            Assert.DoesNotContain(texts, t => t.StartsWith("Narrator"));
            Assert.Equal("Alex_happy", Object.FindObjectsOfType<SpriteRenderer>().Single(r => r.name == "ActorPortrait").sprite.name);

            Tap();
            Assert.Contains("PlayerName: Саша", texts);
            Assert.Contains("PlayerText: Nice wheels.", texts);

            // Two more taps reach a chat message, whose entries carry the PlayerChat prefix.
            Tap(2);
            Assert.Contains("PlayerChatChat: Chat: Friends", texts);
            Assert.Contains("PlayerChatText: Running late, sorry!", texts);
        }

        [Fact]
        public void LocationTagChangesTheBackground()
        {
            StartChapter1();
            Assert.Equal("abstract", location.imageName);

            Tap();

            Assert.Equal("street", location.imageName);
            // The picture is read from StreamingAssets/NovelLocations/street.jpg, 3x2 pixels.
            Assert.Equal(3, location.spriteRenderer.sprite.texture.width);
            Assert.Equal(2f, location.transform.Find("Car").localPosition.x);
        }

        /// <summary>
        /// Each row pairs a button with the actor reply it leads to and with the rel_friends value
        /// saved afterwards: 1 for the good choice, -1 for the bad one.
        /// </summary>
        [Theory]
        [InlineData("Choice1", "ActorText: Thanks, you are the best!", 1)]
        [InlineData("Choice2", "ActorText: Fine, I will do it alone.", -1)]
        public void GoodOrBadChoiceLeadsToItsBranch(string button, string line, int friends)
        {
            PlayToFirstChoice();
            Assert.Contains("Choice1: Sure", texts);
            Assert.Contains("Choice2: No way", texts);

            Do("click " + button);

            Assert.Contains(line, texts);
            Assert.Equal(friends, savedUser.novelVariables["rel_friends"]);
        }

        [Fact]
        public void TimerChoiceRunsOutToTheLast()
        {
            PlayToFirstChoice();
            Do("click Choice1");
            Tap(2);
            Assert.Equal(new[] { "Choice1: Run to class", "Choice2: Hide" }, texts.Where(t => t.StartsWith("Choice")));

            // Six seconds without a click let the timer expire, and the story takes the last
            // option, Hide, which leads to the freezing line.
            Do("wait 6");

            Assert.Contains("PlayerText: I freeze on the spot.", texts);
        }

        [Fact]
        public void QuittingMidChapterResumesWithLocationVariablesAndChoices()
        {
            PlayToFirstChoice();
            Do("click Choice1");

            // Restarting right after the choice checks that the story position, the street
            // location and the saved choice come back, and that later choices still play on.
            Restart();

            Assert.Equal("Novel", scene);
            Assert.Contains("ActorText: The bell! Quick!", texts);
            Assert.Equal("street", location.imageName);
            Tap();
            Assert.Contains("Choice1: Run to class", texts);
            Do("click Choice1");
            Assert.Equal(1, savedUser.novelVariables["rel_friends"]);
        }

        [Fact]
        public void CardsTagOpensTheCardSceneAndTheStoryGoesOnAfterIt()
        {
            PlayToCards();
            Assert.Equal("Card", scene);
            Assert.Equal("Mission1", savedUser.novelLevel.cardChatName);

            // What the card scene leaves when it is done: the card chat cleared.
            var user = Build.Set(Build.Asset<ObreVo.Models.Save.UserSaveModel>("user"), "_fileName", "user_save");
            // Loading before the edit keeps the rest of the save, including the story state, when
            // the file is written back.
            user.Load();
            user.file.novelLevel.cardChatName = null;
            user.Save();
            Restart();

            Assert.Equal("Novel", scene);
            Assert.Contains("NarratorText: The mission is over.", texts);
            Assert.Equal("school", location.imageName);

            // Two taps end the chapter: the scene goes back to MainMenu, levelIndex moves from 0
            // to 1 and the saved story state is cleared.
            Tap(2);
            Assert.Equal("MainMenu", scene);
            Assert.Equal(1, savedUser.levelIndex);
            Assert.Null(savedUser.novelLevel.storyJsonState);
        }

        /// <summary>
        /// Choice1 gives a chapter progress of 1 and two book sections, while Choice2 gives 0.5 and
        /// one section.
        /// </summary>
        [Theory]
        [InlineData("Choice1", 1f, 2)]
        [InlineData("Choice2", 0.5f, 1)]
        public void ChapterPlayedToItsEndRecordsItsProgressVarsAndOpensTheBook(string firstChoice, float progress, int bookSections)
        {
            PlayToCards(firstChoice, global => global.tutorial.cardSwap = global.tutorial.cardFinishScreen = global.tutorial.chargeDefenderInMenu = true);
            // Three right swipes play the card scene through, and Continue then returns to the
            // story.
            Do("swipe right");
            Do("swipe right");
            Do("swipe right");
            Do("click Continue");
            Tap(2);

            Assert.Equal("MainMenu", scene);
            Assert.Equal(progress, Object.FindObjectOfType<ObreVo.Models.GameInfo>().GetChapterProgress(SampleAssets.chapters[0]));
            Do("wait 2");
            Do("click Book");
            Assert.Equal(bookSections, texts.Count(t => t.StartsWith("SectionText")));
        }

        [Fact]
        public void EndOfTheLastChapterOpensTheFinishScreen()
        {
            // The compiled chapter 2 is read from next to the test binaries and turned into a
            // fresh Story state, so the game opens on chapter 2's first line with levelIndex 1.
            string chapter2 = File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "data", "ink", "chapter2.json"));
            StartGame(user =>
            {
                // A true startCutScene skips the start cutscene, as StartTests shows.
                user.startCutScene = true;
                user.levelIndex = 1;
                user.novelLevel.storyJsonState = new Story(chapter2).state.ToJson();
            });
            Assert.Contains("NarratorText: A new week begins.", texts);
            Tap(2);
            Assert.Contains("ActorText: Your defender needs a charge.", texts);

            Tap(2);
            // Choosing Choice2 and tapping twice reaches the end of the last chapter, which opens
            // FinishGame and sets isFinishGame in the save.
            Do("click Choice2");
            Tap(2);

            Assert.Equal("FinishGame", scene);
            Assert.True(savedUser.isFinishGame);
        }

        [Fact]
        public void DebugScreenPrintsLinesAndTakesAChoice()
        {
            StartChapter1();
            Do("click Debug");
            Assert.Equal("DebugInk", scene);
            // The debug screen prefixes each line with its speaker and ends it with a newline; the
            // first line matches the actor line the novel shows.
            Assert.Contains("InkLine(Clone): Alex: Morning! Look at my new car.\n", texts);

            // ToChoice runs on to the first choice, whose text here still carries its @good
            // suffix.
            Do("click ToChoice");
            Assert.Contains("InkChoice1: Sure @good", texts);
            Do("click InkChoice1");

            Assert.Contains("InkLine(Clone): Alex: Thanks, you are the best!\n", texts);
        }
    }
}
