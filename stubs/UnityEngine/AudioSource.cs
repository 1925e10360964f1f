// Stand-in for UnityEngine.AudioSource (Unity engine), for running the game headless; it records what would play.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        private float _volume = 1f;
        private bool _playing;
        private float _playedTime;
        private float _startTime;

        // Host-visible record of every clip started, by Play or PlayOneShot, in order.
        public readonly List<AudioClip> playedClips = new List<AudioClip>();

        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public bool loop { get; set; }
        public Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }

        public float volume
        {
            get => _volume;
            set => _volume = Math.Clamp(value, 0f, 1f);
        }

        // As in Unity, a clip that is not looping stops by itself once its length of game time has run.
        public bool isPlaying => _playing && (loop || position < clip.length);

        private float position => _playedTime + Time.time - _startTime;

        public void Play()
        {
            if (clip == null)
                return;
            playedClips.Add(clip);
            _playing = true;
            _playedTime = 0f;
            _startTime = Time.time;
        }

        public void Pause()
        {
            if (!isPlaying)
                return;
            _playedTime = position;
            _playing = false;
        }

        public void UnPause()
        {
            if (_playing || clip == null || _playedTime <= 0f)
                return;
            _playing = true;
            _startTime = Time.time;
        }

        public void Stop()
        {
            _playing = false;
            _playedTime = 0f;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            if (clip != null)
                playedClips.Add(clip);
        }
    }
}
