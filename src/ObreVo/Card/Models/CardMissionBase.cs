using UnityEngine;

namespace ObreVo.Card.Models
{
    /// <summary>
    /// A card mission a chapter can start; matched by asset name against the saved card chat.
    /// </summary>
    public abstract class CardMissionBase : ScriptableObject
    {
        [Header("Result")]
        public ProgressResult progressResult;

        public abstract CardModel[] GetCards();
    }
}
