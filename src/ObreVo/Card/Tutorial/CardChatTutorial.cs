/*
 * Runs two one-time tutorials whose completion flags are kept in the saved global data. The first
 * TurnCardFinishSignal shows the looping swipe hint. The second signal unsubscribes and runs the
 * explanation sequence: first layers, a scripted card swap with input locked, the second layers,
 * then the swap delta goes back to zero, the hint comes back and the flag is saved. The
 * finish-screen tutorial is split into two calls: PrepareFinishTutorial locks input and
 * RunFinishTutorial unlocks it and plays the finish layers, so Prepare is meant to come first.
 */
using System;
using ObreVo.Card.Controllers;
using ObreVo.Card.Signals;
using UnityEngine;
using Zenject;
using Engine.Unity.Core.Tutorial;
using Engine.Unity.Core.Asyncs;
using ObreVo.Systems;
using ObreVo.Models.Save;

namespace ObreVo.Card.Tutorial
{
    public class CardChatTutorial : MonoBehaviour
    {
        [Header("Base")]
        public CardSwapController cardSwapController;
        public ObreVo.Card.InputController.InputControllerBase inputController;
        public CardSwapTutorial swapTutorial;
        public TutorialControllerBase tutorialController;

        [Header("Explanation Tutorial")]
        public TutorialLayer[] firstStateLayers;
        public TutorialLayer[] secondStateLayers;
        public float swapLayerOffset = 1f;
        public float swapLayerDuration = 1f;

        [Header("Finish Screen Tutorial")]
        public TutorialLayer[] finishLayers;

        /// <summary>
        /// Counts turn-finish signals while the swap tutorial is pending; only the values 0 and 1
        /// trigger anything.
        /// </summary>
        private int _turnCardCount = 0;
        private GlobalSaveModel _globalData;
        private SignalBus _signalBus;
        private InteractiveSystem _interactiveSystem;

        [Inject]
        public void Construct(GlobalSaveModel globalData, SignalBus signalBus, InteractiveSystem interactiveSystem)
        {
            _globalData = globalData;
            _signalBus = signalBus;
            _interactiveSystem = interactiveSystem;
        }

        private void Awake()
        {
            // Subscribes only while the saved swap flag is false, so a player who finished it
            // never gets the handler.
            if (!_globalData.file.tutorial.cardSwap)
            {
                _signalBus.Subscribe<TurnCardFinishSignal>(UpdateMainTutorial);
            }
        }

        private void UpdateMainTutorial()
        {
            // Once the flag is set this returns before the counter changes.
            if (_globalData.file.tutorial.cardSwap)
            {
                return;
            }

            if (_turnCardCount == 0)
            {
                swapTutorial.SetActive(true);
                swapTutorial.ActivateAnimation();
            }
            else if(_turnCardCount == 1)
            {
                // Unsubscribes before starting the async sequence so later signals cannot start it
                // again; the counter still moves on to 2.
                _signalBus.Unsubscribe<TurnCardFinishSignal>(UpdateMainTutorial);
                RunExplanationTutorial();
            }

            _turnCardCount++;
        }

        /// <summary>
        /// Each step is awaited in order, and the flag is saved only after the last one, so leaving
        /// midway means Awake subscribes again next session and the count restarts at 0.
        /// </summary>
        private async void RunExplanationTutorial()
        {
            swapTutorial.SetActive(false);
            await tutorialController.Run(firstStateLayers);

            // Input is off only while the scripted swap tween plays, so the player cannot drag
            // against it.
            _interactiveSystem.SetInteractive(false);

            await cardSwapController.SwapTween(swapLayerOffset, swapLayerDuration);

            _interactiveSystem.SetInteractive(true);
            await tutorialController.Run(secondStateLayers);
            // Puts the swap delta back to zero after the demo swap moved it by swapLayerOffset.
            cardSwapController.SetSwapDelta(0);

            swapTutorial.SetActive(true);

            _globalData.file.tutorial.cardSwap = true;
            _globalData.Save();
        }

        public void PrepareFinishTutorial()
        {
            if(!_globalData.file.tutorial.cardFinishScreen)
            {
                // When the flag is already set, neither this method nor RunFinishTutorial changes
                // interactivity.
                _interactiveSystem.SetInteractive(false);
            }
        }

        public async void RunFinishTutorial()
        {
            if (_globalData.file.tutorial.cardFinishScreen)
            {
                return;
            }

            // Undoes the lock taken in PrepareFinishTutorial before the finish layers run.
            _interactiveSystem.SetInteractive(true);

            await tutorialController.Run(finishLayers);

            _globalData.file.tutorial.cardFinishScreen = true;
            _globalData.Save();
        }
    }
}
