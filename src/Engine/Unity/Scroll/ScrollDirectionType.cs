/*
 * Flag set of scroll directions; `Horizontal | Vertical` (3) means both, and 0 has no name.
 */
namespace Engine.Unity.Scroll
{
    using System;

    [Flags, Serializable]
    public enum ScrollDirectionType
    {
        Horizontal = 1,
        Vertical = 2,
    }
}
