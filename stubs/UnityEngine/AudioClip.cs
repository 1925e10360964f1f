// Stand-in for UnityEngine.AudioClip (Unity engine), for running the game headless; a clip has a length but no sound.
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        private AudioClip()
        {
        }

        public int samples { get; private set; }
        public int frequency { get; private set; }
        public float length => (float)samples / frequency;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            if (frequency <= 0)
                throw new ArgumentException("frequency must be positive", nameof(frequency));
            return new AudioClip { name = name, samples = lengthSamples, frequency = frequency };
        }
    }
}
