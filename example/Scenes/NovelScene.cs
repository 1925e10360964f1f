/*
 * Builds the chapter scene in code. Every system goes under a Systems child and every view on the
 * root. The chapter manager gets the bind-function system for init, the save system for its
 * running list, and ten event systems in a fixed order. Background, actor and choice views are
 * built hidden or empty and handed to the systems that use them, and some systems list others as
 * stronger states. SaveSystem is public and also feeds the ink debug scene.
 */
using System.Collections.Generic;
using Engine.Unity.Core.Loading;
using Engine.Unity.Core.Scenes;
using Engine.Unity.Core.Transition;
using Engine.Unity.ScreenTools;
using ObreVo.Models;
using ObreVo.Novel.Managers;
using ObreVo.Novel.Systems;
using ObreVo.Novel.UI;
using ObreVo.UI;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Example.Scenes
{
    /// <summary>
    /// The chapter: background, a view per kind of speaker, choices and the tap area. "Debug"
    /// opens the ink debug screen, as a development build's overlay would.
    /// </summary>
    public static class NovelScene
    {
        public static void Build()
        {
            var root = Example.Build.Scene("Novel");
            var manager = root.gameObject.AddComponent<NovelChapterManager>();
            var systems = Example.Build.Object("Systems", root).transform;

            var bind = Example.Build.Add<BindFunctionSystem>("BindFunctions", systems);
            // This must come before the running list below, which reads the field back.
            manager.novelSaveSystem = SaveSystem(systems);
            manager.initSystems = new List<NovelSystem> { bind };
            manager.systems = new List<NovelSystem> { manager.novelSaveSystem };

            var backgroundView = Example.Build.Add<BackgroundView>("Background", root);
            // Move sits between the background and its location, so moving it shifts the location;
            // the same transform goes to the move system.
            var move = Example.Build.Object("Move", backgroundView.transform).transform;
            backgroundView.locationRoot = Example.Build.Object("Location", move).transform;
            backgroundView.locationPool = Example.Build.Object("LocationPool", backgroundView.transform).transform;
            // The pool is inactive, so anything parented to it is inactive as well.
            backgroundView.locationPool.gameObject.SetActive(false);
            // The side points sit at local x of -1 and 1, and the centre point sits at 0.
            backgroundView.leftPoint = Point("LeftPoint", backgroundView.transform, -1f);
            backgroundView.rightPoint = Point("RightPoint", backgroundView.transform, 1f);
            backgroundView.centerPoint = Point("CenterPoint", backgroundView.transform, 0f);

            var backgroundMove = Example.Build.Add<BackgroundMoveSystem>("BackgroundMove", systems);
            backgroundMove.backgroundView = backgroundView;
            backgroundMove.moveTransform = move;
            var background = Example.Build.Add<BackgroundSystem>("BackgroundSystem", systems);
            background.backgroundView = backgroundView;
            background.safeAreaRect = Example.Build.Add<SafeAreaRect>("SafeArea", root);
            background.transitionType = TransitionType.Fade;
            background.backgroundMoveSystem = backgroundMove;

            var narrator = Actor<ActorSystem>("Narrator", root, systems, ActorType.Narrative);
            var actor = Actor<ActorSystem>("Actor", root, systems, ActorType.Actor);
            var player = Actor<PlayerActorSystem>("Player", root, systems, ActorType.Player);
            // The player and chat views both use ActorType.Player. Chat is then added to the
            // player's stronger states, and the wait-touch system lists choice in the same way.
            var chat = Actor<PlayerChatActorSystem>("PlayerChat", root, systems, ActorType.Player);
            player.strongerStates.Add(chat);

            var choice = Example.Build.Add<ChoiceSystem>("ChoiceSystem", systems);
            // Choices get a timer of 5, and the choice view built below holds three buttons and a
            // timer bar.
            choice.choiceTimer = 5f;
            choice.choiceView = Choices(root);

            Example.Build.Add<TouchArea>("TouchArea", root);
            var waitTouch = Example.Build.Add<WaitTouchSystem>("WaitTouchSystem", systems);
            waitTouch.armTouchView = Example.Build.Add<ArmTouchView>("ArmTouch", root);
            waitTouch.armTouchView.arm = Example.Build.Text("TapHint", waitTouch.armTouchView.transform, "Tap to continue").gameObject;
            // The tap hint starts hidden under its arm view.
            waitTouch.armTouchView.arm.SetActive(false);
            waitTouch.strongerStates.Add(choice);

            var cards = Example.Build.Add<CardTransitionSystem>("CardTransition", systems);
            cards.cardScene = new SceneField(SceneNames.Card);
            var continueStory = Example.Build.Add<ContinueStorySystem>("ContinueStory", systems);
            continueStory.mainMenuScene = new SceneField(SceneNames.MainMenu);
            continueStory.finishGameScene = new SceneField(SceneNames.FinishGame);

            // These are the ten event systems in this order, covering every event system built
            // above, with chat and player included.
            manager.eventSystems = new List<NovelEventSystem>
            {
                background, backgroundMove, narrator, actor, player, chat, choice, waitTouch, cards, continueStory,
            };

            // The load controller is looked up when the button is clicked, not while the scene is
            // being built.
            Example.Build.Button("Debug", root).onClick +=
                () => Object.FindObjectOfType<LoadControllerBase>().ToScene(SceneNames.DebugInk);
        }

        public static NovelSaveSystem SaveSystem(Transform parent)
        {
            var save = Example.Build.Add<NovelSaveSystem>("NovelSave", parent);
            // Variables come from the shared sample asset. DebugInkScene calls this too, with its
            // scene root as the parent.
            save.variables = SampleAssets.relVariables;
            return save;
        }

        private static Transform Point(string name, Transform parent, float x)
        {
            var point = Example.Build.Object(name, parent).transform;
            // Only x is set, so Point("LeftPoint", t, -1f) lands at (-1, 0, 0) in the parent's
            // space.
            point.localPosition = new Vector3(x, 0f, 0f);
            return point;
        }

        /// <summary>
        /// The view's texts are named after it, e.g. ActorName, ActorText.
        /// </summary>
        private static T Actor<T>(string name, Transform root, Transform systems, ActorType type) where T : ActorSystem
        {
            // For the name Narrator this makes NarratorPortrait, NarratorTextBlock, NarratorName,
            // NarratorChat and NarratorText under a hidden view, and NarratorSystem under the
            // systems parent.
            var view = Example.Build.Add<ActorNovelView>(name, root);
            view.portrait = Example.Build.Sprite(name + "Portrait", view.transform);
            view.textBlock = Example.Build.Add<TextBlock>(name + "TextBlock", view.transform);
            view.textBlock.area = view.textBlock.transform;
            view.textBlock.nameText = Example.Build.Text(name + "Name", view.textBlock.transform);
            view.textBlock.additionalText = Example.Build.Text(name + "Chat", view.textBlock.transform);
            view.textBlock.mainText = Example.Build.Text(name + "Text", view.textBlock.transform);
            view.gameObject.SetActive(false);

            // T is constrained to ActorSystem, so the player and chat subclasses get actorType and
            // actorView in the same way.
            var system = Example.Build.Add<T>(name + "System", systems);
            system.actorType = type;
            system.actorView = view;
            return system;
        }

        private static ChoiceView Choices(Transform root)
        {
            var choiceView = Example.Build.Add<ChoiceView>("Choices", root);
            choiceView.view = Example.Build.Object("ChoiceButtons", choiceView.transform);
            // The loop counts from 1, giving Choice1 to Choice3.
            for (int i = 1; i <= 3; i++)
                choiceView.choiceButtons.Add(Example.Build.Button("Choice" + i, choiceView.view.transform));
            choiceView.timer = Example.Build.Add<ChoiceTimer>("Timer", choiceView.view.transform);
            var bar = Example.Build.Add<SpriteProgressBar>("TimerBar", choiceView.timer.transform);
            bar.fillSprite = Example.Build.Sprite("TimerFill", bar.transform);
            choiceView.timer.progressBar = bar;
            // The button group starts hidden, and since the timer is its child, it is hidden too.
            choiceView.view.SetActive(false);
            return choiceView;
        }
    }
}
