// Stand-in for UnityEngine.Application (Unity engine), for running the game headless; paths are set through UnityHost.
using System;

namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath => UnityHost.persistentDataPath;
        public static string streamingAssetsPath => UnityHost.streamingAssetsPath;
        public static bool isPlaying => true;
        public static int targetFrameRate { get; set; } = -1;

        // Recorded in UnityHost.openedUrls and printed.
        public static void OpenURL(string url)
        {
            UnityHost.openedUrls.Add(url);
            Console.WriteLine("OpenURL: " + url);
        }
    }
}
