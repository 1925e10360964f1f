/*
 * Fills one card container for each card and drives the faction bars. Injected GameInfo supplies
 * the player's gender and actor names, and the SignalBus asks for the next card. The
 * CardMissionInfo set through the base class supplies the current card, each side's change per
 * faction and the normalized progress the bars show. Calls follow the card's life: the blank back,
 * the face filled while edge-on, choice previews, then the chosen side applied before the next
 * card is requested.
 */
using ObreVo.Card.Models;
using ObreVo.Card.Signals;
using ObreVo.Card.UI;
using ObreVo.Models;
using TMPro;
using UnityEngine;
using Zenject;

namespace ObreVo.Card.Controllers
{
    /// <summary>
    /// Plays every card as a character's message: the actor's picture and name, the card text and
    /// the two answers, with the faction bars moved by the chosen answer.
    /// </summary>
    public class ActorCardController : CardController
    {
        [Header("Card")]
        public CardActorContainer cardContainer;
        public TextMeshPro cardText;
        public TextMeshPro nameText;

        [Header("Factions")]
        public FactionElement[] factionElements;
        public float progressDuration = .5f;
        public float colorDuration = .3f;

        private GameInfo _gameInfo;
        private SignalBus _signalBus;

        [Inject]
        public void Construct(GameInfo gameInfo, SignalBus signalBus)
        {
            _gameInfo = gameInfo;
            _signalBus = signalBus;
        }

        /// <summary>
        /// Returns true with no condition, so this controller accepts any mission state.
        /// </summary>
        public override bool ValidateState()
        {
            return true;
        }

        public override CardViewContainer GetCardContainer()
        {
            return cardContainer;
        }

        /// <summary>
        /// Each bar is set straight to the mission's current progress and its preview marker is
        /// cleared. The mission info must already be set, since GetOutcomeProgress reads it.
        /// </summary>
        public override void Initialize()
        {
            foreach (var element in factionElements)
            {
                element.Init(_gameInfo.playerGender);
                element.outcomeElement.ResetElement();
                element.SetValue(missionInfo.GetOutcomeProgress(element.type));
            }
        }

        public override void OnExit()
        {
        }

        public override void StartTurnCard()
        {
            // The card's back: no banner and no text until its face appears.
            cardContainer.cardView.SetChoice(CardChoiceType.None);
            cardContainer.cardView.ResetElement();
            cardText.text = string.Empty;
            nameText.text = string.Empty;
        }

        /// <summary>
        /// Reads currentCard, so it must run before OnMakeChoice advances the card index.
        /// </summary>
        public override void OnAppearCard()
        {
            var card = missionInfo.currentCard;
            var actor = card.actor.GetByGender(_gameInfo.playerGender);
            cardContainer.ParseCard(card, actor);
            cardText.text = card.text;
            nameText.text = _gameInfo.GetActorName(actor);
        }

        public override void FinishTurnCard()
        {
        }

        public override void OnPreviewChoice(CardChoiceType choice)
        {
            cardContainer.cardView.SetChoice(choice);
            foreach (var element in factionElements)
            {
                // With no side previewed the change counts as zero, so any visible marker hides.
                // Otherwise the change is the net of the card's outcomes for that faction: +2 and
                // -1 show +1.
                int change = choice == CardChoiceType.None ? 0 : missionInfo.GetChange(choice, element.type);
                if (change != 0)
                {
                    element.outcomeElement.Show(change, missionInfo.GetOutcomeProgress(element.type));
                }
                else if (element.outcomeElement.gameObject.activeSelf)
                {
                    element.outcomeElement.Hide();
                }
            }
        }

        public override void OnMakeChoice(CardChoiceType choice)
        {
            // Points are applied and the card index advanced before the bars read progress, so
            // each bar tweens toward the new value.
            missionInfo.MakeChoice(choice);
            foreach (var element in factionElements)
            {
                // Unchanged factions keep their bar; changed ones hide their dot when the bar stops.
                element.ChangeValueTween(missionInfo.GetOutcomeProgress(element.type), progressDuration, colorDuration);
            }
        }

        public override void OnMakeChoiceFinish(CardChoiceType choice)
        {
            // Firing NextCardSignal passes control to whatever listens for the next card; nothing
            // else happens here after the choice.
            _signalBus.Fire<NextCardSignal>();
        }
    }
}
