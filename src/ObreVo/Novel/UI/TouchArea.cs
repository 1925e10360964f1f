using ObreVo.Novel.Signals;
using UnityEngine;
using UnityEngine.EventSystems;
using Zenject;

namespace ObreVo.Novel.UI
{
    /// <summary>
    /// The screen area whose tap moves the story on.
    /// </summary>
    public class TouchArea : MonoBehaviour, IPointerClickHandler
    {
        private SignalBus _signalBus;

        [Inject]
        public void Construct(SignalBus signalBus)
        {
            _signalBus = signalBus;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            _signalBus.Fire<TouchSignal>();
        }
    }
}
