/*
 * Builds the card minigame scene: a CardManager with two states, the game and the finish screen,
 * plus a chat tutorial laid over them. The game state holds four faction bars and a card whose
 * drag input feeds a swap controller; the finish state shows each faction with its relation model
 * and the result tiers from SampleAssets. The tutorial is wired to the game's controllers once
 * both states exist, and SampleAssets.Create must have run for the faction names, fractions and
 * results.
 */
using System.Collections.Generic;
using Engine.Unity.Core.Scenes;
using Engine.Unity.Core.Tutorial;
using Engine.Unity.Graphics;
using ObreVo.Card.Animators;
using ObreVo.Card.Controllers;
using ObreVo.Card.InputController;
using ObreVo.Card.Managers;
using ObreVo.Card.Models;
using ObreVo.Card.State;
using ObreVo.Card.Tutorial;
using ObreVo.Card.UI;
using ObreVo.Novel.Systems;
using ObreVo.UI;
using TMPro;
using UnityEngine;

namespace Example.Scenes
{
    /// <summary>
    /// The card minigame: faction bars over a draggable card, then the finish screen with each
    /// faction's result; the first-play tutorials sit on top.
    /// </summary>
    public static class CardScene
    {
        public static void Build()
        {
            var root = Example.Build.Scene("CardScene");
            var manager = root.gameObject.AddComponent<CardManager>();
            var tutorial = Example.Build.Add<CardChatTutorial>("Tutorial", root);
            var game = Game(root);
            // Game comes before Finish in states; the tutorial is made first so Finish can hold
            // it.
            manager.states = new CardState[] { game, Finish(root, tutorial) };

            // The tutorial reuses the game's swap controller, input controller and swap tutorial,
            // so Game must be built before these lines.
            tutorial.cardSwapController = game.swapController;
            tutorial.inputController = game.swapTutorial.inputController;
            tutorial.swapTutorial = game.swapTutorial;
            tutorial.tutorialController = tutorial.gameObject.AddComponent<TutorialController>();
            tutorial.swapLayerOffset = 2f;
            // Each stage gets one layer, built inactive, with its text and a Next button.
            tutorial.firstStateLayers = new[] { Layer(tutorial.transform, "Explain", "Each answer moves the factions above; the dots show which.") };
            tutorial.secondStateLayers = new[] { Layer(tutorial.transform, "ExplainSwipe", "Drag the card past the edge and let go to answer.") };
            tutorial.finishLayers = new[] { Layer(tutorial.transform, "ExplainResults", "Your results change how the story treats you.") };
        }

        private static CardGameState Game(Transform root)
        {
            var game = Example.Build.Add<CardGameState>("Game", root);
            game.delayAfterFinished = .5f;
            game.view = Example.Build.Object("GameView", game.transform);
            // One element per FactionType value 0 to 3, cast from the loop index.
            var factions = new FactionElement[4];
            for (int i = 0; i < factions.Length; i++)
                factions[i] = Faction(game.view.transform, (FactionType)i, i);

            var container = Example.Build.Add<CardActorContainer>("CardRoot", game.view.transform);
            // The drag input sits on the card root; the swap controller and the swap tutorial both
            // read this same instance.
            var input = container.gameObject.AddComponent<DragInputController>();
            // cardView and card are the same component, on a child named Card, the object
            // SampleGame's swipe drags.
            var card = container.cardView = Example.Build.Add<CardViewElement>("Card", container.transform);
            card.sheetSprite = Example.Build.Sprite("Sheet", card.transform);
            container.actorSprite = Example.Build.Sprite("Actor", card.transform);
            card.choiceRoot = Example.Build.Object("ChoiceRoot", card.transform).transform;
            card.choiceBackground = Example.Build.Sprite("ChoiceBackground", card.choiceRoot);
            card.leftChoiceText = Example.Build.Text("LeftChoice", card.choiceRoot);
            card.rightChoiceText = Example.Build.Text("RightChoice", card.choiceRoot);
            card.yChoicePosRange = new Engine.Unity.Core.Mathl.RangeFloat(-2.5f, -2f);
            card.showHideChoiceDuration = .2f;

            var controller = game.gameObject.AddComponent<ActorCardController>();
            controller.cardContainer = container;
            controller.cardText = Example.Build.Text("CardText", card.transform);
            controller.nameText = Example.Build.Text("ActorName", card.transform);
            controller.factionElements = factions;
            // The list holds a single controller, the actor card one.
            game.cardControllerList = new List<CardController> { controller };

            game.turnAnimator = game.gameObject.AddComponent<CardTurnAnimator>();
            game.fallAnimator = game.gameObject.AddComponent<CardFallAnimator>();
            game.swapController = game.gameObject.AddComponent<CardSwapController>();
            game.swapController.inputController = input;

            game.swapTutorial = Example.Build.Add<CardSwapTutorial>("SwapTutorial", game.view.transform);
            game.swapTutorial.cardSwapController = game.swapController;
            game.swapTutorial.inputController = input;
            game.swapTutorial.swapContainer = Example.Build.Object("SwipeHint", game.swapTutorial.transform).transform;
            Example.Build.Text("HintText", game.swapTutorial.swapContainer, "Swipe the card left or right");
            // The hint object starts inactive.
            game.swapTutorial.swapContainer.gameObject.SetActive(false);
            return game;
        }

