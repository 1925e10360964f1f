/*
 * Builds the card minigame's data: faction names and relation models in FactionType order, the
 * result tiers shown after a mission, and one three-card pack that becomes the first chapter's
 * only mission. Each card pairs an actor with two answers, and each answer lists how many points
 * it moves for which factions. The helpers wrap Build.Asset so every asset gets a name.
 * CreateCardAssets writes into chapters, so it must run after SampleAssets.Create has made them.
 */
using Engine.Unity.Models;
using ObreVo.Card;
using ObreVo.Card.Models;
using ObreVo.Card.UI;
using ObreVo.Models;
using ObreVo.Novel.Models;
using ObreVo.UI;

namespace Example
{
    /// <summary>
    /// The card minigame's assets: Chapter1's mission "Mission1" of three cards, the factions and
    /// the results that change their ink relation variables.
    /// </summary>
    public static partial class SampleAssets
    {
        // One per FactionType, in its order.
        public static GenderTextModel[] factionNames;
        /// <summary>
        /// Indexed like factionNames: CardScene gives finish element i the entry fractions[i] and
        /// the type (FactionType)i.
        /// </summary>
        public static FractionModelBase[] fractions;
        public static ResultCardInfos cardResults;
        public static RelPointsFunction relPointsFunction;

        static partial void CreateCardAssets()
        {
            factionNames = new[] { GenderText("FamilyName", "Family"), GenderText("FriendsName", "Friends"), GenderText("CoupleName", "Crush"), GenderText("ClassName", "Class") };
            var couple = Build.Asset<FractionModelGender>("Couple");
            // The same ink variable whatever the player's gender; only the asset differs.
            couple.male = Fraction("rel_couple", "Crush");
            couple.female = Fraction("rel_couple", "Crush");
            // The order Family, Friends, Couple, Class must match factionNames and the FactionType
            // values, since both arrays are read by index.
            fractions = new FractionModelBase[] { Fraction("rel_family", "Family"), Fraction("rel_friends", "Friends"), couple, Fraction("rel_class", "Class") };

            cardResults = Build.Asset<ResultCardInfos>("ResultViewInfos");
            // One result per ProgressType tier; each title names the changeValue it carries, so
            // Bad gives -1, Middle +1 and Best +3.
            cardResults._resultViewInfos = new[] { Result(ProgressType.Bad, "Distant (-1)", -1), Result(ProgressType.Middle, "Steady (+1)", 1), Result(ProgressType.Best, "Close (+3)", 3) };
            relPointsFunction = Build.Asset<RelPointsFunction>("RelPoints");
            relPointsFunction.relPointsInfo = Build.Asset<RelPointsInfo>("RelPointsInfo");

            var progress = Build.Asset<ProgressResult>("MissionProgress");
            progress.ranges = new[] { new RangeInfo { rangePoint = .3f, progressType = ProgressType.Bad }, new RangeInfo { rangePoint = .7f, progressType = ProgressType.Middle } };
            var pack = Build.Asset<CardPack>("Mission1Cards");
            pack.cards = new[]
            {
                Card(CardActor("Mom"), "Dinner at seven. Will you be home?",
                    "Stay out", new[] { Change(FactionType.Family, -1), Change(FactionType.Friends, 1) },
                    "Come home", new[] { Change(FactionType.Family, 2) }),
                Card(CardActor("Alex"), "Party tonight. Coming?",
                    "Study", new[] { Change(FactionType.Class, 2), Change(FactionType.Friends, -1) },
                    "Go", new[] { Change(FactionType.Friends, 2), Change(FactionType.Class, -1) }),
                Card(CardActor("Sam"), "Movie this weekend? Your mom wants you home.",
                    "Busy", new[] { Change(FactionType.Couple, -1) },
                    "Sure", new[] { Change(FactionType.Couple, 2), Change(FactionType.Family, -1) }),
            };
            var mission = Build.Asset<CardPackMission>("Mission1");
            mission.cardPack = pack;
            mission.progressResult = progress;
            // chapters[0] exists because Create builds the chapters first; Chapter2 keeps the
            // empty mission array that Chapter gave it.
            chapters[0].cardMissions = new CardMissionBase[] { mission };
        }

        private static GenderTextModel GenderText(string name, string text)
        {
            var model = Build.Asset<GenderTextModel>(name);
            // Only boyDescription is filled, so girlDescription keeps its default.
            model.boyDescription = text;
            return model;
        }

        private static FractionModel Fraction(string inkVariable, string displayName)
        {
            var fraction = Build.Asset<FractionModel>(displayName);
            // Each call makes a new ScriptableValue named after the ink variable, apart from the
            // same-named one in relVariables.
            fraction.scriptableValue = Build.Asset<ScriptableValue>(inkVariable);
            fraction.displayName = displayName;
            return fraction;
        }

        private static ResultInfo Result(ProgressType type, string title, int changeValue)
        {
            return new ResultInfo { type = type, title = title, changeValue = changeValue };
        }

        private static ActorSingle CardActor(string name)
        {
            var actor = Build.Asset<ActorSingle>(name);
            actor.name = name;
            actor.emotions = Build.Asset<EmotionSpritePack>(name + "Emotions");
            actor.emotions.defaultSprite = Build.BlankSprite();
            actor.cardColor = Build.Asset<ColorModel>(name + "Color");
            return actor;
        }

        private static CardModel Card(ActorModelBase actor, string text, string left, Outcome[] leftOutcomes, string right, Outcome[] rightOutcomes)
        {
            // Each side pairs a button label with the outcomes listed for that answer.
            return new CardModel { actor = actor, text = text, leftButton = left, leftOutcomes = leftOutcomes, rightButton = right, rightOutcomes = rightOutcomes };
        }

        private static Outcome Change(FactionType faction, int change)
        {
            return new Outcome { faction = faction, change = change };
        }
    }
}
