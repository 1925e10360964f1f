/*
 * Runs the main menu's defender charge tutorial once per save. It subscribes to FinishShowSignal
 * during initialization. When the menu has finished showing, it starts the tutorial layers, but
 * only if the saved flag is still unset and the game reports the defender as available.
 */
using Engine.Unity.Core.Scenes;
using Engine.Unity.Core.Tutorial;
using ObreVo.MainMenu.Signals;
using ObreVo.Models;
using ObreVo.Models.Save;
using UnityEngine;
using Zenject;

namespace ObreVo.Novel.Tutorial
{
    public class MainMenuTutorial : SceneCore
    {
        [Header("Tutorial Elements")]
        public TutorialControllerBase tutorialController;

        [Header("Charge Defender")]
        public TutorialLayer[] defenderTutorialLayers;

        private GlobalSaveModel _globalData;
        private GameInfo _gameInfo;
        private SignalBus _signalBus;
        
        [Inject]
        public void Construct(GlobalSaveModel globalData, GameInfo gameInfo, SignalBus signalBus)
        {
            _globalData = globalData;
            _gameInfo = gameInfo;
            _signalBus = signalBus;
        }
        
        protected override void OnInitialize()
        {
            // Because the signal fires only after any unlock animation, the tutorial never
            // overlaps it.
            _signalBus.Subscribe<FinishShowSignal>(TryRunTutorial);
        }

        protected override void StartScene()
        {
        }

        private void TryRunTutorial()
        {
            if (!_globalData.file.tutorial.chargeDefenderInMenu && _gameInfo.IsDefenderAvailable())
            {
                RunChargeTutorial();
            }
        }

        private async void RunChargeTutorial()
        {
            await tutorialController.Run(defenderTutorialLayers);
            // The flag is saved only after Run completes, so a tutorial left before its end runs
            // again next time.
            _globalData.file.tutorial.chargeDefenderInMenu = true;
            _globalData.Save();
        }
    }
}
