using UnityEngine;

namespace ObreVo.Card.Models
{
    /// <summary>
    /// A mission that plays the cards of one pack in order.
    /// </summary>
    [CreateAssetMenu(fileName = "CardMission", menuName = "ObreVo/Card/Mission")]
    public class CardPackMission : CardMissionBase
    {
        public CardPack cardPack;

        public override CardModel[] GetCards()
        {
            return cardPack.cards;
        }
    }
}
