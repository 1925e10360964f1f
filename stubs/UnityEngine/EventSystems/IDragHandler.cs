// Stand-in for UnityEngine.EventSystems.IDragHandler (Unity engine), for running the game headless.
namespace UnityEngine.EventSystems
{
    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}
