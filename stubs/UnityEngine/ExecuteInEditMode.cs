// Stand-in for UnityEngine.ExecuteInEditMode (Unity engine), for running the game headless.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}
