// Stand-in for UnityEngine.DefaultExecutionOrder (Unity engine), for running the game headless; it orders a scene's Awake calls.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public class DefaultExecutionOrder : Attribute
    {
        public DefaultExecutionOrder(int order)
        {
            this.order = order;
        }

        public int order { get; }
    }
}
