/*
 * Serializable choice tone; `Good` is the zero default, then `Bad`, `Neutral`.
 */
namespace ObreVo.Novel.Models
{
    using System;

    [Serializable]
    public enum ChoiceType
    {
        Good,
        Bad,
        Neutral,
    }
}
