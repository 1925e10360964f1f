// Stand-in for UnityEngine.Resources (Unity engine), for running the game headless; serves assets the host registered.
namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => UnityHost.FindResource(path) as T;

        // Nothing to free here; completes on the next frame.
        public static AsyncOperation UnloadUnusedAssets() => SceneRegistry.RequestUnloadAssets();
    }
}
