// Stand-in for UnityEngine.HideInInspector (Unity engine), for running the game headless.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }
}
