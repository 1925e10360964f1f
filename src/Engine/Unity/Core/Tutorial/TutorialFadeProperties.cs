/*
 * Serializable set of four tutorial timings, each defaulting to 0.5 except showButtonDuration at
 * 0.3.
 */
using System;

namespace Engine.Unity.Core.Tutorial
{
    [Serializable]
    public class TutorialFadeProperties
    {
        public float showMaskDuration = .5f;
        public float showHideDuration = .5f;
        public float showButtonDelay = .5f;
        public float showButtonDuration = .3f;
    }
}
