// Stand-in for UnityEngine.EventSystems.IEndDragHandler (Unity engine), for running the game headless.
namespace UnityEngine.EventSystems
{
    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}
