/*
 * Serializable screen-area kind: `None` as the zero default, or `iPhoneX`.
 */
namespace Engine.Unity.ScreenTools
{
    using System;

    [Serializable]
    public enum AreaType
    {
        None,
        iPhoneX,
    }
}
