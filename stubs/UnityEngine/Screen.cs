// Stand-in for UnityEngine.Screen (Unity engine), for running the game headless.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;

        // Not settable in Unity; the host may change it to try other densities.
        public static float dpi { get; set; } = 420f;

        public static Rect safeArea => new Rect(0f, 0f, width, height);

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }
}
