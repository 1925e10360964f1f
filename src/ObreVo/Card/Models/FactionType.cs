/*
 * Serializable factions: `Family`, `Friends`, `Couple`, `Class`; `Family` is the zero default.
 */
namespace ObreVo.Card.Models
{
    using System;

    [Serializable]
    public enum FactionType
    {
        Family,
        Friends,
        Couple,
        Class,
    }
}
