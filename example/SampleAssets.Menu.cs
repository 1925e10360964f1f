/*
 * Creates the menu's data: one menu element per chapter, the book and licence texts with their
 * chapter requirements, the finish screen's gendered top text, and two finish outcomes. Each
 * outcome holds a good result gated on an ink variable and a bad result with no conditions kept as
 * the default. CreateMenuAssets walks chapters, so it must run after SampleAssets.Create has made
 * them.
 */
using System.Collections.Generic;
using Engine.Unity.Models;
using ObreVo.Book.Models;
using ObreVo.FinishGame.Models;
using ObreVo.MainMenu.Models;
using ObreVo.Models;
using ObreVo.Novel.Models;
using ObreVo.Sounds.Models;
using ObreVo.UI;

namespace Example
{
    /// <summary>
    /// The menu's assets: chapter list, book and licence texts, and the finish screen's outcomes.
    /// </summary>
    public static partial class SampleAssets
    {
        public static MenuElements menuElements;
        public static AudioModel unlockAudio;
        public static BookDescription book;
        public static BookDescription licence;
        public static FinishMenuModel finishModel;
        public static GenderTextModel finishTopText;
        public static StringModel siteUrl;

        static partial void CreateMenuAssets()
        {
            menuElements = Build.Asset<MenuElements>("MenuElements");
            // A fresh list replaces whatever MenuElements held, filled with one element per
            // chapter in chapter order.
            menuElements.elements = new List<MenuElementBase>();
            foreach (NovelChapter chapter in chapters)
            {
                var element = Build.Asset<MenuElementBase>("Menu" + chapter.name);
                element.level = chapter;
                // boyLevelImage is non-public, so it goes through Build.Set, which walks up the
                // base types until it finds the field.
                Build.Set(element, "boyLevelImage", Build.BlankSprite());
                menuElements.elements.Add(element);
            }
            unlockAudio = Build.Asset<AudioModel>("UnlockAudio");

            // Each tuple is (required chapter count, text); the first item goes to
            // _requiredChapterCount, so the third section here asks for 2.
            book = Book("Book", (0, "Prologue: the city before the watch."), (1, "The first night, told by the defender."), (2, "What the factions never said."));
            licence = Book("Licence", (0, "Story scripts run on ink by inkle, MIT licence."), (0, "Sample texts and pictures are placeholders, free to use."));

            finishTopText = Build.Asset<GenderTextModel>("FinishTopText");
            finishTopText.boyDescription = "He kept watch to the end.";
            finishTopText.girlDescription = "She kept watch to the end.";
            siteUrl = Build.Asset<StringModel>("SiteUrl");
            siteUrl.value = "https://example.org/watch";

            // A narrator asset of its own, separate from novelResources.defaultActor, used by
            // every finish result below.
            var narrator = Build.Asset<ActorSingle>("Narrator");
            narrator.emotions = Build.Asset<EmotionSpritePack>("NarratorEmotions");
            narrator.emotions.defaultSprite = Build.BlankSprite();
            finishModel = Build.Asset<FinishMenuModel>("FinishMenuModel");
            finishModel.elements = new[]
            {
                Outcome("Family", "family_good", narrator,
                    "Your family trusts you again.", "He came home for good.", "She came home for good.",
                    "Your family drifted away.", "He stayed a stranger at home.", "She stayed a stranger at home."),
                Outcome("Friends", "friends_good", narrator,
                    "Your friends stand with you.", "He never walked alone.", "She never walked alone.",
                    "Your friends moved on.", "He walked the nights alone.", "She walked the nights alone."),
            };
        }

        private static BookDescription Book(string name, params (int required, string text)[] sections)
        {
            var description = Build.Asset<BookDescription>(name);
            foreach (var (required, text) in sections)
                description.bookContent.Add(new BookSection { _text = text, _requiredChapterCount = required });
            return description;
        }

        /// <summary>
        /// The good card when the ink variable is 1, else the bad one.
        /// </summary>
        private static FinishElementContainer Outcome(string name, string inkVariable, ActorModelBase actor,
            string goodTitle, string goodBoy, string goodGirl, string badTitle, string badBoy, string badGirl)
        {
            var container = Build.Asset<FinishElementContainer>(name);
            var good = Result(name + "Good", ResultType.Good, goodTitle, goodBoy, goodGirl, actor);
            // The variable is a fresh ScriptableValue sharing only its name with the family_good
            // or friends_good one in relVariables.
            good.conditionElements = new[] { new ConditionElement { inkVariable = Build.Asset<ScriptableValue>(inkVariable), expectedValue = true } };
            container.elements = new[] { good };
            // The bad result carries no conditions and is kept apart as defaultElement, not in
            // elements.
            container.defaultElement = Result(name + "Bad", ResultType.Bad, badTitle, badBoy, badGirl, actor);
            return container;
        }

        private static FinishElementInfo Result(string name, ResultType type, string title, string boy, string girl, ActorModelBase actor)
        {
            var info = Build.Asset<FinishElementInfo>(name);
            info.resultType = type;
            info.title = title;
            info.descriptionBoy = boy;
            info.descriptionGirl = girl;
            info.actor = actor;
            // An empty array rather than null, so each result starts with no conditions; Outcome
            // then replaces it on the good one.
            info.conditionElements = new ConditionElement[0];
            return info;
        }
    }
}
