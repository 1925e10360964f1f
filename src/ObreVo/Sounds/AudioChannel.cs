/*
 * Sound channel that gives each Play its own AudioSource. GetFreeSource reuses a stopped source or
 * adds a new component. _playing records which model each source was started with, so Stop can
 * find them.
 */
using System.Collections.Generic;
using ObreVo.Sounds.Models;
using UnityEngine;

namespace ObreVo.Sounds
{
    /// <summary>
    /// Plays each sound on an AudioSource of this object, reusing sources whose sound has ended.
    /// </summary>
    public class AudioChannel : AudioChannelBase
    {
        private readonly List<AudioSource> _sources = new List<AudioSource>();
        /// <summary>
        /// Entries stay after a sound ends on its own; Play overwrites the entry when the source is
        /// reused.
        /// </summary>
        private readonly Dictionary<AudioSource, AudioModel> _playing = new Dictionary<AudioSource, AudioModel>();

        public override void Play(AudioModel audioModel)
        {
            AudioSource source = GetFreeSource();
            source.clip = audioModel.clip;
            source.volume = audioModel.volume;
            source.loop = audioModel.loop;
            source.outputAudioMixerGroup = output;
            source.Play();
            _playing[source] = audioModel;
        }

        public override void Stop(AudioModel audioModel)
        {
            foreach (AudioSource source in _sources)
            {
                if (_playing.TryGetValue(source, out AudioModel model) && model == audioModel)
                {
                    source.Stop();
                    _playing.Remove(source);
                }
            }
        }

        public override void StopAll()
        {
            foreach (AudioSource source in _sources)
                source.Stop();
            _playing.Clear();
        }

        private AudioSource GetFreeSource()
        {
            foreach (AudioSource source in _sources)
            {
                if (!source.isPlaying)
                    return source;
            }

            // Sources only grow: their count reaches the most sounds this channel has had playing
            // at once. A looping sound keeps its source busy until Stop.
            AudioSource newSource = gameObject.AddComponent<AudioSource>();
            _sources.Add(newSource);
            return newSource;
        }
    }
}
