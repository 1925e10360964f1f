using System;

namespace ObreVo.Card.Models
{
    /// <summary>
    /// One play of a mission: the current card and each faction's points so far.
    /// </summary>
    public class CardMissionInfo
    {
        private readonly CardMissionBase _mission;
        private readonly CardModel[] _cards;
        private readonly int[] _points;
        private readonly int[] _minPoints;
        private readonly int[] _maxPoints;
        private int _cardIndex;

        public CardMissionInfo(CardMissionBase mission)
        {
            _mission = mission;
            _cards = mission.GetCards();
            int count = Enum.GetValues(typeof(FactionType)).Length;
            _points = new int[count];
            _minPoints = new int[count];
            _maxPoints = new int[count];

            // The worst and best totals the mission allows, summing each card's lower and higher side.
            foreach (var card in _cards)
            {
                for (int i = 0; i < count; i++)
                {
                    int left = GetChange(card.leftOutcomes, (FactionType)i);
                    int right = GetChange(card.rightOutcomes, (FactionType)i);
                    _minPoints[i] += Math.Min(left, right);
                    _maxPoints[i] += Math.Max(left, right);
                }
            }
        }

        public CardModel currentCard => _cards[_cardIndex];

        public bool IsFinished()
        {
            return _cardIndex >= _cards.Length;
        }

        public int GetChange(CardChoiceType choice, FactionType faction)
        {
            return GetChange(currentCard.GetOutcomes(choice), faction);
        }

        /// <summary>
        /// Applies the current card's side to the factions and moves on to the next card.
        /// </summary>
        public void MakeChoice(CardChoiceType choice)
        {
            foreach (var outcome in currentCard.GetOutcomes(choice))
            {
                _points[(int)outcome.faction] += outcome.change;
            }
            _cardIndex++;
        }

        /// <summary>
        /// Points placed between the worst (0) and best (1) total the mission allows; a faction no
        /// card changes sits at 0.5.
        /// </summary>
        public float GetOutcomeProgress(FactionType faction)
        {
            int i = (int)faction;
            if (_maxPoints[i] == _minPoints[i])
            {
                return .5f;
            }
            return (float)(_points[i] - _minPoints[i]) / (_maxPoints[i] - _minPoints[i]);
        }

        public ProgressType GetResultType(FactionType faction)
        {
            return _mission.progressResult.GetResultType(GetOutcomeProgress(faction));
        }

        private static int GetChange(Outcome[] outcomes, FactionType faction)
        {
            int change = 0;
            foreach (var outcome in outcomes)
            {
                if (outcome.faction == faction)
                {
                    change += outcome.change;
                }
            }
            return change;
        }
    }
}
