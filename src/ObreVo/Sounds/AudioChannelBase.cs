/*
 * Abstract sound controller component that sends output to a mixer group; subclasses supply
 * playing, stopping and stop-all for audio models.
 */
using ObreVo.Sounds.Models;
using UnityEngine;
using UnityEngine.Audio;

namespace ObreVo.Sounds
{
	public abstract class AudioChannelBase : MonoBehaviour, ISoundController
	{
		public AudioMixerGroup output;

		public abstract void Play(AudioModel audioModel);
		public abstract void Stop(AudioModel audioModel);
		public abstract void StopAll();

		public void Mute()
		{
		}

		public void Unmute()
		{
		}
	}
}
