// Stand-in for UnityEngine.EventSystems.IPointerUpHandler (Unity engine), for running the game headless.
namespace UnityEngine.EventSystems
{
    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
