/*
 * Asset that holds an array of card models as one pack.
 */
using UnityEngine;
namespace ObreVo.Card.Models
{
    [CreateAssetMenu(fileName = "CardPack", menuName = "ObreVo/Card/Pack", order = 1)]
    public class CardPack : ScriptableObject
    {
        public CardModel[] cards;
    }
}
