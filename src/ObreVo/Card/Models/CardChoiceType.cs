/*
 * Serializable card choice: `None` by default, otherwise `Left` or `Right`.
 */
namespace ObreVo.Card.Models
{
    using System;

    [Serializable]
    public enum CardChoiceType
    {
        None,
        Left,
        Right
    }
}
