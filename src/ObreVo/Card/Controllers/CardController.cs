using ObreVo.Card.Models;
using ObreVo.Card.UI;
using UnityEngine;

namespace ObreVo.Card.Controllers
{
    /// <summary>
    /// Plays the cards it validates for: fills the card, previews and applies choices. The game
    /// state drives it through the turn, swap and fall of each card.
    /// </summary>
    public abstract class CardController : MonoBehaviour
    {
        protected CardMissionInfo missionInfo;

        public void InitMissionInfo(CardMissionInfo missionInfo)
        {
            this.missionInfo = missionInfo;
        }

        public abstract bool ValidateState();
        public abstract CardViewContainer GetCardContainer();
        public abstract void Initialize();
        public abstract void OnExit();
        public abstract void StartTurnCard();
        public abstract void OnAppearCard();
        public abstract void FinishTurnCard();
        public abstract void OnPreviewChoice(CardChoiceType choice);
        public abstract void OnMakeChoice(CardChoiceType choice);
        public abstract void OnMakeChoiceFinish(CardChoiceType choice);
    }
}
