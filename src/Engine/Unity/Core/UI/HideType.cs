/*
 * Serializable hiding mode: `None` (the zero default), `Full` or `Soft`.
 */
namespace Engine.Unity.Core.UI
{
    using System;

    [Serializable]
    public enum HideType
    {
        None,
        Full,
        Soft
    }
}
