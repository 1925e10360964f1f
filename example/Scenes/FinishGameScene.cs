/*
 * Builds the finish screen in code. A scroll's content holds the top text, a total progress bar
 * with a details button, and replay and site buttons. The manager also gets an outcome card prefab
 * and a chapter progress window that starts hidden and takes slider prefabs. Each private helper
 * builds one prefab and returns it with its sprite and text parts assigned.
 */
using Engine.Unity.Core.Scenes;
using Engine.Unity.Scroll;
using ObreVo.FinishGame.Managers;
using ObreVo.FinishGame.UI;
using ObreVo.UI;
using UnityEngine;

namespace Example.Scenes
{
    /// <summary>
    /// The outcome cards between the top text and the total progress, the chapters' detail window,
    /// replay and the site link.
    /// </summary>
    public static class FinishGameScene
    {
        public static void Build()
        {
            var root = Example.Build.Scene("FinishGame");
            var manager = root.gameObject.AddComponent<FinishGameManager>();
            manager.scrollController = Example.Build.Add<ScrollController>("Scroll", root);
            // The content object needs a RectTransform, since it is handed over as a
            // RectTransform, not just a Transform.
            var content = Example.Build.Object("Content", manager.scrollController.transform).AddComponent<RectTransform>();
            // One RectTransform serves as both the scroll's moving transform and the manager's
            // content parent, so whatever is added under it moves with the scroll.
            manager.scrollController.scrollTransform = manager.scrollContent = content;
            manager.topText = Example.Build.Text("TopText", content);
            manager.topTextModel = SampleAssets.finishTopText;

            // The cards go in before these two, the last children of the content.
            Transform total = Example.Build.Object("Total", content).transform;
            var bar = Example.Build.Add<SpriteProgressBar>("TotalProgress", total);
            bar.fillSprite = Example.Build.Sprite("Fill", bar.transform);
            manager.progressBar = bar;
            manager.openDetailButton = Example.Build.Button("Details", total, "Chapters");
            Transform buttons = Example.Build.Object("Buttons", content).transform;
            manager.replayButton = Example.Build.Button("Replay", buttons, "Play again");
            manager.siteButton = Example.Build.Button("Site", buttons, "Our site");
            manager.siteUrl = SampleAssets.siteUrl;

            manager.finishUIElementPrefab = Outcome();
            manager.modelInfo = SampleAssets.finishModel;
            manager.startScene = new SceneField(SceneNames.Entry);
            // This chained assignment gives scrolling and progress changes the same value, 0.5.
            manager.scrollMoveDuration = manager.progressChangeDuration = 0.5f;

            var window = manager.progressWindow = Example.Build.Add<LevelProgressWindow>("ProgressWindow", root);
            window.slidersArea = Example.Build.Object("Sliders", window.transform).AddComponent<RectTransform>();
            window.sliderPrefab = Slider();
            manager.closeDetailButton = Example.Build.Button("CloseDetails", window.transform, "Close");
            // The window is built inactive; the details and close buttons are the manager's
            // handles on it.
            window.gameObject.SetActive(false);
        }

        private static FinishUIElement Outcome()
        {
            // The card is built as a prefab rather than placed in the content, so the manager
            // receives a template, not a live card.
            var card = Example.Build.Prefab<FinishUIElement>("Outcome");
            card.fillLineSprite = Example.Build.Sprite("FillLine", card.transform);
            card.titleText = Example.Build.Text("Title", card.transform);
            card.descriptionText = Example.Build.Text("Description", card.transform);
            card.actorSprite = Example.Build.Sprite("Actor", card.transform);
            card.smileSprite = Example.Build.Sprite("Smile", card.transform);
            // Good and bad outcomes differ here only by colour, green or red, because both get a
            // blank smile sprite.
            card.goodInfo = new ElementInfo { smile = Example.Build.BlankSprite(), color = Color.green };
            card.badInfo = new ElementInfo { smile = Example.Build.BlankSprite(), color = Color.red };
            return card;
        }

        private static UICircleSlider Slider()
        {
            // Each chapter slider shows its chapter number and its percentage as text over a fill
            // sprite.
            var slider = Example.Build.Prefab<UICircleSlider>("ChapterProgress");
            slider.fillSprite = Example.Build.Sprite("Fill", slider.transform);
            slider.numberText = Example.Build.Text("Chapter", slider.transform);
            slider.percentText = Example.Build.Text("Percent", slider.transform);
            return slider;
        }
    }
}
