// Stand-in for UnityEngine.EventSystems.IPointerClickHandler (Unity engine), for running the game headless.
namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
