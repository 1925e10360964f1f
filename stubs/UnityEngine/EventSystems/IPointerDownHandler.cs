// Stand-in for UnityEngine.EventSystems.IPointerDownHandler (Unity engine), for running the game headless.
namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}
