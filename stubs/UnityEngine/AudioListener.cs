// Stand-in for UnityEngine.AudioListener (Unity engine), for running the game headless.
namespace UnityEngine
{
    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }
}
