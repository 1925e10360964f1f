/*
 * Serializable navigation direction: `Forward` by default, or `Backward`.
 */
namespace ObreVo.Novel.UI
{
    using System;

    [Serializable]
    public enum DirectionType
    {
        Forward,
        Backward,
    }
}
