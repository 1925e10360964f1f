// Stand-in for UnityEngine.EventSystems.IBeginDragHandler (Unity engine), for running the game headless.
namespace UnityEngine.EventSystems
{
    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }
}
