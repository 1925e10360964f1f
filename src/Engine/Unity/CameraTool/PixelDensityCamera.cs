/*
 * In the editor, sets the orthographic size to half of the background height in world units. With
 * the defaults that is 1536 / 100 / 2 = 7.68.
 */
using Zenject;
using UnityEngine;

namespace Engine.Unity.CameraTool
{
    [ExecuteInEditMode]
    public class PixelDensityCamera : MonoBehaviour
    {
        public float backgroundPixelHeight = 1536.0f;
        public float pixelsToUnits = 100.0f;

        private void OnValidate()
        {
            Camera camera = GetComponent<Camera>();
            camera.orthographicSize = (backgroundPixelHeight / pixelsToUnits) / 2.0f;
        }
    }
}
