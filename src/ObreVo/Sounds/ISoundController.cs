/*
 * Sound control contract: play or stop one audio model, stop all, and mute or unmute.
 */
namespace ObreVo.Sounds
{
    using ObreVo.Sounds.Models;

    public interface ISoundController
    {
        void Play(AudioModel audioModel);
        void Stop(AudioModel audioModel);
        void StopAll();
        void Mute();
        void Unmute();
    }
}
