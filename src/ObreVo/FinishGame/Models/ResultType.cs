/*
 * Serializable ending kind with inspector tooltips; values start at 1, so the default zero matches
 * no member.
 */
namespace ObreVo.FinishGame.Models
{
    using System;
    using UnityEngine;

    [Serializable]
    public enum ResultType
    {
        [Tooltip("Негативное окончание")]
        Bad = 1,

        [Tooltip("Позитивное окончание")]
        Good = 2,
    }
}
