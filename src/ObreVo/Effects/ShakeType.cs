/*
 * Serializable shake mode, position or rotation; `Position` is the zero default.
 */
namespace ObreVo.Effects
{
    using System;

    [Serializable]
    public enum ShakeType
    {
        Position,
        Rotation
    }
}
