// Stand-in for UnityEngine.QualitySettings (Unity engine), for running the game headless.
namespace UnityEngine
{
    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }
}
