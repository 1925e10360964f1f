// Stand-in for UnityEngine.AsyncOperation (Unity engine), for running the game headless.
namespace UnityEngine
{
    public class AsyncOperation
    {
        public bool isDone { get; internal set; }

        // A scene load stops at 0.9 until it is activated, as in Unity.
        public float progress { get; internal set; }
    }
}
