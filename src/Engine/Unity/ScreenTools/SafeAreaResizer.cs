using UnityEngine;

namespace Engine.Unity.ScreenTools
{
    /// <summary>
    /// Scales this object uniformly so content of contentSize (world units at scale 1) fits
    /// inside the safe area.
    /// </summary>
    public class SafeAreaResizer : MonoBehaviour
    {
        public Vector2 contentSize = Vector2.one;

        private SafeAreaRect _safeArea;

        public void InitSafeArea(SafeAreaRect safeArea)
        {
            _safeArea = safeArea;
        }

        /// <summary>
        /// Does nothing until InitSafeArea has given a safe area.
        /// </summary>
        public void UpdateSize()
        {
            if (_safeArea == null)
                return;

            Rect area = _safeArea.rect;
            float scale = Mathf.Min(area.width / contentSize.x, area.height / contentSize.y);
            transform.localScale = new Vector3(scale, scale, 1f);
        }
    }
}
