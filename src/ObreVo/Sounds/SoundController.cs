using ObreVo.Sounds.Models;
using UnityEngine;

namespace ObreVo.Sounds
{
    /// <summary>
    /// The game's sound: routes each AudioModel to the channel named by its channel field (the
    /// first channel when empty or unknown). Mute silences everything through the listener, so
    /// sounds keep their place and come back on Unmute.
    /// </summary>
    public class SoundController : MonoBehaviour, ISoundController
    {
        [Header("Channels")]
        public AudioChannelBase[] channels = new AudioChannelBase[0];

        public void Play(AudioModel audioModel)
        {
            GetChannel(audioModel).Play(audioModel);
        }

        public void Stop(AudioModel audioModel)
        {
            GetChannel(audioModel).Stop(audioModel);
        }

        public void StopAll()
        {
            foreach (AudioChannelBase channel in GetChannels())
                channel.StopAll();
        }

        public void Mute()
        {
            AudioListener.volume = 0f;
        }

        public void Unmute()
        {
            AudioListener.volume = 1f;
        }

        private AudioChannelBase GetChannel(AudioModel audioModel)
        {
            AudioChannelBase[] all = GetChannels();
            foreach (AudioChannelBase channel in all)
            {
                if (channel.name == audioModel.channel)
                    return channel;
            }

            return all[0];
        }

        /// <summary>
        /// With no channels assigned, one default channel is added to this object.
        /// </summary>
        private AudioChannelBase[] GetChannels()
        {
            if (channels == null || channels.Length == 0)
                channels = new AudioChannelBase[] { gameObject.AddComponent<AudioChannel>() };

            return channels;
        }
    }
}
