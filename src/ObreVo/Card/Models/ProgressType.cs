/*
 * Serializable progress grade from `Bad` to `Best`, with `None` as the zero default.
 */
namespace ObreVo.Card.Models
{
    using System;

    [Serializable]
    public enum ProgressType
    {
        None,
        Bad,
        Middle,
        Best
    }
}
