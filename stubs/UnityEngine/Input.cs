// Stand-in for UnityEngine.Input (Unity engine), for running the game headless.
namespace UnityEngine
{
    public static class Input
    {
        public static bool multiTouchEnabled { get; set; } = true;

        // Headless input comes through UnityHost's pointer dispatch, never as touches.
        public static int touchCount => 0;

        public static Vector3 mousePosition { get; internal set; }
    }
}
