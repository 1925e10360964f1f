/*
 * Asset describing one sound: its clip, a volume from 0 to 1, looping, and the name of the channel
 * that plays it.
 */
using UnityEngine;

namespace ObreVo.Sounds.Models
{
    [CreateAssetMenu(fileName = "AudioModel", menuName = "ObreVo/Sounds/Audio")]
    public class AudioModel : ScriptableObject
    {
        public AudioClip clip;
        [Range(0f, 1f)] public float volume = 1f;
        public bool loop;

        [Tooltip("Name of the channel that plays it; empty means the first channel.")]
        public string channel;
    }
}
