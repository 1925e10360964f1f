// Stand-in for UnityEngine.WaitForEndOfFrame (Unity engine), for running the game headless; resumes after LateUpdate.
namespace UnityEngine
{
    public sealed class WaitForEndOfFrame
    {
    }
}
