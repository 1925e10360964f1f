/*
 * Runs the card scene as a state machine over the states array. OnInitialize initializes every
 * state and subscribes to their finish events and to the restart signal. It then builds a
 * CardMissionInfo shared by all states and picks a state, which StartScene enters. When a state
 * finishes, the next valid state is picked, input is turned back on and the state is entered.
 */
using Engine.Unity.Core.Scenes;
using ObreVo.Card.Models;
using ObreVo.Card.Signals;
using ObreVo.Card.State;
using ObreVo.Models;
using ObreVo.Models.Save;
using ObreVo.Systems;
using UnityEngine;
using Zenject;

namespace ObreVo.Card.Managers
{
    /// <summary>
    /// Card scene owner: plays the mission named by the saved card chat through its states, the
    /// first valid state in order, and starts it over on a restart.
    /// </summary>
    public class CardManager : SceneCore
    {
        [Header("States")]
        public CardState[] states;

        private GameInfo _gameInfo;
        private UserSaveModel _userData;
        private SignalBus _signalBus;
        private InteractiveSystem _interactiveSystem;
        private CardState _currentState;

        [Inject]
        public void Construct(GameInfo gameInfo, UserSaveModel userData, SignalBus signalBus, InteractiveSystem interactiveSystem)
        {
            _gameInfo = gameInfo;
            _userData = userData;
            _signalBus = signalBus;
            _interactiveSystem = interactiveSystem;
        }

        protected override void OnInitialize()
        {
            foreach (var state in states)
            {
                state.Initialize();
                state.onFinishState += State_onFinishState;
            }
            _signalBus.Subscribe<CardRestartSignal>(CardRestartHandler);
            PrepareMission();
        }

        protected override void StartScene()
        {
            _currentState.OnEnter();
        }

        private void OnDestroy()
        {
            _signalBus.TryUnsubscribe<CardRestartSignal>(CardRestartHandler);
        }

        private void PrepareMission()
        {
            // The mission is looked up in the current level by the card chat name saved in the
            // user's novel progress.
            var mission = _gameInfo.GetCurrentLevel().GetCardLevel(_userData.file.novelLevel.cardChatName);
            var missionInfo = new CardMissionInfo(mission);
            foreach (var state in states)
            {
                state.InitMissionInfo(missionInfo);
            }
            SwitchState();
        }

        private void SwitchState()
        {
            if (_currentState != null)
            {
                _currentState.OnExit();
            }
            // Array.Find returns the first match in array order, so the order of states sets their
            // priority.
            _currentState = System.Array.Find(states, state => state.ValidateState());
            // Preparing happens at selection and entering is separate, so StartScene, a finished
            // state or a restart can each enter at its own time.
            _currentState.OnPrepareEnter();
        }

        private void State_onFinishState()
        {
            SwitchState();
            // The last card's fall left input off; the next state starts with it on.
            _interactiveSystem.SetInteractive(true);
            _currentState.OnEnter();
        }

        private void CardRestartHandler()
        {
            // A restart builds a new CardMissionInfo, which drops the points of the current play,
            // and hands it to every state before re-selecting; the current state is exited first.
            PrepareMission();
            _currentState.OnEnter();
        }
    }
}
