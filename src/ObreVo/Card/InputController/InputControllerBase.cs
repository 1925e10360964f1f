using System;
using UnityEngine;

namespace ObreVo.Card.InputController
{
    /// <summary>
    /// Source of the player's drags, in world units.
    /// </summary>
    public abstract class InputControllerBase : MonoBehaviour
    {
        public class InputData
        {
            // From where the drag began to where the pointer is now.
            public Vector2 delta;
        }

        public event Action<InputData> onDrag = delegate { };
        public event Action<InputData> onEndDrag = delegate { };

        protected void InvokeDrag(InputData data)
        {
            onDrag(data);
        }

        protected void InvokeEndDrag(InputData data)
        {
            onEndDrag(data);
        }
    }
}
