/*
 * Plays UI sounds for pointer events on this object. Unity's event system calls the two handlers,
 * which pass a clip to Play, and Play forwards it to the sound controller that Zenject injects
 * through InitAudio, so injection must happen before any pointer event.
 */
using ObreVo.Sounds;
using ObreVo.Sounds.Models;
using UnityEngine;
using UnityEngine.EventSystems;
using Zenject;

namespace Engine.Unity.Core.UI
{
    public class ButtonAudio : MonoBehaviour,
        IPointerClickHandler, IPointerDownHandler
    {
        [Header("Audio")]
        public AudioModel pointerDownAudio;
        public AudioModel clickAudio;
        public AudioModel disableAudio;

        [Header("Properties")]
        public bool interactable = true;

        private ISoundController _soundController;

        [Inject]
        public void InitAudio(ISoundController soundController)
        {
            _soundController = soundController;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Click sound ignores interactable; only pointer-down switches to disableAudio.
            Play(clickAudio);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (interactable)
            {
                Play(pointerDownAudio);
            }
            else
            {
                Play(disableAudio);
            }
        }

        private void Play(AudioModel audio)
        {
            // An unassigned clip slot plays nothing.
            if (audio != null)
            {
                _soundController.Play(audio);
            }
        }
    }
}
