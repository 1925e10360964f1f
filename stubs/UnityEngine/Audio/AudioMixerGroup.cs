// Stand-in for UnityEngine.Audio.AudioMixerGroup (Unity engine), for running the game headless.
namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
    }
}
