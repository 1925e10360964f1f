/*
 * Serializable choice of one scroll axis; `Horizontal` is the zero default.
 */
namespace Engine.Unity.Scroll
{
    using System;

    [Serializable]
    public enum MoverType
    {
        Horizontal,
        Vertical,
    }
}
