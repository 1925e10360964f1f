/*
 * Runs the card-swiping phase of a mission as a CardState. On entry it initializes each card
 * controller. It then repeatedly turns a card, waits for a swipe and drops the card, until the
 * mission reports finished. For each card it picks the active CardController from the list and
 * gives that controller's card view to the turn, swap and fall animators. Swap events go to the
 * current controller before the fall animation runs, and the next card starts only when a
 * NextCardSignal arrives. Input is turned off during both animations and turned back on only after
 * the turn finishes and TurnCardFinishSignal fires.
 */
using ObreVo.Models;
using ObreVo.Models.Save;
using Engine.Unity.Core.Asyncs;
using DG.Tweening;
using System
	.Collections
	.Generic;
using UnityEngine;
using Zenject;
using ObreVo.Systems;
using ObreVo.Card.Animators;
using ObreVo.Card.Models;
using ObreVo.Card.Signals;
using ObreVo.Card.Controllers;
using ObreVo.Card.UI;
using ObreVo.Card.Tutorial;

namespace ObreVo.Card.State
{
	public class CardGameState : CardState
	{
		[Header("Main")]
		public GameObject view;

		[Header("Tutorial")]
		public CardSwapTutorial swapTutorial;

		[Header("Animators")]
		public CardTurnAnimator turnAnimator;
        public CardSwapController swapController;
		public CardFallAnimator fallAnimator;

		[Header("Timing")]
		public float delayAfterFinished = 1f;

		[Header("Card Controllers")]
        public List<CardController> cardControllerList;

		private GameInfo _gameInfo;
		private UserSaveModel _userData;

		private SignalBus _signalBus;
		private InteractiveSystem _interactiveSystem;

		/// <summary>
		/// Direction of the previous swipe; the next card turns in a direction derived from it, so
		/// starting at Right makes the first turn use -1.
		/// </summary>
		private CardChoiceType _lastChoice = CardChoiceType.Right;

		/// <summary>
		/// Set only by SwitchController and cleared on exit.
		/// </summary>
		private CardController _currentCardController;
		private CardViewElement _cardView;

		[Inject]
		public void ConstructInfo(GameInfo gameInfo, UserSaveModel userSave)
		{
			_gameInfo = gameInfo;
			_userData = userSave;
		}

		[Inject]
		public void ConstructSystems(SignalBus signalBus, InteractiveSystem interactiveSystem)
		{
			_signalBus = signalBus;
			_interactiveSystem = interactiveSystem;
		}

		/// <summary>
		/// Subscriptions are made here and are not removed in OnExit; the view stays hidden until
		/// OnPrepareEnter.
		/// </summary>
		public override void Initialize()
		{
			view.gameObject.SetActive(false);

			_signalBus.Subscribe<NextCardSignal>(NextCardHandler);
            swapController.onChoice += SwapController_onChoice;
			swapController.onPreviewChoice += SwapController_onPreviewChoice;
			turnAnimator.onAppearCard += TurnAnimator_onAppearCard;
		}

        /// <summary>
        /// The state can be entered only while the mission (missionInfo from the base state) is not
        /// finished.
        /// </summary>
        public override bool ValidateState()
        {
			return !missionInfo.IsFinished();
        }

        /// <summary>
        /// Controllers receive missionInfo before their Initialize runs, on every entry.
        /// </summary>
        public override void OnPrepareEnter()
		{
            view.SetActive(true);
			InitCardControllers();
		}

		public override void OnEnter()
		{
			swapTutorial.SetActive(true);
			IterateGame();
		}

		/// <summary>
		/// Clearing the controller makes the first switch on the next entry rebind the animators
		/// without calling OnExit on a stale controller.
		/// </summary>
		public override void OnExit()
		{
			swapTutorial.SetActive(false);
			view.SetActive(false);
			_currentCardController = null;
		}

