/*
 * Converts the EventSystem's drag callbacks into InputData deltas in world units, measured from
 * where the drag began. One InputData object is reused for every event.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace ObreVo.Card.InputController
{
    /// <summary>
    /// Pointer drags on this object (or a child) turned into world-space input.
    /// </summary>
    public class DragInputController : InputControllerBase, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        private readonly InputData _data = new InputData();
        private Vector2 _startPosition;

        public void OnBeginDrag(PointerEventData eventData)
        {
            _startPosition = ToWorld(eventData.position);
            _data.delta = Vector2.zero;
        }

        public void OnDrag(PointerEventData eventData)
        {
            // The delta is measured from the start, not per frame. A drag from world x 0 to x 2
            // gives delta.x of 2, which CardSwapController uses directly as the card's x.
            _data.delta = ToWorld(eventData.position) - _startPosition;
            InvokeDrag(_data);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            InvokeEndDrag(_data);
        }

        private Vector2 ToWorld(Vector2 screenPosition)
        {
            // Uses the main camera, and the Vector3 result is narrowed to its x and y.
            return Camera.main.ScreenToWorldPoint(screenPosition);
        }
    }
}
