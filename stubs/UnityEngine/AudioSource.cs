// Stand-in for UnityEngine.AudioSource (Unity engine), for running the game headless; it records what would play.
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        private float _volume = 1f;
        private bool _playing;
        private float _startTime;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }

        public float volume
        {
            get => _volume;
            set => _volume = Math.Clamp(value, 0f, 1f);
        }

        // As in Unity, a clip that is not looping stops by itself once its length of game time has run.
        public bool isPlaying => _playing && (loop || position < clip.length);

        private float position => Time.time - _startTime;

        public void Play()
        {
            if (clip == null)
                return;
            _playing = true;
            _startTime = Time.time;
        }

        public void Stop()
        {
            _playing = false;
        }
    }
}
