// Stand-in for UnityEngine.SceneManagement.LoadSceneMode (Unity engine), for running the game headless.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0
    }
}
