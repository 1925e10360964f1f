// Stand-in for UnityEngine.Input (Unity engine), for running the game headless.
namespace UnityEngine
{
    public static class Input
    {
        public static bool multiTouchEnabled { get; set; } = true;
    }
}
