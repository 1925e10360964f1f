using UnityEngine;

namespace Engine.Unity.ScreenTools
{
    /// <summary>
    /// The part of the view that content must fit in, in world units, centred on this transform.
    /// </summary>
    public class SafeAreaRect : MonoBehaviour
    {
        public Vector2 size = new Vector2(10.8f, 19.2f);

        public Rect rect
        {
            get
            {
                Vector3 center = transform.position;
                return new Rect(center.x - size.x / 2f, center.y - size.y / 2f, size.x, size.y);
            }
        }
    }
}
