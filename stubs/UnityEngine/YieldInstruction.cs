// Stand-in for UnityEngine.YieldInstruction (Unity engine), for running the game headless.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