        /// <summary>
        /// Switches to each controller that validates, in list order, so if several validate the
        /// last one ends up current; if none do, the current controller is kept.
        /// </summary>
        private void UpdateSwitchController ()
        {
            for (int i = 0; i < cardControllerList.Count; i++)
            {
                CardController cardController = cardControllerList [i];

                if (cardController.ValidateState ())
                {
                    SwitchController (cardController);
                }
            }
        }

        private void SwitchController (CardController controller)
        {
            // Skips OnExit and rebinding when the chosen controller is already current.
            if (controller.Equals (_currentCardController) )
                return;

            if (_currentCardController != null)
            {
                _currentCardController.OnExit ();
            }

            _currentCardController = controller;

            // All three animators must work on the same card view, so they are rebound together.
            _cardView = _currentCardController.GetCardContainer ().cardView;

            turnAnimator.SetCardView (_cardView);
            swapController.SetCardView (_cardView);
            fallAnimator.SetCardView (_cardView);
        }

		private void InitCardControllers ()
		{
            for (int i = 0; i < cardControllerList.Count; i++)
            {
                CardController cardController = cardControllerList [i];
                cardController.InitMissionInfo(missionInfo);
                cardController.Initialize ();
            }
		}

		private void NextCardHandler()
		{
			IterateGame();
		}

        private void TurnAnimator_onAppearCard()
        {
            _currentCardController.OnAppearCard();
        }

		private void SwapController_onPreviewChoice(CardChoiceType choiceType)
		{
			_currentCardController.OnPreviewChoice(choiceType);
		}

		/// <summary>
		/// Order matters: the choice is recorded for the next turn direction and the controller is
		/// told before the card falls.
		/// </summary>
		private void SwapController_onChoice(CardChoiceType choiceType)
		{
			_lastChoice = choiceType;

			_currentCardController.OnMakeChoice(choiceType);

			FallCard(choiceType);
		}

		/// <summary>
		/// Input stays off after the fall; the card is hidden before OnMakeChoiceFinish, and input
		/// comes back only in the next TurnCard.
		/// </summary>
		private async void FallCard(CardChoiceType choiceType)
		{
            int direction = GetDirection (choiceType);

            _interactiveSystem.SetInteractive (false);

			await fallAnimator.Animate(direction);

			_cardView.gameObject.SetActive(false);
			_currentCardController.OnMakeChoiceFinish(choiceType);
		}

		/// <summary>
		/// Either ends the state or selects a controller and turns the next card; called on entry
		/// and on each NextCardSignal.
		/// </summary>
		private void IterateGame ()
		{
			if (missionInfo.IsFinished ())
			{
				ToFinishState ();
			}
			else
			{
				UpdateSwitchController ();
				TurnCard();
			}
		}

        /// <summary>
        /// Waits delayAfterFinished seconds (1 by default) before leaving through OnFinishState.
        /// </summary>
        private async void ToFinishState ()
        {
            await new WaitForSeconds (delayAfterFinished);

            OnFinishState ();
        }

        /// <summary>
        /// Runs StartTurnCard, the turn animation, then FinishTurnCard; dragging and input are
        /// enabled only after TurnCardFinishSignal fires.
        /// </summary>
        private async void TurnCard ()
		{
            _interactiveSystem.SetInteractive (false);
            _currentCardController.StartTurnCard ();

            int direction = GetDirection(_lastChoice);

            await turnAnimator.Animate(direction);

            _currentCardController.FinishTurnCard ();
            swapController.ActivateAnimateDrag();

			_signalBus.Fire<TurnCardFinishSignal>();

            _interactiveSystem.SetInteractive (true);
        }

		/// <summary>
		/// Left maps to 1 and every other choice to -1; a Left swipe therefore makes the fall and
		/// the following turn use 1.
		/// </summary>
		private int GetDirection(CardChoiceType choiceType)
		{
			return choiceType == CardChoiceType.Left ? 1 : -1;
		}
	}
}
