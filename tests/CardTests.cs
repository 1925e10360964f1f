/*
 * Drives the sample game's card-swipe scene and checks swipe results, faction bars, replay, the
 * drag threshold and the one-time tutorials. Each test starts from a save set to the card chat
 * "Mission1", sends text commands through Do, and reads the visible texts, the scene name and the
 * saved user or global data. The bars helper captures every FactionElement's progress, so a test
 * can compare faction state before and after an action.
 */
using System.Linq;
using ObreVo.Card.UI;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class CardTests : SampleGameTest
    {
        private const string firstCard = "CardText: Dinner at seven. Will you be home?";

        /// <summary>
        /// Sets the user save so the first card shows at once. tutorialsDone writes both card
        /// tutorial flags in the global save, so passing false brings up the hint and explanation
        /// screens.
        /// </summary>
        private void StartCards(bool tutorialsDone = true)
        {
            StartGame(user =>
            {
                user.startCutScene = true;
                user.novelLevel.cardChatName = "Mission1";
            }, global => global.tutorial.cardSwap = global.tutorial.cardFinishScreen = tutorialsDone);
        }

        /// <summary>
        /// Assert.Equal compares these arrays element by element, so a comparison relies on
        /// FindObjectsOfType returning the factions in the same order each time within one scene.
        /// </summary>
        private static float[] bars => Object.FindObjectsOfType<FactionElement>().Select(faction => faction.progressBar.progress).ToArray();

        [Fact]
        public void ThreeCardsSwipedToTheEndShowEachFactionsResult()
        {
            StartCards();
            Assert.Contains(firstCard, texts);

            Do("swipe right");
            Assert.Contains("CardText: Party tonight. Coming?", texts);
            Do("swipe right");
            Do("swipe left");

            // Two right swipes and one left swipe give Family and Friends +3 each and Couple and
            // Class -1 each. The result lines are compared in the order they appear on screen.
            Assert.Equal(new[] { "FamilyResult: Close (+3)", "FriendsResult: Close (+3)", "CoupleResult: Distant (-1)", "ClassResult: Distant (-1)" },
                texts.Where(text => text.Contains("Result:")));
        }

        [Fact]
        public void ContinueChangesTheInkVariablesAndTheNovelGoesOnAfterTheCards()
        {
            // No card chat is preset here, so the novel is clicked through until the scene
            // changes. Each step picks Choice1 when it is offered and otherwise taps on, and 30
            // steps cap the loop.
            StartGame(prepareGlobal: global => global.tutorial.cardSwap = global.tutorial.cardFinishScreen = true);
            Do("click Continue");
            for (int i = 0; i < 30 && scene == "Novel"; i++)
                Do(texts.Any(text => text.StartsWith("Choice1:")) ? "click Choice1" : "click TouchArea");
            Assert.Equal("Card", scene);
            Do("swipe right");
            Do("swipe right");
            Do("swipe right");

            // Continue writes the card results into the ink variables and returns to the novel.
            Do("click Continue");

            Assert.Equal("Novel", scene);
            Assert.Contains("NarratorText: The mission is over.", texts);
            var user = savedUser;
            // The card chat name is cleared once its cards are done, so the next load does not
            // reopen the cards.
            Assert.Null(user.novelLevel.cardChatName);
            // The novel's "Sure" gave friends 1; a close result adds 3. Class is distant, -1, kept at the floor 0.
            Assert.Equal(4, user.novelVariables["rel_friends"]);
            Assert.Equal(0, user.novelVariables["rel_class"]);
        }

        [Fact]
        public void ReplayStartsAgainFromTheFirstCardWithTheFactionsReset()
        {
            StartCards();
            float[] start = bars;
            Do("swipe right");
            // A single swipe must already move at least one faction bar.
            Assert.NotEqual(start, bars);
            Do("swipe right");
            Do("swipe right");

            // Replay must restore both the first card and the exact starting bar values captured
            // above.
            Do("click Replay");

            Assert.Contains(firstCard, texts);
            Assert.Equal(start, bars);
        }

        [Fact]
        public void ShortDragChoosesNothing()
        {
            StartCards();
            float[] start = bars;

            // A drag of a fifth of the screen width stays under the choice threshold. The card
            // springs back to x 0, and neither the texts nor the bars change.
            UnityHost.Drag("Card", new Vector2(Screen.width / 5f, 0));
            // One second lets the card's return movement finish before its position is read.
            UnityHost.Run(1);

            Assert.Contains(firstCard, texts);
            Assert.DoesNotContain(texts, text => text.StartsWith("RightChoice"));
            Assert.Equal(0, GameObject.Find("Card").transform.localPosition.x);
            Assert.Equal(start, bars);
        }

        [Fact]
        public void TutorialsShowOnTheFirstPlayOnly()
        {
            StartCards(tutorialsDone: false);
            Assert.Contains("HintText: Swipe the card left or right", texts);
            Do("swipe right");
            Assert.Contains("ExplainText: Each answer moves the factions above; the dots show which.", texts);
            Do("click Next");
            Do("click Next");
            // The swap flag is saved after the two Next clicks, before the round ends.
            Assert.True(savedGlobal.tutorial.cardSwap);
            Do("swipe right");
            Do("swipe right");
            // The wait gives the finish screen time to appear after the last swipe.
            Do("wait 1");
            Assert.Contains("ExplainResultsText: Your results change how the story treats you.", texts);
            Do("click Next");
            Assert.True(savedGlobal.tutorial.cardFinishScreen);

            // With both flags saved, Replay shows neither the hint nor the explanation.
            Do("click Replay");
            Assert.DoesNotContain(texts, text => text.StartsWith("HintText"));
            Do("swipe right");
            Assert.DoesNotContain(texts, text => text.StartsWith("Explain"));
        }
    }
}
