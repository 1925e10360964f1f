/*
 * Serializable popup outcome; `None` is the zero default, then `Cancel`, `Yes`, `No`.
 */
namespace Engine.Unity.Core.UI
{
    using System;

    [Serializable]
    public enum PopupResult
    {
        None,
        Cancel,
        Yes,
        No,
    }
}
