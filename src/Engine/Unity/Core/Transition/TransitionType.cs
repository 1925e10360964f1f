namespace Engine.Unity.Core.Transition
{
    using System;

    [Serializable]
    public enum TransitionType
    {
        /// <summary>
        /// Full-screen fade through an opaque cover.
        /// </summary>
        Fade,
    }
}