        private static FactionElement Faction(Transform parent, FactionType type, int index)
        {
            var faction = Example.Build.Add<FactionElement>(type.ToString(), parent);
            // Elements sit 2 apart at height 4: index 0 at x -3, 1 at -1, 2 at 1, 3 at 3.
            faction.transform.localPosition = new Vector3(-3f + 2f * index, 4f, 0);
            faction.type = type;
            // factionNames is read by the same index, so its order must follow FactionType.
            faction.nameGenderText = SampleAssets.factionNames[index];
            faction.nameTextMesh = Example.Build.Text(type + "Name", faction.transform);
            faction.pictureProgress = Example.Build.Add<PictureProgress>("Picture", faction.transform);
            faction.pictureProgress.revealMask = Example.Build.Object("Mask", faction.pictureProgress.transform).transform;
            faction.progressBar = Bar(faction.transform);
            var dot = Example.Build.Add<DotOutcome>("Dot", faction.transform);
            dot.sprite = Example.Build.Sprite("DotSprite", dot.transform);
            dot.startPositionT = Example.Build.Object("DotStart", dot.transform).transform;
            dot.finishPositionT = Example.Build.Object("DotFinish", dot.transform).transform;
            // The dot's finish mark is half a unit below its start mark, both children of the dot.
            dot.finishPositionT.localPosition = new Vector3(0, -.5f, 0);
            faction.outcomeElement = dot;
            return faction;
        }

        private static CardFinishState Finish(Transform root, CardChatTutorial tutorial)
        {
            var finish = Example.Build.Add<CardFinishState>("Finish", root);
            finish.view = Example.Build.Object("FinishView", finish.transform);
            // Four elements, one per faction type, each given fractions[i] and its own name,
            // result text and bar.
            finish.factionElements = new FactionFinishElement[4];
            for (int i = 0; i < 4; i++)
            {
                var type = (FactionType)i;
                var element = Example.Build.Add<FactionFinishElement>(type + "Finish", finish.view.transform);
                element.factionType = type;
                // Same index as the type, so fractions must be in FactionType order.
                element.fractionModel = SampleAssets.fractions[i];
                element.nameText = Example.Build.Text(type + "Name", element.transform);
                element.resultText = Example.Build.Text(type + "Result", element.transform);
                element.progressBar = Bar(element.transform);
                element.fillDuration = .3f;
                finish.factionElements[i] = element;
            }
            finish.viewInfo = SampleAssets.cardResults;
            finish.relPointsFunction = SampleAssets.relPointsFunction;
            finish.bindFunctionSystem = finish.gameObject.AddComponent<BindFunctionSystem>();
            finish.continueButton = Example.Build.Button("Continue", finish.view.transform);
            finish.replayButton = Example.Build.Button("Replay", finish.view.transform);
            finish.tutorial = tutorial;
            // The finish state gets the Novel scene by name.
            finish.novelScene = new SceneField(SceneNames.Novel);
            return finish;
        }

        private static SpriteProgressBar Bar(Transform parent)
        {
            var bar = Example.Build.Add<SpriteProgressBar>("Bar", parent);
            // Each bar's fill is a blank sprite child named Fill.
            bar.fillSprite = Example.Build.Sprite("Fill", bar.transform);
            return bar;
        }

        private static TutorialLayer Layer(Transform parent, string name, string text)
        {
            var layer = Example.Build.Add<TutorialLayerNextButton>(name, parent);
            layer.maskContainer = Example.Build.Object("Mask", layer.transform).transform;
            layer.graphicsPack = layer.gameObject.AddComponent<GraphicsPack>();
            layer.graphicsPack.texts = new TMP_Text[] { Example.Build.Text(name + "Text", layer.transform, text) };
            // One empty array serves both lists, so no objects are listed to turn on or off.
            layer.objectsToActivate = layer.objectsToDeactivate = new GameObject[0];
            layer.fadeProperties = new TutorialFadeProperties();
            layer.nextButton = Example.Build.Button("Next", layer.transform);
            // Layers are built inactive.
            layer.gameObject.SetActive(false);
            return layer;
        }
    }
}
